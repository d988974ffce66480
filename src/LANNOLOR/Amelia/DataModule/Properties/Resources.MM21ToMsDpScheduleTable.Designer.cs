namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string MM21_ALLOWEDGROUNDLEVELDIFFERENCE {
            get {
                return ResourceManager.GetString("MM21_ALLOWEDGROUNDLEVELDIFFERENCE", resourceCulture);
            }
        }
        
        internal static string MM21_HEAD_ABOVE_FLOODDEPTH {
            get {
                return ResourceManager.GetString("MM21_HEAD_ABOVE_FLOODDEPTH", resourceCulture);
            }
        }
        
        internal static string MM21_SILENT {
            get {
                return ResourceManager.GetString("MM21_SILENT", resourceCulture);
            }
        }
        
        internal static string MM21_WARMUPPERIOD {
            get {
                return ResourceManager.GetString("MM21_WARMUPPERIOD", resourceCulture);
            }
        }
        
        internal static string MMeasurementTable_Data {
            get {
                return ResourceManager.GetString("MMeasurementTable_Data", resourceCulture);
            }
        }
        
        internal static string MMeasurementTable_dfs0_file {
            get {
                return ResourceManager.GetString("MMeasurementTable_dfs0_file", resourceCulture);
            }
        }
        
        internal static string MMeasurementTable_dfs0_item {
            get {
                return ResourceManager.GetString("MMeasurementTable_dfs0_item", resourceCulture);
            }
        }
        
        internal static string MMeasurementTable_Mesurestation_ID {
            get {
                return ResourceManager.GetString("MMeasurementTable_Mesurestation_ID", resourceCulture);
            }
        }
        
        internal static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        internal static string MOMENTUM_323 {
            get {
                return ResourceManager.GetString("MOMENTUM_323", resourceCulture);
            }
        }
        
        internal static string MOUSE_MIKE21_DVDT_MAX {
            get {
                return ResourceManager.GetString("MOUSE_MIKE21_DVDT_MAX", resourceCulture);
            }
        }
        
        internal static string MOUSE_MIKE21_ECOEF {
            get {
                return ResourceManager.GetString("MOUSE_MIKE21_ECOEF", resourceCulture);
            }
        }
        
        internal static string MOUSE_MIKE21_LOGCONTENT {
            get {
                return ResourceManager.GetString("MOUSE_MIKE21_LOGCONTENT", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsCommon_EventsTypeNo1 {
            get {
                return ResourceManager.GetString("mRESStatisticsCommon_EventsTypeNo1", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsCommon_EventsTypeNo2 {
            get {
                return ResourceManager.GetString("mRESStatisticsCommon_EventsTypeNo2", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsCommon_EventsTypeNo3 {
            get {
                return ResourceManager.GetString("mRESStatisticsCommon_EventsTypeNo3", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsCommon_YN0 {
            get {
                return ResourceManager.GetString("mRESStatisticsCommon_YN0", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsCommon_YN1 {
            get {
                return ResourceManager.GetString("mRESStatisticsCommon_YN1", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsIndividual_EnableNo1 {
            get {
                return ResourceManager.GetString("mRESStatisticsIndividual_EnableNo1", resourceCulture);
            }
        }
        
        internal static string mRESStatisticsIndividual_EnableNo2 {
            get {
                return ResourceManager.GetString("mRESStatisticsIndividual_EnableNo2", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_BridgeTypeNo1 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_BridgeTypeNo1", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_BridgeTypeNo11 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_BridgeTypeNo11", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_BridgeTypeNo13 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_BridgeTypeNo13", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_BridgeTypeNo21 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_BridgeTypeNo21", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_BridgeTypeNo3 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_BridgeTypeNo3", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_TypeNo1 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_TypeNo1", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_TypeNo2 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_TypeNo2", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_TypeNo3 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_TypeNo3", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_TypeNo4 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_TypeNo4", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_VariationNo1 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_VariationNo1", resourceCulture);
            }
        }
        
        internal static string ms2DBoundaries_VariationNo2 {
            get {
                return ResourceManager.GetString("ms2DBoundaries_VariationNo2", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_End_X {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_End_X", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_end_X_C {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_end_X_C", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_End_Y {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_End_Y", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_end_Y_C {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_end_Y_C", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_Start_X {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_Start_X", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_start_X_C {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_start_X_C", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_Start_Y {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_Start_Y", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_BC_start_Y_C {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_BC_start_Y_C", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_Bridge_type_No {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_Bridge_type_No", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_Datetime_name {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_Datetime_name", resourceCulture);
            }
        }
        
        internal static string Ms2DBoundaryTable_Ts_Name {
            get {
                return ResourceManager.GetString("Ms2DBoundaryTable_Ts_Name", resourceCulture);
            }
        }
        
        internal static string msaCConduitType1 {
            get {
                return ResourceManager.GetString("msaCConduitType1", resourceCulture);
            }
        }
        
        internal static string msaCConduitType2 {
            get {
                return ResourceManager.GetString("msaCConduitType2", resourceCulture);
            }
        }
        
        internal static string msaCConduitType3 {
            get {
                return ResourceManager.GetString("msaCConduitType3", resourceCulture);
            }
        }
        
        internal static string msaCConduitType4 {
            get {
                return ResourceManager.GetString("msaCConduitType4", resourceCulture);
            }
        }
        
        internal static string msaCConduitType5 {
            get {
                return ResourceManager.GetString("msaCConduitType5", resourceCulture);
            }
        }
        
        internal static string msaCConduitType6 {
            get {
                return ResourceManager.GetString("msaCConduitType6", resourceCulture);
            }
        }
        
        internal static string msaCConduitType7 {
            get {
                return ResourceManager.GetString("msaCConduitType7", resourceCulture);
            }
        }
        
        internal static string msaCConduitType8 {
            get {
                return ResourceManager.GetString("msaCConduitType8", resourceCulture);
            }
        }
        
        internal static string msaCStructureType1 {
            get {
                return ResourceManager.GetString("msaCStructureType1", resourceCulture);
            }
        }
        
        internal static string msaCStructureType2 {
            get {
                return ResourceManager.GetString("msaCStructureType2", resourceCulture);
            }
        }
        
        internal static string msaCStructureType3 {
            get {
                return ResourceManager.GetString("msaCStructureType3", resourceCulture);
            }
        }
        
        internal static string msaCStructureType4 {
            get {
                return ResourceManager.GetString("msaCStructureType4", resourceCulture);
            }
        }
        
        internal static string msaCStructureType5 {
            get {
                return ResourceManager.GetString("msaCStructureType5", resourceCulture);
            }
        }
        
        internal static string msaCStructureType6 {
            get {
                return ResourceManager.GetString("msaCStructureType6", resourceCulture);
            }
        }
        
        internal static string msaCStructureType7 {
            get {
                return ResourceManager.GetString("msaCStructureType7", resourceCulture);
            }
        }
        
        internal static string msaCStructureType8 {
            get {
                return ResourceManager.GetString("msaCStructureType8", resourceCulture);
            }
        }
        
        internal static string msaLink_CRSTypeNo1 {
            get {
                return ResourceManager.GetString("msaLink_CRSTypeNo1", resourceCulture);
            }
        }
        
        internal static string msaLink_CRSTypeNo2 {
            get {
                return ResourceManager.GetString("msaLink_CRSTypeNo2", resourceCulture);
            }
        }
        
        internal static string msaLink_CRSTypeNo3 {
            get {
                return ResourceManager.GetString("msaLink_CRSTypeNo3", resourceCulture);
            }
        }
        
        internal static string msaLink_CRSTypeNo4 {
            get {
                return ResourceManager.GetString("msaLink_CRSTypeNo4", resourceCulture);
            }
        }
        
        internal static string msaLink_CRSTypeNo5 {
            get {
                return ResourceManager.GetString("msaLink_CRSTypeNo5", resourceCulture);
            }
        }
        
        internal static string msaLink_StructureNo1 {
            get {
                return ResourceManager.GetString("msaLink_StructureNo1", resourceCulture);
            }
        }
        
        internal static string msaLink_StructureNo2 {
            get {
                return ResourceManager.GetString("msaLink_StructureNo2", resourceCulture);
            }
        }
        
        internal static string msaLink_StructureNo3 {
            get {
                return ResourceManager.GetString("msaLink_StructureNo3", resourceCulture);
            }
        }
        
        internal static string msaLinkType_AliasNo1 {
            get {
                return ResourceManager.GetString("msaLinkType_AliasNo1", resourceCulture);
            }
        }
        
        internal static string msaLinkType_AliasNo2 {
            get {
                return ResourceManager.GetString("msaLinkType_AliasNo2", resourceCulture);
            }
        }
        
        internal static string msaLinkType_AliasNo3 {
            get {
                return ResourceManager.GetString("msaLinkType_AliasNo3", resourceCulture);
            }
        }
        
        internal static string msaLinkType_TypeNo1 {
            get {
                return ResourceManager.GetString("msaLinkType_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msaLinkType_TypeNo2 {
            get {
                return ResourceManager.GetString("msaLinkType_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msaNode_CoverTypeNo1 {
            get {
                return ResourceManager.GetString("msaNode_CoverTypeNo1", resourceCulture);
            }
        }
        
        internal static string msaNode_CoverTypeNo2 {
            get {
                return ResourceManager.GetString("msaNode_CoverTypeNo2", resourceCulture);
            }
        }
        
        internal static string msaNode_CoverTypeNo3 {
            get {
                return ResourceManager.GetString("msaNode_CoverTypeNo3", resourceCulture);
            }
        }
        
        internal static string msaNode_StructureNo1 {
            get {
                return ResourceManager.GetString("msaNode_StructureNo1", resourceCulture);
            }
        }
        
        internal static string msaNode_StructureNo2 {
            get {
                return ResourceManager.GetString("msaNode_StructureNo2", resourceCulture);
            }
        }
        
        internal static string msaNode_StructureNo3 {
            get {
                return ResourceManager.GetString("msaNode_StructureNo3", resourceCulture);
            }
        }
        
        internal static string msaNodeType_AliasNo1 {
            get {
                return ResourceManager.GetString("msaNodeType_AliasNo1", resourceCulture);
            }
        }
        
        internal static string msaNodeType_AliasNo2 {
            get {
                return ResourceManager.GetString("msaNodeType_AliasNo2", resourceCulture);
            }
        }
        
        internal static string msaNodeType_AliasNo3 {
            get {
                return ResourceManager.GetString("msaNodeType_AliasNo3", resourceCulture);
            }
        }
        
        internal static string msaNodeType_AliasNo4 {
            get {
                return ResourceManager.GetString("msaNodeType_AliasNo4", resourceCulture);
            }
        }
        
        internal static string msaPump_SpeedNo0 {
            get {
                return ResourceManager.GetString("msaPump_SpeedNo0", resourceCulture);
            }
        }
        
        internal static string msaPump_SpeedNo1 {
            get {
                return ResourceManager.GetString("msaPump_SpeedNo1", resourceCulture);
            }
        }
        
        internal static string msaPump_StructureNo1 {
            get {
                return ResourceManager.GetString("msaPump_StructureNo1", resourceCulture);
            }
        }
        
        internal static string msaPump_StructureNo2 {
            get {
                return ResourceManager.GetString("msaPump_StructureNo2", resourceCulture);
            }
        }
        
        internal static string msaPump_StructureNo3 {
            get {
                return ResourceManager.GetString("msaPump_StructureNo3", resourceCulture);
            }
        }
        
        internal static string msaPump_TypeNo1 {
            get {
                return ResourceManager.GetString("msaPump_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msaPump_TypeNo2 {
            get {
                return ResourceManager.GetString("msaPump_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msaPump_TypeNo3 {
            get {
                return ResourceManager.GetString("msaPump_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msaPump_TypeNo4 {
            get {
                return ResourceManager.GetString("msaPump_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_FlapNo0 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_FlapNo0", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_FlapNo1 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_FlapNo1", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_OrientationNo1 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_OrientationNo1", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_OrientationNo2 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_OrientationNo2", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_OrientationNo3 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_OrientationNo3", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_StructureNo1 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_StructureNo1", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_StructureNo2 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_StructureNo2", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_StructureNo3 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_StructureNo3", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo1 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo2 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo3 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo4 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo5 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo5", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo6 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo6", resourceCulture);
            }
        }
        
        internal static string msaWeirOrifice_TypeNo7 {
            get {
                return ResourceManager.GetString("msaWeirOrifice_TypeNo7", resourceCulture);
            }
        }
        
        internal static string MsBookmarkTable_BottomLeftXCoor {
            get {
                return ResourceManager.GetString("MsBookmarkTable_BottomLeftXCoor", resourceCulture);
            }
        }
        
        internal static string MsBookmarkTable_BottomLeftYCoor {
            get {
                return ResourceManager.GetString("MsBookmarkTable_BottomLeftYCoor", resourceCulture);
            }
        }
        
        internal static string MsBookmarkTable_TopRightXCoor {
            get {
                return ResourceManager.GetString("MsBookmarkTable_TopRightXCoor", resourceCulture);
            }
        }
        
        internal static string MsBookmarkTable_TopRightYCoor {
            get {
                return ResourceManager.GetString("MsBookmarkTable_TopRightYCoor", resourceCulture);
            }
        }
        
        internal static string msCLoadType1 {
            get {
                return ResourceManager.GetString("msCLoadType1", resourceCulture);
            }
        }
        
        internal static string msCLoadType101 {
            get {
                return ResourceManager.GetString("msCLoadType101", resourceCulture);
            }
        }
        
        internal static string msCLoadType102 {
            get {
                return ResourceManager.GetString("msCLoadType102", resourceCulture);
            }
        }
        
        internal static string msCLoadType103 {
            get {
                return ResourceManager.GetString("msCLoadType103", resourceCulture);
            }
        }
        
        internal static string msCLoadType104 {
            get {
                return ResourceManager.GetString("msCLoadType104", resourceCulture);
            }
        }
        
        internal static string msCLoadType105 {
            get {
                return ResourceManager.GetString("msCLoadType105", resourceCulture);
            }
        }
        
        internal static string msCLoadType106 {
            get {
                return ResourceManager.GetString("msCLoadType106", resourceCulture);
            }
        }
        
        internal static string msCLoadType107 {
            get {
                return ResourceManager.GetString("msCLoadType107", resourceCulture);
            }
        }
        
        internal static string msCLoadType108 {
            get {
                return ResourceManager.GetString("msCLoadType108", resourceCulture);
            }
        }
        
        internal static string msCLoadType109 {
            get {
                return ResourceManager.GetString("msCLoadType109", resourceCulture);
            }
        }
        
        internal static string msCLoadType110 {
            get {
                return ResourceManager.GetString("msCLoadType110", resourceCulture);
            }
        }
        
        internal static string msCLoadType111 {
            get {
                return ResourceManager.GetString("msCLoadType111", resourceCulture);
            }
        }
        
        internal static string msCLoadType112 {
            get {
                return ResourceManager.GetString("msCLoadType112", resourceCulture);
            }
        }
        
        internal static string msCLoadType113 {
            get {
                return ResourceManager.GetString("msCLoadType113", resourceCulture);
            }
        }
        
        internal static string msCLoadType114 {
            get {
                return ResourceManager.GetString("msCLoadType114", resourceCulture);
            }
        }
        
        internal static string msCLoadType115 {
            get {
                return ResourceManager.GetString("msCLoadType115", resourceCulture);
            }
        }
        
        internal static string msCLoadType116 {
            get {
                return ResourceManager.GetString("msCLoadType116", resourceCulture);
            }
        }
        
        internal static string msCLoadType117 {
            get {
                return ResourceManager.GetString("msCLoadType117", resourceCulture);
            }
        }
        
        internal static string msCLoadType118 {
            get {
                return ResourceManager.GetString("msCLoadType118", resourceCulture);
            }
        }
        
        internal static string msCLoadType119 {
            get {
                return ResourceManager.GetString("msCLoadType119", resourceCulture);
            }
        }
        
        internal static string msCLoadType120 {
            get {
                return ResourceManager.GetString("msCLoadType120", resourceCulture);
            }
        }
        
        internal static string msCLoadType2 {
            get {
                return ResourceManager.GetString("msCLoadType2", resourceCulture);
            }
        }
        
        internal static string msCLoadType3 {
            get {
                return ResourceManager.GetString("msCLoadType3", resourceCulture);
            }
        }
        
        internal static string msCLoadType4 {
            get {
                return ResourceManager.GetString("msCLoadType4", resourceCulture);
            }
        }
        
        internal static string msCLoadType5 {
            get {
                return ResourceManager.GetString("msCLoadType5", resourceCulture);
            }
        }
        
        internal static string msCModel1 {
            get {
                return ResourceManager.GetString("msCModel1", resourceCulture);
            }
        }
        
        internal static string msCNetType1 {
            get {
                return ResourceManager.GetString("msCNetType1", resourceCulture);
            }
        }
        
        internal static string msCNetType2 {
            get {
                return ResourceManager.GetString("msCNetType2", resourceCulture);
            }
        }
        
        internal static string msCNetType3 {
            get {
                return ResourceManager.GetString("msCNetType3", resourceCulture);
            }
        }
        
        internal static string msCNetType4 {
            get {
                return ResourceManager.GetString("msCNetType4", resourceCulture);
            }
        }
        
        internal static string msCNetType5 {
            get {
                return ResourceManager.GetString("msCNetType5", resourceCulture);
            }
        }
        
        internal static string msCRS_TypeNo1 {
            get {
                return ResourceManager.GetString("msCRS_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msCRS_TypeNo2 {
            get {
                return ResourceManager.GetString("msCRS_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msCRS_TypeNo3 {
            get {
                return ResourceManager.GetString("msCRS_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msCRS_TypeNo4 {
            get {
                return ResourceManager.GetString("msCRS_TypeNo4", resourceCulture);
            }
        }
        
        internal static string MsCRSD_HX {
            get {
                return ResourceManager.GetString("MsCRSD_HX", resourceCulture);
            }
        }
        
        internal static string MsCRSD_WZ {
            get {
                return ResourceManager.GetString("MsCRSD_WZ", resourceCulture);
            }
        }
        
        internal static string MsCrsDTableDescription {
            get {
                return ResourceManager.GetString("MsCrsDTableDescription", resourceCulture);
            }
        }
        
        internal static string MsCrsTableDescription {
            get {
                return ResourceManager.GetString("MsCrsTableDescription", resourceCulture);
            }
        }
        
        internal static string MsCRSTableDisplayName {
            get {
                return ResourceManager.GetString("MsCRSTableDisplayName", resourceCulture);
            }
        }
        
        internal static string msCStatus1 {
            get {
                return ResourceManager.GetString("msCStatus1", resourceCulture);
            }
        }
        
        internal static string msCStatus10 {
            get {
                return ResourceManager.GetString("msCStatus10", resourceCulture);
            }
        }
        
        internal static string msCStatus2 {
            get {
                return ResourceManager.GetString("msCStatus2", resourceCulture);
            }
        }
        
        internal static string msCStatus3 {
            get {
                return ResourceManager.GetString("msCStatus3", resourceCulture);
            }
        }
        
        internal static string msCStatus4 {
            get {
                return ResourceManager.GetString("msCStatus4", resourceCulture);
            }
        }
        
        internal static string msCStatus5 {
            get {
                return ResourceManager.GetString("msCStatus5", resourceCulture);
            }
        }
        
        internal static string msCStatus6 {
            get {
                return ResourceManager.GetString("msCStatus6", resourceCulture);
            }
        }
        
        internal static string msCStatus7 {
            get {
                return ResourceManager.GetString("msCStatus7", resourceCulture);
            }
        }
        
        internal static string msCStatus8 {
            get {
                return ResourceManager.GetString("msCStatus8", resourceCulture);
            }
        }
        
        internal static string msCStatus9 {
            get {
                return ResourceManager.GetString("msCStatus9", resourceCulture);
            }
        }
        
        internal static string msDPCalendar_ValidNo0 {
            get {
                return ResourceManager.GetString("msDPCalendar_ValidNo0", resourceCulture);
            }
        }
        
        internal static string msDPCalendar_ValidNo1 {
            get {
                return ResourceManager.GetString("msDPCalendar_ValidNo1", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DataRelationNo1 {
            get {
                return ResourceManager.GetString("msDPGroup_DataRelationNo1", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DataRelationNo2 {
            get {
                return ResourceManager.GetString("msDPGroup_DataRelationNo2", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DataRelationNo3 {
            get {
                return ResourceManager.GetString("msDPGroup_DataRelationNo3", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DataTypeNo1 {
            get {
                return ResourceManager.GetString("msDPGroup_DataTypeNo1", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DataTypeNo2 {
            get {
                return ResourceManager.GetString("msDPGroup_DataTypeNo2", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DataTypeNo3 {
            get {
                return ResourceManager.GetString("msDPGroup_DataTypeNo3", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DayLightNo1 {
            get {
                return ResourceManager.GetString("msDPGroup_DayLightNo1", resourceCulture);
            }
        }
        
        internal static string msDPGroup_DayLightNo2 {
            get {
                return ResourceManager.GetString("msDPGroup_DayLightNo2", resourceCulture);
            }
        }
        
        internal static string msDPGroup_InterpolationNo1 {
            get {
                return ResourceManager.GetString("msDPGroup_InterpolationNo1", resourceCulture);
            }
        }
        
        internal static string msDPGroup_InterpolationNo2 {
            get {
                return ResourceManager.GetString("msDPGroup_InterpolationNo2", resourceCulture);
            }
        }
        
        internal static string msDPGroupD_DataRelationNo1 {
            get {
                return ResourceManager.GetString("msDPGroupD_DataRelationNo1", resourceCulture);
            }
        }
        
        internal static string msDPGroupD_DataRelationNo2 {
            get {
                return ResourceManager.GetString("msDPGroupD_DataRelationNo2", resourceCulture);
            }
        }
        
        internal static string msDPGroupD_DataRelationNo3 {
            get {
                return ResourceManager.GetString("msDPGroupD_DataRelationNo3", resourceCulture);
            }
        }
        
        internal static string msDPGroupD_IsUniqueNo0 {
            get {
                return ResourceManager.GetString("msDPGroupD_IsUniqueNo0", resourceCulture);
            }
        }
        
        internal static string msDPGroupD_IsUniqueNo1 {
            get {
                return ResourceManager.GetString("msDPGroupD_IsUniqueNo1", resourceCulture);
            }
        }
        
        internal static string MsDpPatternDTable_Multiplier {
            get {
                return ResourceManager.GetString("MsDpPatternDTable_Multiplier", resourceCulture);
            }
        }
        
        internal static string MsDpPatternTable_DeltaT {
            get {
                return ResourceManager.GetString("MsDpPatternTable_DeltaT", resourceCulture);
            }
        }
        
        internal static string MsDpProfileDTable_Calendar {
            get {
                return ResourceManager.GetString("MsDpProfileDTable_Calendar", resourceCulture);
            }
        }
        
        internal static string MsDpProfileDTableDescription {
            get {
                return ResourceManager.GetString("MsDpProfileDTableDescription", resourceCulture);
            }
        }
        
        internal static string MsDpProfileTable_Interpolation {
            get {
                return ResourceManager.GetString("MsDpProfileTable_Interpolation", resourceCulture);
            }
        }
        
        internal static string MsDpProfileTableDescription {
            get {
                return ResourceManager.GetString("MsDpProfileTableDescription", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_April {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_April", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_August {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_August", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Dates {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Dates", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Day {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Day", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_December {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_December", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_February {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_February", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Friday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Friday", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_January {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_January", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_July {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_July", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_June {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_June", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_March {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_March", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_May {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_May", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Monday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Monday", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Months {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Months", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_November {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_November", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_October {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_October", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Saturday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Saturday", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_September {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_September", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Sunday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Sunday", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Thursday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Thursday", resourceCulture);
            }
        }
    }
}
