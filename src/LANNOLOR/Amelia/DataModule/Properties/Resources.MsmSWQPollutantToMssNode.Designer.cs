namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string MsmSWQPollutant_SRCConc {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_SRCConc", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_SRCDataSetID {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_SRCDataSetID", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_TOTConc {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_TOTConc", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_TOTDataSetID {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_TOTDataSetID", resourceCulture);
            }
        }
        
        internal static string msmTInito_InitCondNo1 {
            get {
                return ResourceManager.GetString("msmTInito_InitCondNo1", resourceCulture);
            }
        }
        
        internal static string msmTInito_InitCondNo2 {
            get {
                return ResourceManager.GetString("msmTInito_InitCondNo2", resourceCulture);
            }
        }
        
        internal static string msmValve_ControlTypeNo0 {
            get {
                return ResourceManager.GetString("msmValve_ControlTypeNo0", resourceCulture);
            }
        }
        
        internal static string msmValve_ControlTypeNo1 {
            get {
                return ResourceManager.GetString("msmValve_ControlTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmValve_FlapNo0 {
            get {
                return ResourceManager.GetString("msmValve_FlapNo0", resourceCulture);
            }
        }
        
        internal static string msmValve_FlapNo1 {
            get {
                return ResourceManager.GetString("msmValve_FlapNo1", resourceCulture);
            }
        }
        
        internal static string msmValve_MethodNo1 {
            get {
                return ResourceManager.GetString("msmValve_MethodNo1", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo1 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo2 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo3 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo4 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo5 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo5", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo6 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo6", resourceCulture);
            }
        }
        
        internal static string msmValve_TypeNo7 {
            get {
                return ResourceManager.GetString("msmValve_TypeNo7", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_Capacity_curve_is_invalid {
            get {
                return ResourceManager.GetString("MsmValveTable_Capacity_curve_is_invalid", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_Data_Source {
            get {
                return ResourceManager.GetString("MsmValveTable_Data_Source", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_Diameter {
            get {
                return ResourceManager.GetString("MsmValveTable_Diameter", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_MaxGateLevelIncreaseSpeed {
            get {
                return ResourceManager.GetString("MsmValveTable_MaxGateLevelIncreaseSpeed", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_MaxValveOpening {
            get {
                return ResourceManager.GetString("MsmValveTable_MaxValveOpening", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_MinValveOpening {
            get {
                return ResourceManager.GetString("MsmValveTable_MinValveOpening", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_Opening {
            get {
                return ResourceManager.GetString("MsmValveTable_Opening", resourceCulture);
            }
        }
        
        internal static string MsmValveTable_Rating_Curve_ID {
            get {
                return ResourceManager.GetString("MsmValveTable_Rating_Curve_ID", resourceCulture);
            }
        }
        
        internal static string MsmValveTableDescription {
            get {
                return ResourceManager.GetString("MsmValveTableDescription", resourceCulture);
            }
        }
        
        internal static string msmWeir_AngleNo1 {
            get {
                return ResourceManager.GetString("msmWeir_AngleNo1", resourceCulture);
            }
        }
        
        internal static string msmWeir_AngleNo2 {
            get {
                return ResourceManager.GetString("msmWeir_AngleNo2", resourceCulture);
            }
        }
        
        internal static string msmWeir_ControlTypeNo0 {
            get {
                return ResourceManager.GetString("msmWeir_ControlTypeNo0", resourceCulture);
            }
        }
        
        internal static string msmWeir_ControlTypeNo1 {
            get {
                return ResourceManager.GetString("msmWeir_ControlTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmWeir_FlapNo0 {
            get {
                return ResourceManager.GetString("msmWeir_FlapNo0", resourceCulture);
            }
        }
        
        internal static string msmWeir_FlapNo1 {
            get {
                return ResourceManager.GetString("msmWeir_FlapNo1", resourceCulture);
            }
        }
        
        internal static string msmWeir_MethodNo1 {
            get {
                return ResourceManager.GetString("msmWeir_MethodNo1", resourceCulture);
            }
        }
        
        internal static string msmWeir_MethodNo11 {
            get {
                return ResourceManager.GetString("msmWeir_MethodNo11", resourceCulture);
            }
        }
        
        internal static string msmWeir_MethodNo12 {
            get {
                return ResourceManager.GetString("msmWeir_MethodNo12", resourceCulture);
            }
        }
        
        internal static string msmWeir_MethodNo53 {
            get {
                return ResourceManager.GetString("msmWeir_MethodNo53", resourceCulture);
            }
        }
        
        internal static string msmWeir_MethodNo62 {
            get {
                return ResourceManager.GetString("msmWeir_MethodNo62", resourceCulture);
            }
        }
        
        internal static string msmWeir_TypeNo1 {
            get {
                return ResourceManager.GetString("msmWeir_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmWeir_TypeNo2 {
            get {
                return ResourceManager.GetString("msmWeir_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmWeir_TypeNo3 {
            get {
                return ResourceManager.GetString("msmWeir_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msmWeir_TypeNo4 {
            get {
                return ResourceManager.GetString("msmWeir_TypeNo4", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Angle_should_only_have_value_1_or_90 {
            get {
                return ResourceManager.GetString("MsmWeirTable_Angle_should_only_have_value_1_or_90", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Coeff_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmWeirTable_Coeff_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Crest_Level {
            get {
                return ResourceManager.GetString("MsmWeirTable_Crest_Level", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Crest_Width {
            get {
                return ResourceManager.GetString("MsmWeirTable_Crest_Width", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Crest_width_must_be_large_than_0 {
            get {
                return ResourceManager.GetString("MsmWeirTable_Crest_width_must_be_large_than_0", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Data_Source {
            get {
                return ResourceManager.GetString("MsmWeirTable_Data_Source", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_MaxCrestLevel {
            get {
                return ResourceManager.GetString("MsmWeirTable_MaxCrestLevel", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_MaxCrestLevelDecreaseSpeed {
            get {
                return ResourceManager.GetString("MsmWeirTable_MaxCrestLevelDecreaseSpeed", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_MaxCrestLevelIncreaseSpeed {
            get {
                return ResourceManager.GetString("MsmWeirTable_MaxCrestLevelIncreaseSpeed", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_MinCrestLevel {
            get {
                return ResourceManager.GetString("MsmWeirTable_MinCrestLevel", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Orientation {
            get {
                return ResourceManager.GetString("MsmWeirTable_Orientation", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_QH_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmWeirTable_QH_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_QHID {
            get {
                return ResourceManager.GetString("MsmWeirTable_QHID", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Shape_length {
            get {
                return ResourceManager.GetString("MsmWeirTable_Shape_length", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Weir_Crest_ID {
            get {
                return ResourceManager.GetString("MsmWeirTable_Weir_Crest_ID", resourceCulture);
            }
        }
        
        internal static string MsmWeirTable_Weir_crest_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmWeirTable_Weir_crest_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmWeirTableDescription {
            get {
                return ResourceManager.GetString("MsmWeirTableDescription", resourceCulture);
            }
        }
        
        internal static string msmWQBoundaryProperties_TypeNo1 {
            get {
                return ResourceManager.GetString("msmWQBoundaryProperties_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmWQBoundaryProperties_TypeNo2 {
            get {
                return ResourceManager.GetString("msmWQBoundaryProperties_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmWQBoundaryProperties_TypeNo3 {
            get {
                return ResourceManager.GetString("msmWQBoundaryProperties_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msmWQBoundaryProperties_TypeNo4 {
            get {
                return ResourceManager.GetString("msmWQBoundaryProperties_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msmWQBoundaryProperties_TypeNo5 {
            get {
                return ResourceManager.GetString("msmWQBoundaryProperties_TypeNo5", resourceCulture);
            }
        }
        
        internal static string msmWQBoundaryProperties_TypeNo6 {
            get {
                return ResourceManager.GetString("msmWQBoundaryProperties_TypeNo6", resourceCulture);
            }
        }
        
        internal static string MsmWQBoundaryPropertiesTable_Boundary_ID {
            get {
                return ResourceManager.GetString("MsmWQBoundaryPropertiesTable_Boundary_ID", resourceCulture);
            }
        }
        
        internal static string MsmWQBoundaryPropertiesTable_Cyclic_Value {
            get {
                return ResourceManager.GetString("MsmWQBoundaryPropertiesTable_Cyclic_Value", resourceCulture);
            }
        }
        
        internal static string MsmWQBoundaryPropertiesTable_Data_Type_Name {
            get {
                return ResourceManager.GetString("MsmWQBoundaryPropertiesTable_Data_Type_Name", resourceCulture);
            }
        }
        
        internal static string MsmWQBoundaryPropertiesTable_Trap_Component_ID {
            get {
                return ResourceManager.GetString("MsmWQBoundaryPropertiesTable_Trap_Component_ID", resourceCulture);
            }
        }
        
        internal static string MsmWQBoundaryPropertiesTable_Trap_Fraction_ID {
            get {
                return ResourceManager.GetString("MsmWQBoundaryPropertiesTable_Trap_Fraction_ID", resourceCulture);
            }
        }
        
        internal static string MsmWQBoundaryPropertiesTable_WQBoundary_Type {
            get {
                return ResourceManager.GetString("MsmWQBoundaryPropertiesTable_WQBoundary_Type", resourceCulture);
            }
        }
        
        internal static string msmWQProcess_ModelBioNo0 {
            get {
                return ResourceManager.GetString("msmWQProcess_ModelBioNo0", resourceCulture);
            }
        }
        
        internal static string msmWQProcess_ModelBioNo1 {
            get {
                return ResourceManager.GetString("msmWQProcess_ModelBioNo1", resourceCulture);
            }
        }
        
        internal static string msmWQProcess_OtputTypeNo1 {
            get {
                return ResourceManager.GetString("msmWQProcess_OtputTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmWQProcess_OtputTypeNo2 {
            get {
                return ResourceManager.GetString("msmWQProcess_OtputTypeNo2", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_AdditionalSurfaceArea {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_AdditionalSurfaceArea", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_Conveyence {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_Conveyence", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_FlowArea {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_FlowArea", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_Level {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_Level", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_Radii {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_Radii", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_ResistFactor {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_ResistFactor", resourceCulture);
            }
        }
        
        internal static string MsProcessedCRSD_StorageWidth {
            get {
                return ResourceManager.GetString("MsProcessedCRSD_StorageWidth", resourceCulture);
            }
        }
        
        internal static string mssBCLink_TypeNo1 {
            get {
                return ResourceManager.GetString("mssBCLink_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssBCLink_TypeNo2 {
            get {
                return ResourceManager.GetString("mssBCLink_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssBCLink_TypeNo3 {
            get {
                return ResourceManager.GetString("mssBCLink_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssBCNode_TypeNo1 {
            get {
                return ResourceManager.GetString("mssBCNode_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssBCNode_TypeNo2 {
            get {
                return ResourceManager.GetString("mssBCNode_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssBCNode_TypeNo3 {
            get {
                return ResourceManager.GetString("mssBCNode_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssBuildup_FuncTypeNo1 {
            get {
                return ResourceManager.GetString("mssBuildup_FuncTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssBuildup_FuncTypeNo2 {
            get {
                return ResourceManager.GetString("mssBuildup_FuncTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssBuildup_FuncTypeNo3 {
            get {
                return ResourceManager.GetString("mssBuildup_FuncTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssBuildup_FuncTypeNo4 {
            get {
                return ResourceManager.GetString("mssBuildup_FuncTypeNo4", resourceCulture);
            }
        }
        
        internal static string mssBuildup_FuncTypeNo5 {
            get {
                return ResourceManager.GetString("mssBuildup_FuncTypeNo5", resourceCulture);
            }
        }
        
        internal static string mssBuildup_NormalizerNo1 {
            get {
                return ResourceManager.GetString("mssBuildup_NormalizerNo1", resourceCulture);
            }
        }
        
        internal static string mssBuildup_NormalizerNo2 {
            get {
                return ResourceManager.GetString("mssBuildup_NormalizerNo2", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_InfiltrationMethodNo1 {
            get {
                return ResourceManager.GetString("mssCatchModel_InfiltrationMethodNo1", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_InfiltrationMethodNo2 {
            get {
                return ResourceManager.GetString("mssCatchModel_InfiltrationMethodNo2", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_InfiltrationMethodNo3 {
            get {
                return ResourceManager.GetString("mssCatchModel_InfiltrationMethodNo3", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_LoadToNo1 {
            get {
                return ResourceManager.GetString("mssCatchModel_LoadToNo1", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_LoadToNo2 {
            get {
                return ResourceManager.GetString("mssCatchModel_LoadToNo2", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_RouteToNo1 {
            get {
                return ResourceManager.GetString("mssCatchModel_RouteToNo1", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_RouteToNo2 {
            get {
                return ResourceManager.GetString("mssCatchModel_RouteToNo2", resourceCulture);
            }
        }
        
        internal static string mssCatchModel_RouteToNo3 {
            get {
                return ResourceManager.GetString("mssCatchModel_RouteToNo3", resourceCulture);
            }
        }
        
        internal static string mssDWF_PollutNo0 {
            get {
                return ResourceManager.GetString("mssDWF_PollutNo0", resourceCulture);
            }
        }
        
        internal static string mssDWF_PollutNo1 {
            get {
                return ResourceManager.GetString("mssDWF_PollutNo1", resourceCulture);
            }
        }
        
        internal static string MsSelectionTable_Item_ID {
            get {
                return ResourceManager.GetString("MsSelectionTable_Item_ID", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_DryOnlyNo0 {
            get {
                return ResourceManager.GetString("mssEvaporation_DryOnlyNo0", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_DryOnlyNo1 {
            get {
                return ResourceManager.GetString("mssEvaporation_DryOnlyNo1", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_TypeNo1 {
            get {
                return ResourceManager.GetString("mssEvaporation_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_TypeNo2 {
            get {
                return ResourceManager.GetString("mssEvaporation_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_TypeNo3 {
            get {
                return ResourceManager.GetString("mssEvaporation_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_TypeNo4 {
            get {
                return ResourceManager.GetString("mssEvaporation_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mssEvaporation_TypeNo5 {
            get {
                return ResourceManager.GetString("mssEvaporation_TypeNo5", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo0 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo0", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo1 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo1", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo10 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo10", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo11 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo11", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo12 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo12", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo2 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo2", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo3 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo3", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo4 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo4", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo5 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo5", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo6 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo6", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo7 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo7", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo8 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo8", resourceCulture);
            }
        }
        
        internal static string mssHydrographD_MonthNo9 {
            get {
                return ResourceManager.GetString("mssHydrographD_MonthNo9", resourceCulture);
            }
        }
        
        internal static string mssInflow_PollutNo0 {
            get {
                return ResourceManager.GetString("mssInflow_PollutNo0", resourceCulture);
            }
        }
        
        internal static string mssInflow_PollutNo1 {
            get {
                return ResourceManager.GetString("mssInflow_PollutNo1", resourceCulture);
            }
        }
        
        internal static string mssInflowD_FormatNo1 {
            get {
                return ResourceManager.GetString("mssInflowD_FormatNo1", resourceCulture);
            }
        }
        
        internal static string mssInflowD_FormatNo2 {
            get {
                return ResourceManager.GetString("mssInflowD_FormatNo2", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_DrainNo0 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_DrainNo0", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_DrainNo1 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_DrainNo1", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo1 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo2 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo3 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo4 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo4", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo5 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo5", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo6 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo6", resourceCulture);
            }
        }
        
        internal static string mssLIDcontrol_LIDTypeNo7 {
            get {
                return ResourceManager.GetString("mssLIDcontrol_LIDTypeNo7", resourceCulture);
            }
        }
        
        internal static string mssLIDusage_RptFileNo0 {
            get {
                return ResourceManager.GetString("mssLIDusage_RptFileNo0", resourceCulture);
            }
        }
        
        internal static string mssLIDusage_RptFileNo1 {
            get {
                return ResourceManager.GetString("mssLIDusage_RptFileNo1", resourceCulture);
            }
        }
        
        internal static string mssLIDusage_ToPervNo0 {
            get {
                return ResourceManager.GetString("mssLIDusage_ToPervNo0", resourceCulture);
            }
        }
        
        internal static string mssLIDusage_ToPervNo1 {
            get {
                return ResourceManager.GetString("mssLIDusage_ToPervNo1", resourceCulture);
            }
        }
        
        internal static string mssLink_FlapGateNo0 {
            get {
                return ResourceManager.GetString("mssLink_FlapGateNo0", resourceCulture);
            }
        }
        
        internal static string mssLink_FlapGateNo1 {
            get {
                return ResourceManager.GetString("mssLink_FlapGateNo1", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo1 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo10 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo10", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo11 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo11", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo12 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo12", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo13 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo13", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo14 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo14", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo15 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo15", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo16 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo16", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo17 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo17", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo18 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo18", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo19 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo19", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo2 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo20 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo20", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo21 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo21", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo22 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo22", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo23 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo23", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo24 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo24", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo25 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo25", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo3 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo4 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo4", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo5 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo5", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo6 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo6", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo7 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo7", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo8 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo8", resourceCulture);
            }
        }
        
        internal static string mssLink_ShapeTypeNo9 {
            get {
                return ResourceManager.GetString("mssLink_ShapeTypeNo9", resourceCulture);
            }
        }
        
        internal static string mssNode_DividerTypeNo1 {
            get {
                return ResourceManager.GetString("mssNode_DividerTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssNode_DividerTypeNo2 {
            get {
                return ResourceManager.GetString("mssNode_DividerTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssNode_DividerTypeNo3 {
            get {
                return ResourceManager.GetString("mssNode_DividerTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssNode_DividerTypeNo4 {
            get {
                return ResourceManager.GetString("mssNode_DividerTypeNo4", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateNo0 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateNo0", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateNo1 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateNo1", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateTypeNo1 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateTypeNo2 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateTypeNo3 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateTypeNo4 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateTypeNo4", resourceCulture);
            }
        }
        
        internal static string mssNode_FlapGateTypeNo5 {
            get {
                return ResourceManager.GetString("mssNode_FlapGateTypeNo5", resourceCulture);
            }
        }
        
        internal static string mssNode_GeomTypeNo1 {
            get {
                return ResourceManager.GetString("mssNode_GeomTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssNode_GeomTypeNo2 {
            get {
                return ResourceManager.GetString("mssNode_GeomTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssNode_StorageInfiltrationNo0 {
            get {
                return ResourceManager.GetString("mssNode_StorageInfiltrationNo0", resourceCulture);
            }
        }
        
        internal static string mssNode_StorageInfiltrationNo1 {
            get {
                return ResourceManager.GetString("mssNode_StorageInfiltrationNo1", resourceCulture);
            }
        }
    }
}
