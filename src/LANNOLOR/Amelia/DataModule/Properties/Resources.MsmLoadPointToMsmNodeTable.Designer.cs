namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string msmLoadPoint_LoadConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("msmLoadPoint_LoadConnectionTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmLoadPoint_LoadConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("msmLoadPoint_LoadConnectionTypeNo2", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointConnTable_Load_point_ID {
            get {
                return ResourceManager.GetString("MsmLoadPointConnTable_Load_point_ID", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointConnTable_Location_Id {
            get {
                return ResourceManager.GetString("MsmLoadPointConnTable_Location_Id", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointsTableDescription {
            get {
                return ResourceManager.GetString("MsmLoadPointsTableDescription", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Data_source {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Data_source", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Date {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Date", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Load_connection_type {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Load_connection_type", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Load_flow {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Load_flow", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Load_location {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Load_location", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Load_owner {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Load_owner", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Load_point_connection {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Load_point_connection", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_Load_units {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_Load_units", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_The_node_coordinate_X_set_to_database_is_invalid {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_The_node_coordinate_X_set_to_database_is_invalid", resourceCulture);
            }
        }
        
        internal static string MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid {
            get {
                return ResourceManager.GetString("MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid", resourceCulture);
            }
        }
        
        internal static string msmLossPar_CoeffNo1 {
            get {
                return ResourceManager.GetString("msmLossPar_CoeffNo1", resourceCulture);
            }
        }
        
        internal static string msmLossPar_CoeffNo2 {
            get {
                return ResourceManager.GetString("msmLossPar_CoeffNo2", resourceCulture);
            }
        }
        
        internal static string msmLossPar_CoeffNo3 {
            get {
                return ResourceManager.GetString("msmLossPar_CoeffNo3", resourceCulture);
            }
        }
        
        internal static string msmLossPar_EffAreaNo1 {
            get {
                return ResourceManager.GetString("msmLossPar_EffAreaNo1", resourceCulture);
            }
        }
        
        internal static string msmLossPar_EffAreaNo2 {
            get {
                return ResourceManager.GetString("msmLossPar_EffAreaNo2", resourceCulture);
            }
        }
        
        internal static string msmLossPar_EffAreaNo3 {
            get {
                return ResourceManager.GetString("msmLossPar_EffAreaNo3", resourceCulture);
            }
        }
        
        internal static string msmLossPar_LimitNo1 {
            get {
                return ResourceManager.GetString("msmLossPar_LimitNo1", resourceCulture);
            }
        }
        
        internal static string msmLossPar_LimitNo2 {
            get {
                return ResourceManager.GetString("msmLossPar_LimitNo2", resourceCulture);
            }
        }
        
        internal static string msmLossPar_OutletShapeNo1 {
            get {
                return ResourceManager.GetString("msmLossPar_OutletShapeNo1", resourceCulture);
            }
        }
        
        internal static string msmLossPar_OutletShapeNo2 {
            get {
                return ResourceManager.GetString("msmLossPar_OutletShapeNo2", resourceCulture);
            }
        }
        
        internal static string msmLossPar_OutletShapeNo3 {
            get {
                return ResourceManager.GetString("msmLossPar_OutletShapeNo3", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_Coefficient_type {
            get {
                return ResourceManager.GetString("MsmLossParTable_Coefficient_type", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_Effect_area {
            get {
                return ResourceManager.GetString("MsmLossParTable_Effect_area", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_Flow_Through_Manhole {
            get {
                return ResourceManager.GetString("MsmLossParTable_Flow_Through_Manhole", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_Method {
            get {
                return ResourceManager.GetString("MsmLossParTable_Method", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_MOUSE_Classic_Engelund {
            get {
                return ResourceManager.GetString("MsmLossParTable_MOUSE_Classic_Engelund", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_MOUSE_Classic_Engelund_Modified {
            get {
                return ResourceManager.GetString("MsmLossParTable_MOUSE_Classic_Engelund_Modified", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_No_Cross_Section_Changes {
            get {
                return ResourceManager.GetString("MsmLossParTable_No_Cross_Section_Changes", resourceCulture);
            }
        }
        
        internal static string MsmLossParTable_Weighted_Inlet_Energy {
            get {
                return ResourceManager.GetString("MsmLossParTable_Weighted_Inlet_Energy", resourceCulture);
            }
        }
        
        internal static string MsmLTSInit_Date {
            get {
                return ResourceManager.GetString("MsmLTSInit_Date", resourceCulture);
            }
        }
        
        internal static string MsmLTSInit_Hot_start_file {
            get {
                return ResourceManager.GetString("MsmLTSInit_Hot_start_file", resourceCulture);
            }
        }
        
        internal static string MsmLTSInit_To {
            get {
                return ResourceManager.GetString("MsmLTSInit_To", resourceCulture);
            }
        }
        
        internal static string msmLTSInito1 {
            get {
                return ResourceManager.GetString("msmLTSInito1", resourceCulture);
            }
        }
        
        internal static string msmLTSInito2 {
            get {
                return ResourceManager.GetString("msmLTSInito2", resourceCulture);
            }
        }
        
        internal static string msmLTSJobStart_ConditionNo1 {
            get {
                return ResourceManager.GetString("msmLTSJobStart_ConditionNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSJobStart_LocationNo1 {
            get {
                return ResourceManager.GetString("msmLTSJobStart_LocationNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSJobStart_LocationNo2 {
            get {
                return ResourceManager.GetString("msmLTSJobStart_LocationNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSJobStart_LocationNo3 {
            get {
                return ResourceManager.GetString("msmLTSJobStart_LocationNo3", resourceCulture);
            }
        }
        
        internal static string MsmLTSJobStart_Selection_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmLTSJobStart_Selection_ID_is_invalid", resourceCulture);
            }
        }
        
        internal static string MsmLTSResult_Dth {
            get {
                return ResourceManager.GetString("MsmLTSResult_Dth", resourceCulture);
            }
        }
        
        internal static string MsmLTSResult_DtQTn {
            get {
                return ResourceManager.GetString("MsmLTSResult_DtQTn", resourceCulture);
            }
        }
        
        internal static string MsmLTSResult_DtQV {
            get {
                return ResourceManager.GetString("MsmLTSResult_DtQV", resourceCulture);
            }
        }
        
        internal static string MsmLTSResult_Emissions_No {
            get {
                return ResourceManager.GetString("MsmLTSResult_Emissions_No", resourceCulture);
            }
        }
        
        internal static string msmLTSResult_EmissionsNo0 {
            get {
                return ResourceManager.GetString("msmLTSResult_EmissionsNo0", resourceCulture);
            }
        }
        
        internal static string msmLTSResult_EmissionsNo1 {
            get {
                return ResourceManager.GetString("msmLTSResult_EmissionsNo1", resourceCulture);
            }
        }
        
        internal static string MsmLTSResult_Stat_Frequency_No {
            get {
                return ResourceManager.GetString("MsmLTSResult_Stat_Frequency_No", resourceCulture);
            }
        }
        
        internal static string msmLTSResult_StatFrequencyNo1 {
            get {
                return ResourceManager.GetString("msmLTSResult_StatFrequencyNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResult_StatFrequencyNo2 {
            get {
                return ResourceManager.GetString("msmLTSResult_StatFrequencyNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_ResultNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultL_ResultNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_ResultNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultL_ResultNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_ResultNo3 {
            get {
                return ResourceManager.GetString("msmLTSResultL_ResultNo3", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_ResultNo4 {
            get {
                return ResourceManager.GetString("msmLTSResultL_ResultNo4", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_ResultNo5 {
            get {
                return ResourceManager.GetString("msmLTSResultL_ResultNo5", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_SaveNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultL_SaveNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_SaveNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultL_SaveNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_SaveNo3 {
            get {
                return ResourceManager.GetString("msmLTSResultL_SaveNo3", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_SaveNo4 {
            get {
                return ResourceManager.GetString("msmLTSResultL_SaveNo4", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_SaveNo5 {
            get {
                return ResourceManager.GetString("msmLTSResultL_SaveNo5", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_StatLocationNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultL_StatLocationNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_StatLocationNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultL_StatLocationNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultL_StatLocationNo3 {
            get {
                return ResourceManager.GetString("msmLTSResultL_StatLocationNo3", resourceCulture);
            }
        }
        
        internal static string MsmLTSResultLocal_Element_type {
            get {
                return ResourceManager.GetString("MsmLTSResultLocal_Element_type", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ElementTypeNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ElementTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ElementTypeNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ElementTypeNo2", resourceCulture);
            }
        }
        
        internal static string MsmLTSResultLocal_Limit {
            get {
                return ResourceManager.GetString("MsmLTSResultLocal_Limit", resourceCulture);
            }
        }
        
        internal static string MsmLTSResultLocal_Network {
            get {
                return ResourceManager.GetString("MsmLTSResultLocal_Network", resourceCulture);
            }
        }
        
        internal static string MsmLTSResultLocal_Result_type {
            get {
                return ResourceManager.GetString("MsmLTSResultLocal_Result_type", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo11 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo11", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo12 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo12", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo13 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo13", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo14 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo14", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo15 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo15", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo16 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo16", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo17 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo17", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo21 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo21", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo22 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo22", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo24 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo24", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo28 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo28", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_ResultNo29 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_ResultNo29", resourceCulture);
            }
        }
        
        internal static string MsmLTSResultLocal_Save_type {
            get {
                return ResourceManager.GetString("MsmLTSResultLocal_Save_type", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_SaveNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_SaveNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_SaveNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_SaveNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_SaveNo3 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_SaveNo3", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_SaveNo4 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_SaveNo4", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_SaveNo5 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_SaveNo5", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo11 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo11", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo12 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo12", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo13 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo13", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo14 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo14", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo15 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo15", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo16 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo16", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo21 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo21", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo22 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo22", resourceCulture);
            }
        }
        
        internal static string msmLTSResultLocal_StatLocationNo23 {
            get {
                return ResourceManager.GetString("msmLTSResultLocal_StatLocationNo23", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo3 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo3", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo4 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo4", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo5 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo5", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo6 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo6", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_ResultNo7 {
            get {
                return ResourceManager.GetString("msmLTSResultN_ResultNo7", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_StatLocationNo1 {
            get {
                return ResourceManager.GetString("msmLTSResultN_StatLocationNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_StatLocationNo2 {
            get {
                return ResourceManager.GetString("msmLTSResultN_StatLocationNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_StatLocationNo3 {
            get {
                return ResourceManager.GetString("msmLTSResultN_StatLocationNo3", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_StatLocationNo4 {
            get {
                return ResourceManager.GetString("msmLTSResultN_StatLocationNo4", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_StatLocationNo5 {
            get {
                return ResourceManager.GetString("msmLTSResultN_StatLocationNo5", resourceCulture);
            }
        }
        
        internal static string msmLTSResultN_StatLocationNo6 {
            get {
                return ResourceManager.GetString("msmLTSResultN_StatLocationNo6", resourceCulture);
            }
        }
        
        internal static string MsmLTSRunM_Condition_1 {
            get {
                return ResourceManager.GetString("MsmLTSRunM_Condition_1", resourceCulture);
            }
        }
        
        internal static string MsmLTSRunM_Condition_2 {
            get {
                return ResourceManager.GetString("MsmLTSRunM_Condition_2", resourceCulture);
            }
        }
        
        internal static string MsmLTSRunM_Condition_3 {
            get {
                return ResourceManager.GetString("MsmLTSRunM_Condition_3", resourceCulture);
            }
        }
        
        internal static string MsmLTSRunM_Condition_4 {
            get {
                return ResourceManager.GetString("MsmLTSRunM_Condition_4", resourceCulture);
            }
        }
        
        internal static string MsmLTSRunM_Condition_5 {
            get {
                return ResourceManager.GetString("MsmLTSRunM_Condition_5", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_ConditionNo1 {
            get {
                return ResourceManager.GetString("msmLTSRunS_ConditionNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_ConditionNo2 {
            get {
                return ResourceManager.GetString("msmLTSRunS_ConditionNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_ConditionNo3 {
            get {
                return ResourceManager.GetString("msmLTSRunS_ConditionNo3", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_ConditionNo4 {
            get {
                return ResourceManager.GetString("msmLTSRunS_ConditionNo4", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_LocationNo1 {
            get {
                return ResourceManager.GetString("msmLTSRunS_LocationNo1", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_LocationNo2 {
            get {
                return ResourceManager.GetString("msmLTSRunS_LocationNo2", resourceCulture);
            }
        }
        
        internal static string msmLTSRunS_LocationNo3 {
            get {
                return ResourceManager.GetString("msmLTSRunS_LocationNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_2DCouplingMethod1 {
            get {
                return ResourceManager.GetString("msmNode_2DCouplingMethod1", resourceCulture);
            }
        }
        
        internal static string msmNode_2DCouplingMethod2 {
            get {
                return ResourceManager.GetString("msmNode_2DCouplingMethod2", resourceCulture);
            }
        }
        
        internal static string msmNode_2DCouplingMethod3 {
            get {
                return ResourceManager.GetString("msmNode_2DCouplingMethod3", resourceCulture);
            }
        }
        
        internal static string msmNode_CoeffTypeNo1 {
            get {
                return ResourceManager.GetString("msmNode_CoeffTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_CoeffTypeNo2 {
            get {
                return ResourceManager.GetString("msmNode_CoeffTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_CoeffTypeNo3 {
            get {
                return ResourceManager.GetString("msmNode_CoeffTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_CoverTypeNo1 {
            get {
                return ResourceManager.GetString("msmNode_CoverTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_CoverTypeNo2 {
            get {
                return ResourceManager.GetString("msmNode_CoverTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_CoverTypeNo3 {
            get {
                return ResourceManager.GetString("msmNode_CoverTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_EffAreaNo1 {
            get {
                return ResourceManager.GetString("msmNode_EffAreaNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_EffAreaNo2 {
            get {
                return ResourceManager.GetString("msmNode_EffAreaNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_EffAreaNo3 {
            get {
                return ResourceManager.GetString("msmNode_EffAreaNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_InfiltrationNo1 {
            get {
                return ResourceManager.GetString("msmNode_InfiltrationNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_InfiltrationNo2 {
            get {
                return ResourceManager.GetString("msmNode_InfiltrationNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_InfiltrationNo3 {
            get {
                return ResourceManager.GetString("msmNode_InfiltrationNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_InletControlNo0 {
            get {
                return ResourceManager.GetString("msmNode_InletControlNo0", resourceCulture);
            }
        }
        
        internal static string msmNode_InletControlNo1 {
            get {
                return ResourceManager.GetString("msmNode_InletControlNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_LossParNo0 {
            get {
                return ResourceManager.GetString("msmNode_LossParNo0", resourceCulture);
            }
        }
        
        internal static string msmNode_LossParNo1 {
            get {
                return ResourceManager.GetString("msmNode_LossParNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_LossTypeNo1 {
            get {
                return ResourceManager.GetString("msmNode_LossTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_LossTypeNo2 {
            get {
                return ResourceManager.GetString("msmNode_LossTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_LossTypeNo3 {
            get {
                return ResourceManager.GetString("msmNode_LossTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_OutletShapeNo1 {
            get {
                return ResourceManager.GetString("msmNode_OutletShapeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_OutletShapeNo2 {
            get {
                return ResourceManager.GetString("msmNode_OutletShapeNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_OutletShapeNo3 {
            get {
                return ResourceManager.GetString("msmNode_OutletShapeNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_PMTypeNo0 {
            get {
                return ResourceManager.GetString("msmNode_PMTypeNo0", resourceCulture);
            }
        }
        
        internal static string msmNode_PMTypeNo1 {
            get {
                return ResourceManager.GetString("msmNode_PMTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_QHTypeNo0 {
            get {
                return ResourceManager.GetString("msmNode_QHTypeNo0", resourceCulture);
            }
        }
        
        internal static string msmNode_QHTypeNo1 {
            get {
                return ResourceManager.GetString("msmNode_QHTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_SpillCoeff0 {
            get {
                return ResourceManager.GetString("msmNode_SpillCoeff0", resourceCulture);
            }
        }
        
        internal static string msmNode_SpillCoeff1 {
            get {
                return ResourceManager.GetString("msmNode_SpillCoeff1", resourceCulture);
            }
        }
        
        internal static string msmNode_TypeNo1 {
            get {
                return ResourceManager.GetString("msmNode_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmNode_TypeNo2 {
            get {
                return ResourceManager.GetString("msmNode_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmNode_TypeNo3 {
            get {
                return ResourceManager.GetString("msmNode_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msmNode_TypeNo5 {
            get {
                return ResourceManager.GetString("msmNode_TypeNo5", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable__2D_overland {
            get {
                return ResourceManager.GetString("MsmNodeTable__2D_overland", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable__Soakaway {
            get {
                return ResourceManager.GetString("MsmNodeTable__Soakaway", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Basin_geometry {
            get {
                return ResourceManager.GetString("MsmNodeTable_Basin_geometry", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Bottom_level_must_be_given {
            get {
                return ResourceManager.GetString("MsmNodeTable_Bottom_level_must_be_given", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Bottom_level_must_be_smaller_than_ground_level {
            get {
                return ResourceManager.GetString("MsmNodeTable_Bottom_level_must_be_smaller_than_ground_level", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Buffer_pressure {
            get {
                return ResourceManager.GetString("MsmNodeTable_Buffer_pressure", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Coupling_2D {
            get {
                return ResourceManager.GetString("MsmNodeTable_Coupling_2D", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Coupling_method {
            get {
                return ResourceManager.GetString("MsmNodeTable_Coupling_method", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Cover {
            get {
                return ResourceManager.GetString("MsmNodeTable_Cover", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Cover_type {
            get {
                return ResourceManager.GetString("MsmNodeTable_Cover_type", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Crest_width {
            get {
                return ResourceManager.GetString("MsmNodeTable_Crest_width", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Critical_level {
            get {
                return ResourceManager.GetString("MsmNodeTable_Critical_level", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Data_source {
            get {
                return ResourceManager.GetString("MsmNodeTable_Data_source", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Diameter {
            get {
                return ResourceManager.GetString("MsmNodeTable_Diameter", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Diameter_must_be_larger_than_0 {
            get {
                return ResourceManager.GetString("MsmNodeTable_Diameter_must_be_larger_than_0", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Discharge_coefficient {
            get {
                return ResourceManager.GetString("MsmNodeTable_Discharge_coefficient", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Effect_flow_area {
            get {
                return ResourceManager.GetString("MsmNodeTable_Effect_flow_area", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Geometry_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmNodeTable_Geometry_ID_is_invalid", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Geometry_ID_is_null {
            get {
                return ResourceManager.GetString("MsmNodeTable_Geometry_ID_is_null", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Ground_level {
            get {
                return ResourceManager.GetString("MsmNodeTable_Ground_level", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Ground_level_must_be_given {
            get {
                return ResourceManager.GetString("MsmNodeTable_Ground_level_must_be_given", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_Head_loss {
            get {
                return ResourceManager.GetString("MsmNodeTable_Head_loss", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_InfConstValue {
            get {
                return ResourceManager.GetString("MsmNodeTable_InfConstValue", resourceCulture);
            }
        }
        
        internal static string MsmNodeTable_InfiltrationNo {
            get {
                return ResourceManager.GetString("MsmNodeTable_InfiltrationNo", resourceCulture);
            }
        }
    }
}
