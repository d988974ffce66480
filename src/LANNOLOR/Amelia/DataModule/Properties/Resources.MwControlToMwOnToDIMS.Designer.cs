namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string mwControl_ConditionNo3 {
            get {
                return ResourceManager.GetString("mwControl_ConditionNo3", resourceCulture);
            }
        }
        
        internal static string mwControl_LinkTypeNo0 {
            get {
                return ResourceManager.GetString("mwControl_LinkTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwControl_LinkTypeNo1 {
            get {
                return ResourceManager.GetString("mwControl_LinkTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwControl_LinkTypeNo2 {
            get {
                return ResourceManager.GetString("mwControl_LinkTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwControl_SettingNo0 {
            get {
                return ResourceManager.GetString("mwControl_SettingNo0", resourceCulture);
            }
        }
        
        internal static string mwControl_SettingNo1 {
            get {
                return ResourceManager.GetString("mwControl_SettingNo1", resourceCulture);
            }
        }
        
        internal static string mwControl_SettingNo2 {
            get {
                return ResourceManager.GetString("mwControl_SettingNo2", resourceCulture);
            }
        }
        
        internal static string mwControl_TimeUnitsNo0 {
            get {
                return ResourceManager.GetString("mwControl_TimeUnitsNo0", resourceCulture);
            }
        }
        
        internal static string mwControl_TimeUnitsNo1 {
            get {
                return ResourceManager.GetString("mwControl_TimeUnitsNo1", resourceCulture);
            }
        }
        
        internal static string mwControl_TimeUnitsNo2 {
            get {
                return ResourceManager.GetString("mwControl_TimeUnitsNo2", resourceCulture);
            }
        }
        
        internal static string mwControl_TimeUnitsNo3 {
            get {
                return ResourceManager.GetString("mwControl_TimeUnitsNo3", resourceCulture);
            }
        }
        
        internal static string MwControlTable_AtTime {
            get {
                return ResourceManager.GetString("MwControlTable_AtTime", resourceCulture);
            }
        }
        
        internal static string MwControlTable_AtTimeUnit {
            get {
                return ResourceManager.GetString("MwControlTable_AtTimeUnit", resourceCulture);
            }
        }
        
        internal static string MwControlTable_ClockTimeHrs {
            get {
                return ResourceManager.GetString("MwControlTable_ClockTimeHrs", resourceCulture);
            }
        }
        
        internal static string MwControlTable_ClockTimeMins {
            get {
                return ResourceManager.GetString("MwControlTable_ClockTimeMins", resourceCulture);
            }
        }
        
        internal static string MwControlTable_ClockTimeUnit {
            get {
                return ResourceManager.GetString("MwControlTable_ClockTimeUnit", resourceCulture);
            }
        }
        
        internal static string MwControlTable_ID {
            get {
                return ResourceManager.GetString("MwControlTable_ID", resourceCulture);
            }
        }
        
        internal static string MwControlTable_Parameters {
            get {
                return ResourceManager.GetString("MwControlTable_Parameters", resourceCulture);
            }
        }
        
        internal static string MwControlTable_SettingValve {
            get {
                return ResourceManager.GetString("MwControlTable_SettingValve", resourceCulture);
            }
        }
        
        internal static string MwControlTable_WaterLevel {
            get {
                return ResourceManager.GetString("MwControlTable_WaterLevel", resourceCulture);
            }
        }
        
        internal static string MwControlTableDescription {
            get {
                return ResourceManager.GetString("MwControlTableDescription", resourceCulture);
            }
        }
        
        internal static string mwCPreCon_NodeTypeNo0 {
            get {
                return ResourceManager.GetString("mwCPreCon_NodeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwCPreCon_NodeTypeNo1 {
            get {
                return ResourceManager.GetString("mwCPreCon_NodeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwCStatus1 {
            get {
                return ResourceManager.GetString("mwCStatus1", resourceCulture);
            }
        }
        
        internal static string mwCStatus10 {
            get {
                return ResourceManager.GetString("mwCStatus10", resourceCulture);
            }
        }
        
        internal static string mwCStatus2 {
            get {
                return ResourceManager.GetString("mwCStatus2", resourceCulture);
            }
        }
        
        internal static string mwCStatus3 {
            get {
                return ResourceManager.GetString("mwCStatus3", resourceCulture);
            }
        }
        
        internal static string mwCStatus4 {
            get {
                return ResourceManager.GetString("mwCStatus4", resourceCulture);
            }
        }
        
        internal static string mwCStatus5 {
            get {
                return ResourceManager.GetString("mwCStatus5", resourceCulture);
            }
        }
        
        internal static string mwCStatus6 {
            get {
                return ResourceManager.GetString("mwCStatus6", resourceCulture);
            }
        }
        
        internal static string mwCStatus7 {
            get {
                return ResourceManager.GetString("mwCStatus7", resourceCulture);
            }
        }
        
        internal static string mwCStatus8 {
            get {
                return ResourceManager.GetString("mwCStatus8", resourceCulture);
            }
        }
        
        internal static string mwCStatus9 {
            get {
                return ResourceManager.GetString("mwCStatus9", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo1 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo10 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo10", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo11 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo11", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo12 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo12", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo13 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo13", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo14 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo14", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo15 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo15", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo2 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo3 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo4 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo5 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo5", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo6 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo6", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo7 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo7", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo8 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo8", resourceCulture);
            }
        }
        
        internal static string mwCurve_TypeNo9 {
            get {
                return ResourceManager.GetString("mwCurve_TypeNo9", resourceCulture);
            }
        }
        
        internal static string MwCurveTable_ID_Empty {
            get {
                return ResourceManager.GetString("MwCurveTable_ID_Empty", resourceCulture);
            }
        }
        
        internal static string MwCurveTable_ID_Invalid {
            get {
                return ResourceManager.GetString("MwCurveTable_ID_Invalid", resourceCulture);
            }
        }
        
        internal static string mwDemAlloc_ConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("mwDemAlloc_ConnectionTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwDemAlloc_ConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("mwDemAlloc_ConnectionTypeNo2", resourceCulture);
            }
        }
        
        internal static string MwDemAllocConnTable_DemAllocID {
            get {
                return ResourceManager.GetString("MwDemAllocConnTable_DemAllocID", resourceCulture);
            }
        }
        
        internal static string MwDemAllocConnTable_locatedID {
            get {
                return ResourceManager.GetString("MwDemAllocConnTable_locatedID", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_ConneTypeNo {
            get {
                return ResourceManager.GetString("MwDemAllocTable_ConneTypeNo", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_ConsumersGroup {
            get {
                return ResourceManager.GetString("MwDemAllocTable_ConsumersGroup", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_Demand {
            get {
                return ResourceManager.GetString("MwDemAllocTable_Demand", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_DemandCategory {
            get {
                return ResourceManager.GetString("MwDemAllocTable_DemandCategory", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_DemLocation {
            get {
                return ResourceManager.GetString("MwDemAllocTable_DemLocation", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_DemOwner {
            get {
                return ResourceManager.GetString("MwDemAllocTable_DemOwner", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_Description {
            get {
                return ResourceManager.GetString("MwDemAllocTable_Description", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_Elev {
            get {
                return ResourceManager.GetString("MwDemAllocTable_Elev", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_EstHeight {
            get {
                return ResourceManager.GetString("MwDemAllocTable_EstHeight", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_JunctionID {
            get {
                return ResourceManager.GetString("MwDemAllocTable_JunctionID", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_MeteredDem {
            get {
                return ResourceManager.GetString("MwDemAllocTable_MeteredDem", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_Pattern {
            get {
                return ResourceManager.GetString("MwDemAllocTable_Pattern", resourceCulture);
            }
        }
        
        internal static string MwDemAllocTable_PipeID {
            get {
                return ResourceManager.GetString("MwDemAllocTable_PipeID", resourceCulture);
            }
        }
        
        internal static string mwDemStat_CatTypeNo0 {
            get {
                return ResourceManager.GetString("mwDemStat_CatTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwDemStat_CatTypeNo1 {
            get {
                return ResourceManager.GetString("mwDemStat_CatTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwDemStat_RecTypeNo0 {
            get {
                return ResourceManager.GetString("mwDemStat_RecTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwDemStat_RecTypeNo1 {
            get {
                return ResourceManager.GetString("mwDemStat_RecTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwDemStat_RecTypeNo2 {
            get {
                return ResourceManager.GetString("mwDemStat_RecTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwDPCalendar_YN0 {
            get {
                return ResourceManager.GetString("mwDPCalendar_YN0", resourceCulture);
            }
        }
        
        internal static string mwDPCalendar_YN1 {
            get {
                return ResourceManager.GetString("mwDPCalendar_YN1", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DataRelationNo1 {
            get {
                return ResourceManager.GetString("mwDPGroup_DataRelationNo1", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DataRelationNo2 {
            get {
                return ResourceManager.GetString("mwDPGroup_DataRelationNo2", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DataRelationNo3 {
            get {
                return ResourceManager.GetString("mwDPGroup_DataRelationNo3", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DataTypeNo1 {
            get {
                return ResourceManager.GetString("mwDPGroup_DataTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DataTypeNo2 {
            get {
                return ResourceManager.GetString("mwDPGroup_DataTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DataTypeNo3 {
            get {
                return ResourceManager.GetString("mwDPGroup_DataTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DayLightNo1 {
            get {
                return ResourceManager.GetString("mwDPGroup_DayLightNo1", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_DayLightNo2 {
            get {
                return ResourceManager.GetString("mwDPGroup_DayLightNo2", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_InterpolationNo1 {
            get {
                return ResourceManager.GetString("mwDPGroup_InterpolationNo1", resourceCulture);
            }
        }
        
        internal static string mwDPGroup_InterpolationNo2 {
            get {
                return ResourceManager.GetString("mwDPGroup_InterpolationNo2", resourceCulture);
            }
        }
        
        internal static string mwDPGroupD_DataRelationNo1 {
            get {
                return ResourceManager.GetString("mwDPGroupD_DataRelationNo1", resourceCulture);
            }
        }
        
        internal static string mwDPGroupD_DataRelationNo2 {
            get {
                return ResourceManager.GetString("mwDPGroupD_DataRelationNo2", resourceCulture);
            }
        }
        
        internal static string mwDPGroupD_DataRelationNo3 {
            get {
                return ResourceManager.GetString("mwDPGroupD_DataRelationNo3", resourceCulture);
            }
        }
        
        internal static string mwDPGroupD_IsUniqueNo0 {
            get {
                return ResourceManager.GetString("mwDPGroupD_IsUniqueNo0", resourceCulture);
            }
        }
        
        internal static string mwDPGroupD_IsUniqueNo1 {
            get {
                return ResourceManager.GetString("mwDPGroupD_IsUniqueNo1", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo0 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo0", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo1 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo1", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo2 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo2", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo3 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo3", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo4 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo4", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo5 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo5", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo6 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo6", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_PDayOfWeekNo7 {
            get {
                return ResourceManager.GetString("mwDPProfile_PDayOfWeekNo7", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_YN0 {
            get {
                return ResourceManager.GetString("mwDPProfile_YN0", resourceCulture);
            }
        }
        
        internal static string mwDPProfile_YN1 {
            get {
                return ResourceManager.GetString("mwDPProfile_YN1", resourceCulture);
            }
        }
        
        internal static string mwEPASum_ElementIDNo0 {
            get {
                return ResourceManager.GetString("mwEPASum_ElementIDNo0", resourceCulture);
            }
        }
        
        internal static string mwEPASum_ElementIDNo1 {
            get {
                return ResourceManager.GetString("mwEPASum_ElementIDNo1", resourceCulture);
            }
        }
        
        internal static string mwEPASum_ElementIDNo2 {
            get {
                return ResourceManager.GetString("mwEPASum_ElementIDNo2", resourceCulture);
            }
        }
        
        internal static string mwEPASum_ElementIDNo3 {
            get {
                return ResourceManager.GetString("mwEPASum_ElementIDNo3", resourceCulture);
            }
        }
        
        internal static string mwEPASum_ElementIDNo4 {
            get {
                return ResourceManager.GetString("mwEPASum_ElementIDNo4", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo0 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo0", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo1 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo10 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo10", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo11 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo11", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo12 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo12", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo13 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo13", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo14 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo14", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo15 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo15", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo16 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo16", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo17 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo17", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo18 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo18", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo19 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo19", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo2 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo20 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo20", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo21 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo21", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo22 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo22", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo23 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo23", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo3 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo4 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo5 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo5", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo6 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo6", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo7 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo7", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo8 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo8", resourceCulture);
            }
        }
        
        internal static string mwEPASum_TypeNo9 {
            get {
                return ResourceManager.GetString("mwEPASum_TypeNo9", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_SelNodeTypeNo0 {
            get {
                return ResourceManager.GetString("mwFireFlow_SelNodeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_SelNodeTypeNo1 {
            get {
                return ResourceManager.GetString("mwFireFlow_SelNodeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_SelNodeTypeNo2 {
            get {
                return ResourceManager.GetString("mwFireFlow_SelNodeTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_TypeNo0 {
            get {
                return ResourceManager.GetString("mwFireFlow_TypeNo0", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_TypeNo1 {
            get {
                return ResourceManager.GetString("mwFireFlow_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_TypeNo2 {
            get {
                return ResourceManager.GetString("mwFireFlow_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_UseResNodeRadiusNo0 {
            get {
                return ResourceManager.GetString("mwFireFlow_UseResNodeRadiusNo0", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_UseResNodeRadiusNo1 {
            get {
                return ResourceManager.GetString("mwFireFlow_UseResNodeRadiusNo1", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_YN0 {
            get {
                return ResourceManager.GetString("mwFireFlow_YN0", resourceCulture);
            }
        }
        
        internal static string mwFireFlow_YN1 {
            get {
                return ResourceManager.GetString("mwFireFlow_YN1", resourceCulture);
            }
        }
        
        internal static string mwGlobal_YN0 {
            get {
                return ResourceManager.GetString("mwGlobal_YN0", resourceCulture);
            }
        }
        
        internal static string mwGlobal_YN1 {
            get {
                return ResourceManager.GetString("mwGlobal_YN1", resourceCulture);
            }
        }
        
        internal static string mwJunction_TypeNo0 {
            get {
                return ResourceManager.GetString("mwJunction_TypeNo0", resourceCulture);
            }
        }
        
        internal static string mwJunction_TypeNo1 {
            get {
                return ResourceManager.GetString("mwJunction_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwJunction_TypeNo2 {
            get {
                return ResourceManager.GetString("mwJunction_TypeNo2", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_DataSource {
            get {
                return ResourceManager.GetString("MwJunctionTable_DataSource", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_DemandCoefficient {
            get {
                return ResourceManager.GetString("MwJunctionTable_DemandCoefficient", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_Description {
            get {
                return ResourceManager.GetString("MwJunctionTable_Description", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_Elevation {
            get {
                return ResourceManager.GetString("MwJunctionTable_Elevation", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_EmitterCategory {
            get {
                return ResourceManager.GetString("MwJunctionTable_EmitterCategory", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_FlowCoefficient {
            get {
                return ResourceManager.GetString("MwJunctionTable_FlowCoefficient", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_JunctionID_Empty {
            get {
                return ResourceManager.GetString("MwJunctionTable_JunctionID_Empty", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_JunctionID_Invalid {
            get {
                return ResourceManager.GetString("MwJunctionTable_JunctionID_Invalid", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_MinPressure {
            get {
                return ResourceManager.GetString("MwJunctionTable_MinPressure", resourceCulture);
            }
        }
        
        internal static string MwJunctionTable_SurfaceElevation {
            get {
                return ResourceManager.GetString("MwJunctionTable_SurfaceElevation", resourceCulture);
            }
        }
        
        internal static string MwJunctionTableDescription {
            get {
                return ResourceManager.GetString("MwJunctionTableDescription", resourceCulture);
            }
        }
        
        internal static string MwMDemandTable_Demand {
            get {
                return ResourceManager.GetString("MwMDemandTable_Demand", resourceCulture);
            }
        }
        
        internal static string MwMDemandTable_DemandCategory {
            get {
                return ResourceManager.GetString("MwMDemandTable_DemandCategory", resourceCulture);
            }
        }
        
        internal static string MwMDemandTable_DemandPattern {
            get {
                return ResourceManager.GetString("MwMDemandTable_DemandPattern", resourceCulture);
            }
        }
        
        internal static string MwMDemandTable_GenerateMethod {
            get {
                return ResourceManager.GetString("MwMDemandTable_GenerateMethod", resourceCulture);
            }
        }
        
        internal static string MwMDemandTable_JunctionID {
            get {
                return ResourceManager.GetString("MwMDemandTable_JunctionID", resourceCulture);
            }
        }
        
        internal static string mwNAirValve_StateNo0 {
            get {
                return ResourceManager.GetString("mwNAirValve_StateNo0", resourceCulture);
            }
        }
        
        internal static string mwNAirValve_StateNo1 {
            get {
                return ResourceManager.GetString("mwNAirValve_StateNo1", resourceCulture);
            }
        }
        
        internal static string mwOnDemZoneD_DemandTypeNo0 {
            get {
                return ResourceManager.GetString("mwOnDemZoneD_DemandTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwOnDemZoneD_DemandTypeNo1 {
            get {
                return ResourceManager.GetString("mwOnDemZoneD_DemandTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwOnDemZoneD_DemandTypeNo2 {
            get {
                return ResourceManager.GetString("mwOnDemZoneD_DemandTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo0 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo1 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo10 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo10", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo11 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo11", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo12 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo12", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo13 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo13", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo2 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo3 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo4 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo4", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo5 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo5", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo6 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo6", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo7 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo7", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo8 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo8", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_EpanetTypeNo9 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_EpanetTypeNo9", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_YN0 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_YN0", resourceCulture);
            }
        }
        
        internal static string mwOnFromDIMS_YN1 {
            get {
                return ResourceManager.GetString("mwOnFromDIMS_YN1", resourceCulture);
            }
        }
        
        internal static string mwOnSettings_EPSLevelTypeNo0 {
            get {
                return ResourceManager.GetString("mwOnSettings_EPSLevelTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwOnSettings_EPSLevelTypeNo1 {
            get {
                return ResourceManager.GetString("mwOnSettings_EPSLevelTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwOnSettings_EPSLevelTypeNo2 {
            get {
                return ResourceManager.GetString("mwOnSettings_EPSLevelTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwOnSettings_YN0 {
            get {
                return ResourceManager.GetString("mwOnSettings_YN0", resourceCulture);
            }
        }
        
        internal static string mwOnSettings_YN1 {
            get {
                return ResourceManager.GetString("mwOnSettings_YN1", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo0 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo1 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo2 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo3 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo3", resourceCulture);
            }
        }
    }
}
