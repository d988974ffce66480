namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string MsmCurbInlet_SlopeNo {
            get {
                return ResourceManager.GetString("MsmCurbInlet_SlopeNo", resourceCulture);
            }
        }
        
        internal static string msmCurbInlet_TypeNo1 {
            get {
                return ResourceManager.GetString("msmCurbInlet_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmCurbInlet_TypeNo2 {
            get {
                return ResourceManager.GetString("msmCurbInlet_TypeNo2", resourceCulture);
            }
        }
        
        internal static string MsmCurbInlet_Value_must_between_0_100 {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Value_must_between_0_100", resourceCulture);
            }
        }
        
        internal static string msmCurbInletFALSETRUE0 {
            get {
                return ResourceManager.GetString("msmCurbInletFALSETRUE0", resourceCulture);
            }
        }
        
        internal static string msmCurbInletFALSETRUE1 {
            get {
                return ResourceManager.GetString("msmCurbInletFALSETRUE1", resourceCulture);
            }
        }
        
        internal static string MsmECOLABCoeff_Coefficient_ID {
            get {
                return ResourceManager.GetString("MsmECOLABCoeff_Coefficient_ID", resourceCulture);
            }
        }
        
        internal static string MsmECOLABCoeff_Global_value {
            get {
                return ResourceManager.GetString("MsmECOLABCoeff_Global_value", resourceCulture);
            }
        }
        
        internal static string MsmECOLABComponent_AD_component {
            get {
                return ResourceManager.GetString("MsmECOLABComponent_AD_component", resourceCulture);
            }
        }
        
        internal static string MsmECOLABComponent_Conversion_factor {
            get {
                return ResourceManager.GetString("MsmECOLABComponent_Conversion_factor", resourceCulture);
            }
        }
        
        internal static string MsmECOLABComponent_ECO_Lab_state_variable {
            get {
                return ResourceManager.GetString("MsmECOLABComponent_ECO_Lab_state_variable", resourceCulture);
            }
        }
        
        internal static string MsmECOLABComponent_Invalid_AD_component_id {
            get {
                return ResourceManager.GetString("MsmECOLABComponent_Invalid_AD_component_id", resourceCulture);
            }
        }
        
        internal static string MsmECOLABComponent_Invalid_ECO_Lab_template_id {
            get {
                return ResourceManager.GetString("MsmECOLABComponent_Invalid_ECO_Lab_template_id", resourceCulture);
            }
        }
        
        internal static string MsmECOLABComponentDescription {
            get {
                return ResourceManager.GetString("MsmECOLABComponentDescription", resourceCulture);
            }
        }
        
        internal static string MsmECOLABForcing_Forcing {
            get {
                return ResourceManager.GetString("MsmECOLABForcing_Forcing", resourceCulture);
            }
        }
        
        internal static string MsmECOLABForcing_Forcing_ID {
            get {
                return ResourceManager.GetString("MsmECOLABForcing_Forcing_ID", resourceCulture);
            }
        }
        
        internal static string MsmECOLABForcing_Item {
            get {
                return ResourceManager.GetString("MsmECOLABForcing_Item", resourceCulture);
            }
        }
        
        internal static string MsmECOLABForcing_TS_Type {
            get {
                return ResourceManager.GetString("MsmECOLABForcing_TS_Type", resourceCulture);
            }
        }
        
        internal static string MsmECOLABForcing_Value {
            get {
                return ResourceManager.GetString("MsmECOLABForcing_Value", resourceCulture);
            }
        }
        
        internal static string msmECOLABForcingTSTypeNo1 {
            get {
                return ResourceManager.GetString("msmECOLABForcingTSTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmECOLABForcingTSTypeNo2 {
            get {
                return ResourceManager.GetString("msmECOLABForcingTSTypeNo2", resourceCulture);
            }
        }
        
        internal static string MsmECOLABTemplate_Connections {
            get {
                return ResourceManager.GetString("MsmECOLABTemplate_Connections", resourceCulture);
            }
        }
        
        internal static string msmECOLABTemplate_ConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("msmECOLABTemplate_ConnectionTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmECOLABTemplate_ConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("msmECOLABTemplate_ConnectionTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmECOLABTemplate_ConnectionTypeNo3 {
            get {
                return ResourceManager.GetString("msmECOLABTemplate_ConnectionTypeNo3", resourceCulture);
            }
        }
        
        internal static string MsmECOLABTemplate_Invalid_template_file {
            get {
                return ResourceManager.GetString("MsmECOLABTemplate_Invalid_template_file", resourceCulture);
            }
        }
        
        internal static string MsmECOLABTemplate_List_ID {
            get {
                return ResourceManager.GetString("MsmECOLABTemplate_List_ID", resourceCulture);
            }
        }
        
        internal static string MsmECOLABTemplate_Template_file {
            get {
                return ResourceManager.GetString("MsmECOLABTemplate_Template_file", resourceCulture);
            }
        }
        
        internal static string msmECOLABTemplate_TypeNo1 {
            get {
                return ResourceManager.GetString("msmECOLABTemplate_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmECOLABTemplate_TypeNo2 {
            get {
                return ResourceManager.GetString("msmECOLABTemplate_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmECOLABTemplate_TypeNo3 {
            get {
                return ResourceManager.GetString("msmECOLABTemplate_TypeNo3", resourceCulture);
            }
        }
        
        internal static string MsmECOLABTemplateDescription {
            get {
                return ResourceManager.GetString("MsmECOLABTemplateDescription", resourceCulture);
            }
        }
        
        internal static string MsMediaTable_File_Path {
            get {
                return ResourceManager.GetString("MsMediaTable_File_Path", resourceCulture);
            }
        }
        
        internal static string MsMediaTable_Format {
            get {
                return ResourceManager.GetString("MsMediaTable_Format", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_DelayMethodNo1 {
            get {
                return ResourceManager.GetString("msmHACMeasure_DelayMethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_DelayMethodNo2 {
            get {
                return ResourceManager.GetString("msmHACMeasure_DelayMethodNo2", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_DelayMethodNo3 {
            get {
                return ResourceManager.GetString("msmHACMeasure_DelayMethodNo3", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_DwfElimMethodNo1 {
            get {
                return ResourceManager.GetString("msmHACMeasure_DwfElimMethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_DwfElimMethodNo2 {
            get {
                return ResourceManager.GetString("msmHACMeasure_DwfElimMethodNo2", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_ExLocationTypeNo1 {
            get {
                return ResourceManager.GetString("msmHACMeasure_ExLocationTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_ExLocationTypeNo2 {
            get {
                return ResourceManager.GetString("msmHACMeasure_ExLocationTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_ExLocationTypeNo3 {
            get {
                return ResourceManager.GetString("msmHACMeasure_ExLocationTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_InLocationTypeNo1 {
            get {
                return ResourceManager.GetString("msmHACMeasure_InLocationTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_InLocationTypeNo2 {
            get {
                return ResourceManager.GetString("msmHACMeasure_InLocationTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_InLocationTypeNo3 {
            get {
                return ResourceManager.GetString("msmHACMeasure_InLocationTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_Process_MethodNo1 {
            get {
                return ResourceManager.GetString("msmHACMeasure_Process_MethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_Process_MethodNo2 {
            get {
                return ResourceManager.GetString("msmHACMeasure_Process_MethodNo2", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_Process_MethodNo3 {
            get {
                return ResourceManager.GetString("msmHACMeasure_Process_MethodNo3", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_Process_MethodNo4 {
            get {
                return ResourceManager.GetString("msmHACMeasure_Process_MethodNo4", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_Process_MethodNo5 {
            get {
                return ResourceManager.GetString("msmHACMeasure_Process_MethodNo5", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_Process_MethodNo6 {
            get {
                return ResourceManager.GetString("msmHACMeasure_Process_MethodNo6", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_SaveMethodNo0 {
            get {
                return ResourceManager.GetString("msmHACMeasure_SaveMethodNo0", resourceCulture);
            }
        }
        
        internal static string msmHACMeasure_SaveMethodNo1 {
            get {
                return ResourceManager.GetString("msmHACMeasure_SaveMethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHACModel_YN0 {
            get {
                return ResourceManager.GetString("msmHACModel_YN0", resourceCulture);
            }
        }
        
        internal static string msmHACModel_YN1 {
            get {
                return ResourceManager.GetString("msmHACModel_YN1", resourceCulture);
            }
        }
        
        internal static string msmHACParam_YN0 {
            get {
                return ResourceManager.GetString("msmHACParam_YN0", resourceCulture);
            }
        }
        
        internal static string msmHACParam_YN1 {
            get {
                return ResourceManager.GetString("msmHACParam_YN1", resourceCulture);
            }
        }
        
        internal static string msmHDProjectELIntegrationNo1 {
            get {
                return ResourceManager.GetString("msmHDProjectELIntegrationNo1", resourceCulture);
            }
        }
        
        internal static string msmHDProjectELIntegrationNo2 {
            get {
                return ResourceManager.GetString("msmHDProjectELIntegrationNo2", resourceCulture);
            }
        }
        
        internal static string msmHDProjectELIntegrationNo3 {
            get {
                return ResourceManager.GetString("msmHDProjectELIntegrationNo3", resourceCulture);
            }
        }
        
        internal static string msmHDProjectHDOutputNo1 {
            get {
                return ResourceManager.GetString("msmHDProjectHDOutputNo1", resourceCulture);
            }
        }
        
        internal static string msmHDProjectHDOutputNo2 {
            get {
                return ResourceManager.GetString("msmHDProjectHDOutputNo2", resourceCulture);
            }
        }
        
        internal static string msmHDProjectHDOutputNo3 {
            get {
                return ResourceManager.GetString("msmHDProjectHDOutputNo3", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_AD_Computation_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_AD_Computation_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_AD_Hot_Start_Date_Time {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_AD_Hot_Start_Date_Time", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_AD_Hot_Start_File_Name {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_AD_Hot_Start_File_Name", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_AD_hot_start_file_name_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_AD_hot_start_file_name_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_AD_Hot_Start_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_AD_Hot_Start_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_ADP_Network_File_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_ADP_Network_File_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_CRF_File_Name {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_CRF_File_Name", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_CRFFileNo {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_CRFFileNo", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Dt_Max_Sec {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Dt_Max_Sec", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Dt_Min_Sec {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Dt_Min_Sec", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Dt_Save_Hour {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Dt_Save_Hour", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Dt_Save_Min {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Dt_Save_Min", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Dt_Save_Sec {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Dt_Save_Sec", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_EL_Computation_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_EL_Computation_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_EL_Integration_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_EL_Integration_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Graded_Sediment_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Graded_Sediment_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_Folder_Path {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_Folder_Path", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_Hot_Start_Date_Time {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_Hot_Start_Date_Time", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_Hot_Start_File_Name {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_Hot_Start_File_Name", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_hot_start_file_name_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_hot_start_file_name_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_Hot_Start_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_Hot_Start_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_Name {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_Name", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_output {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_output", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_Output_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_Output_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_HD_parameters {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_HD_parameters", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Increase_Factor {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Increase_Factor", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_LTSNo {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_LTSNo", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_MJLFileName {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_MJLFileName", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_RTCComputationNo {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_RTCComputationNo", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Runoff_simulation_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Runoff_simulation_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Simulation_Name {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Simulation_Name", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Simulation_period {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Simulation_period", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_ST_Computation_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_ST_Computation_No", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Start_of_AD_hot_start_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Start_of_AD_hot_start_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Start_of_HD_hot_start_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Start_of_HD_hot_start_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_Summary_ID {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_Summary_ID", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_TimeStep_Type {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_TimeStep_Type", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_User_Output {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_User_Output", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_User_Output_Selection_ID {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_User_Output_Selection_ID", resourceCulture);
            }
        }
        
        internal static string MsmHDProjectTable_WQ_Computation_No {
            get {
                return ResourceManager.GetString("MsmHDProjectTable_WQ_Computation_No", resourceCulture);
            }
        }
        
        internal static string msmHDProjectTimeStepNo1 {
            get {
                return ResourceManager.GetString("msmHDProjectTimeStepNo1", resourceCulture);
            }
        }
        
        internal static string msmHDProjectTimeStepNo2 {
            get {
                return ResourceManager.GetString("msmHDProjectTimeStepNo2", resourceCulture);
            }
        }
        
        internal static string msmHModA_CoeffNo0 {
            get {
                return ResourceManager.GetString("msmHModA_CoeffNo0", resourceCulture);
            }
        }
        
        internal static string msmHModA_CoeffNo1 {
            get {
                return ResourceManager.GetString("msmHModA_CoeffNo1", resourceCulture);
            }
        }
        
        internal static string msmHModA_LocalNo1 {
            get {
                return ResourceManager.GetString("msmHModA_LocalNo1", resourceCulture);
            }
        }
        
        internal static string msmHModA_LocalNo2 {
            get {
                return ResourceManager.GetString("msmHModA_LocalNo2", resourceCulture);
            }
        }
        
        internal static string msmHModB_LocalNo1 {
            get {
                return ResourceManager.GetString("msmHModB_LocalNo1", resourceCulture);
            }
        }
        
        internal static string msmHModB_LocalNo2 {
            get {
                return ResourceManager.GetString("msmHModB_LocalNo2", resourceCulture);
            }
        }
        
        internal static string msmHModC_LocalNo1 {
            get {
                return ResourceManager.GetString("msmHModC_LocalNo1", resourceCulture);
            }
        }
        
        internal static string msmHModC_LocalNo2 {
            get {
                return ResourceManager.GetString("msmHModC_LocalNo2", resourceCulture);
            }
        }
        
        internal static string msmHModCRC_RdiiNo0 {
            get {
                return ResourceManager.GetString("msmHModCRC_RdiiNo0", resourceCulture);
            }
        }
        
        internal static string msmHModCRC_RdiiNo1 {
            get {
                return ResourceManager.GetString("msmHModCRC_RdiiNo1", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LagTimeMethodNo1 {
            get {
                return ResourceManager.GetString("msmHModUHM_LagTimeMethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LagTimeMethodNo2 {
            get {
                return ResourceManager.GetString("msmHModUHM_LagTimeMethodNo2", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LagTimeMethodNo3 {
            get {
                return ResourceManager.GetString("msmHModUHM_LagTimeMethodNo3", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LagTimeMethodNo4 {
            get {
                return ResourceManager.GetString("msmHModUHM_LagTimeMethodNo4", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LossModelNo1 {
            get {
                return ResourceManager.GetString("msmHModUHM_LossModelNo1", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LossModelNo2 {
            get {
                return ResourceManager.GetString("msmHModUHM_LossModelNo2", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LossModelNo3 {
            get {
                return ResourceManager.GetString("msmHModUHM_LossModelNo3", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_LossModelNo4 {
            get {
                return ResourceManager.GetString("msmHModUHM_LossModelNo4", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_MethodNo1 {
            get {
                return ResourceManager.GetString("msmHModUHM_MethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_MethodNo2 {
            get {
                return ResourceManager.GetString("msmHModUHM_MethodNo2", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_MethodNo3 {
            get {
                return ResourceManager.GetString("msmHModUHM_MethodNo3", resourceCulture);
            }
        }
        
        internal static string msmHModUHM_MethodNo4 {
            get {
                return ResourceManager.GetString("msmHModUHM_MethodNo4", resourceCulture);
            }
        }
        
        internal static string msmHParA_TAMethodNo1 {
            get {
                return ResourceManager.GetString("msmHParA_TAMethodNo1", resourceCulture);
            }
        }
        
        internal static string msmHParA_TAMethodNo2 {
            get {
                return ResourceManager.GetString("msmHParA_TAMethodNo2", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_Conc_Time {
            get {
                return ResourceManager.GetString("MsmHParATable_Conc_Time", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_Init_Loss {
            get {
                return ResourceManager.GetString("MsmHParATable_Init_Loss", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_Invalid_TACurveId {
            get {
                return ResourceManager.GetString("MsmHParATable_Invalid_TACurveId", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_Red_Factor {
            get {
                return ResourceManager.GetString("MsmHParATable_Red_Factor", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_TA_Coeff {
            get {
                return ResourceManager.GetString("MsmHParATable_TA_Coeff", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_TA_CurveID {
            get {
                return ResourceManager.GetString("MsmHParATable_TA_CurveID", resourceCulture);
            }
        }
        
        internal static string MsmHParATable_TA_Method {
            get {
                return ResourceManager.GetString("MsmHParATable_TA_Method", resourceCulture);
            }
        }
        
        internal static string MsmHParATableDescription {
            get {
                return ResourceManager.GetString("MsmHParATableDescription", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable__Wet_Flat {
            get {
                return ResourceManager.GetString("MsmHParBTable__Wet_Flat", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfExpDry_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfExpDry_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfExpDry_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfExpDry_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfExpDry_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfExpDry_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfExpWet_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfExpWet_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfExpWet_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfExpWet_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfExpWet_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfExpWet_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfMax_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfMax_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfMax_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfMax_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfMax_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfMax_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfMin_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfMin_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfMin_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfMin_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_InfMin_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_InfMin_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Manning_Flat {
            get {
                return ResourceManager.GetString("MsmHParBTable_Manning_Flat", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Manning_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_Manning_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Manning_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_Manning_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Manning_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_Manning_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Manning_Steep {
            get {
                return ResourceManager.GetString("MsmHParBTable_Manning_Steep", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Storage_Flat {
            get {
                return ResourceManager.GetString("MsmHParBTable_Storage_Flat", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Storage_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_Storage_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Storage_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_Storage_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Storage_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_Storage_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Wet_Large {
            get {
                return ResourceManager.GetString("MsmHParBTable_Wet_Large", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Wet_Medium {
            get {
                return ResourceManager.GetString("MsmHParBTable_Wet_Medium", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Wet_Small {
            get {
                return ResourceManager.GetString("MsmHParBTable_Wet_Small", resourceCulture);
            }
        }
        
        internal static string MsmHParBTable_Wet_Steep {
            get {
                return ResourceManager.GetString("MsmHParBTable_Wet_Steep", resourceCulture);
            }
        }
        
        internal static string MsmHParBTableDescription {
            get {
                return ResourceManager.GetString("MsmHParBTableDescription", resourceCulture);
            }
        }
        
        internal static string msmHParC_InfiltrNo0 {
            get {
                return ResourceManager.GetString("msmHParC_InfiltrNo0", resourceCulture);
            }
        }
        
        internal static string msmHParC_InfiltrNo1 {
            get {
                return ResourceManager.GetString("msmHParC_InfiltrNo1", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Ctime {
            get {
                return ResourceManager.GetString("MsmHParCTable_Ctime", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Dry_Cond {
            get {
                return ResourceManager.GetString("MsmHParCTable_Dry_Cond", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_I_loss {
            get {
                return ResourceManager.GetString("MsmHParCTable_I_loss", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Infiltr {
            get {
                return ResourceManager.GetString("MsmHParCTable_Infiltr", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Lag_time {
            get {
                return ResourceManager.GetString("MsmHParCTable_Lag_time", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Max_Cap {
            get {
                return ResourceManager.GetString("MsmHParCTable_Max_Cap", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Min_Cap {
            get {
                return ResourceManager.GetString("MsmHParCTable_Min_Cap", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_R_factor {
            get {
                return ResourceManager.GetString("MsmHParCTable_R_factor", resourceCulture);
            }
        }
        
        internal static string MsmHParCTable_Wet_Cond {
            get {
                return ResourceManager.GetString("MsmHParCTable_Wet_Cond", resourceCulture);
            }
        }
        
        internal static string MsmHParCTableDescription {
            get {
                return ResourceManager.GetString("MsmHParCTableDescription", resourceCulture);
            }
        }
        
        internal static string msmHParRDII_SnowmeltNo0 {
            get {
                return ResourceManager.GetString("msmHParRDII_SnowmeltNo0", resourceCulture);
            }
        }
        
        internal static string msmHParRDII_SnowmeltNo1 {
            get {
                return ResourceManager.GetString("msmHParRDII_SnowmeltNo1", resourceCulture);
            }
        }
    }
}
