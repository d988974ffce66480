namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {

        #region MsmBBoundary

        internal static string MsmBBoundaryTableDescription {
            get {
                return ResourceManager.GetString("MsmBBoundaryTableDescription", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_ValidityInterval_No {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_ValidityInterval_No", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Distribute {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Distribute", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Spatial_extent {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Spatial_extent", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Group_No {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Group_No", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Data_Type_Name {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Data_Type_Name", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Load_Type {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Load_Type", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Cyclic_Value {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Cyclic_Value", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Daily_profile_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Daily_profile_ID_is_invalid", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Time_series_file_name_is_missing {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Time_series_file_name_is_missing",
                                                 resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Time_series_ID_is_missing {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Time_series_ID_is_missing", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Boundary_type_must_be_set {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Boundary_type_must_be_set", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Constant_value_is_not_defined {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Constant_value_is_not_defined", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Limited_interval {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Limited_interval", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Validity_Start {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Validity_Start", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Validity_End {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Validity_End", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Validity_end_validity_start {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Validity_end_validity_start", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_List_Name {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_List_Name", resourceCulture);
            }
        }

        internal static string MsmBBoundaryTable_Outlet_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Outlet_ID_is_invalid", resourceCulture);
            }
        }

        #endregion

        #region MsmBCCatchment

        internal static string msmBCCatchment_TypeNo1 {
            get {
                return ResourceManager.GetString("msmBCCatchment_TypeNo1", resourceCulture);
            }
        }

        internal static string msmBCCatchment_TypeNo2 {
            get {
                return ResourceManager.GetString("msmBCCatchment_TypeNo2", resourceCulture);
            }
        }

        internal static string msmBCCatchment_TypeNo3 {
            get {
                return ResourceManager.GetString("msmBCCatchment_TypeNo3", resourceCulture);
            }
        }

        internal static string msmBCCatchment_TypeNo4 {
            get {
                return ResourceManager.GetString("msmBCCatchment_TypeNo4", resourceCulture);
            }
        }

        #endregion

        #region MsmBCNode

        internal static string msmBCNode_TypeNo1 {
            get {
                return ResourceManager.GetString("msmBCNode_TypeNo1", resourceCulture);
            }
        }

        internal static string msmBCNode_TypeNo2 {
            get {
                return ResourceManager.GetString("msmBCNode_TypeNo2", resourceCulture);
            }
        }

        internal static string msmBCNode_TypeNo3 {
            get {
                return ResourceManager.GetString("msmBCNode_TypeNo3", resourceCulture);
            }
        }

        internal static string msmBCNode_TypeNo4 {
            get {
                return ResourceManager.GetString("msmBCNode_TypeNo4", resourceCulture);
            }
        }

        #endregion

        #region MsmBItem

        internal static string msmBItem_ValidityIntervalNo0 {
            get {
                return ResourceManager.GetString("msmBItem_ValidityIntervalNo0", resourceCulture);
            }
        }

        internal static string msmBItem_ValidityIntervalNo1 {
            get {
                return ResourceManager.GetString("msmBItem_ValidityIntervalNo1", resourceCulture);
            }
        }

        internal static string msmBItem_WholeFileNo0 {
            get {
                return ResourceManager.GetString("msmBItem_WholeFileNo0", resourceCulture);
            }
        }

        internal static string msmBItem_WholeFileNo1 {
            get {
                return ResourceManager.GetString("msmBItem_WholeFileNo1", resourceCulture);
            }
        }

        internal static string msmBItem_StartUpNo0 {
            get {
                return ResourceManager.GetString("msmBItem_StartUpNo0", resourceCulture);
            }
        }

        internal static string msmBItem_StartUpNo1 {
            get {
                return ResourceManager.GetString("msmBItem_StartUpNo1", resourceCulture);
            }
        }

        internal static string msmBItem_TypeNo1 {
            get {
                return ResourceManager.GetString("msmBItem_TypeNo1", resourceCulture);
            }
        }

        internal static string msmBItem_TypeNo2 {
            get {
                return ResourceManager.GetString("msmBItem_TypeNo2", resourceCulture);
            }
        }

        internal static string msmBItem_TypeNo3 {
            get {
                return ResourceManager.GetString("msmBItem_TypeNo3", resourceCulture);
            }
        }

        internal static string msmBItem_TypeNo4 {
            get {
                return ResourceManager.GetString("msmBItem_TypeNo4", resourceCulture);
            }
        }

        internal static string msmBItem_TypeNo5 {
            get {
                return ResourceManager.GetString("msmBItem_TypeNo5", resourceCulture);
            }
        }

        internal static string msmBItem_LoadTypeNo1 {
            get {
                return ResourceManager.GetString("msmBItem_LoadTypeNo1", resourceCulture);
            }
        }

        internal static string msmBItem_LoadTypeNo2 {
            get {
                return ResourceManager.GetString("msmBItem_LoadTypeNo2", resourceCulture);
            }
        }

        internal static string msmBItem_LoadTypeNo3 {
            get {
                return ResourceManager.GetString("msmBItem_LoadTypeNo3", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo1 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo1", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo2 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo2", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo3 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo3", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo134_12_1 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo134_12_1", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo134_12_3 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo134_12_3", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo251 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo251", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo252 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo252", resourceCulture);
            }
        }

        internal static string msmBItem_VariationNo253 {
            get {
                return ResourceManager.GetString("msmBItem_VariationNo253", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo1 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo1", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo1341 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo1341", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo2 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo2", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo21 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo21", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo22 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo22", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo23 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo23", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo3 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo3", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo4 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo4", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo51 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo51", resourceCulture);
            }
        }

        internal static string msmBItem_LoadMethodNo54 {
            get {
                return ResourceManager.GetString("msmBItem_LoadMethodNo54", resourceCulture);
            }
        }

        internal static string msmBItem_LoadModelNo3 {
            get {
                return ResourceManager.GetString("msmBItem_LoadModelNo3", resourceCulture);
            }
        }

        internal static string msmBItem_LoadModelNo4 {
            get {
                return ResourceManager.GetString("msmBItem_LoadModelNo4", resourceCulture);
            }
        }

        internal static string msmBItem_BridgeTypeNo1234_12_2 {
            get {
                return ResourceManager.GetString("msmBItem_BridgeTypeNo1234_12_2", resourceCulture);
            }
        }

        internal static string msmBItem_BridgeTypeNo1 {
            get {
                return ResourceManager.GetString("msmBItem_BridgeTypeNo1", resourceCulture);
            }
        }

        internal static string msmBItem_BridgeTypeNo2 {
            get {
                return ResourceManager.GetString("msmBItem_BridgeTypeNo2", resourceCulture);
            }
        }

        #endregion

        #region MsmCatchCon

        internal static string MsmCatchConTable_RR_fraction {
            get {
                return ResourceManager.GetString("MsmCatchConTable_RR_fraction", resourceCulture);
            }
        }

        internal static string MsmCatchConTable_PE_fraction {
            get {
                return ResourceManager.GetString("MsmCatchConTable_PE_fraction", resourceCulture);
            }
        }

        internal static string msmCatchCon_ConnectionTypeNo0 {
            get {
                return ResourceManager.GetString("msmCatchCon_ConnectionTypeNo0", resourceCulture);
            }
        }

        internal static string msmCatchCon_ConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("msmCatchCon_ConnectionTypeNo1", resourceCulture);
            }
        }

        internal static string msmCatchCon_ConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("msmCatchCon_ConnectionTypeNo2", resourceCulture);
            }
        }

        internal static string msmCatchCon_ConnectionTypeNo3 {
            get {
                return ResourceManager.GetString("msmCatchCon_ConnectionTypeNo3", resourceCulture);
            }
        }

        #endregion

        #region MsmCatchmentH

        internal static string msmCatchmentHModelNo0 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo0", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo1 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo1", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo2 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo2", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo3 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo3", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo4 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo4", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo5 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo5", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo6 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo6", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo7 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo7", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo8 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo8", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo9 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo9", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo10 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo10", resourceCulture);
            }
        }

        internal static string msmCatchmentHModelNo11 {
            get {
                return ResourceManager.GetString("msmCatchmentHModelNo11", resourceCulture);
            }
        }

        #endregion

        #region MsmCatchmentTable

        internal static string MsmCatchmentTableDescription {
            get {
                return ResourceManager.GetString("MsmCatchmentTableDescription", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Hydrological_Model {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Hydrological_Model", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_RDI {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_RDI", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Rdii_No {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Rdii_No", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Rdii_Area {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Rdii_Area", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Rdi_Parameter_ID {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Rdi_Parameter_ID", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Addition_Flow {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Addition_Flow", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Additinal_Flow {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Additinal_Flow", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Kinematic_wave {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Kinematic_wave", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_Parameter_ID {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_Parameter_ID", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_Use_Local {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_Use_Local", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_Length {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_Length", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_Slope {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_Slope", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_AP_Small {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_AP_Small", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_AP_Medium {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_AP_Medium", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_AP_Large {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_AP_Large", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_MP_Small {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_MP_Small", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_MP_Medium {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_MP_Medium", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_MP_Large {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_MP_Large", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_AI_Flat {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_AI_Flat", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_AI_Steep {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_AI_Steep", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_MI_Flat {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_MI_Flat", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelB_MI_Steep {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelB_MI_Steep", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC_Length {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC_Length", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC_Slope {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC_Slope", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Parameter_ID {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Parameter_ID", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Coeff_No {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Coeff_No", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Use_Local {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Use_Local", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_TA_Coeff {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_TA_Coeff", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Concentration_Time {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Concentration_Time", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Imp_Area {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Imp_Area", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Initial_Loss {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Initial_Loss", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_Reduction_Factor {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_Reduction_Factor", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelA_TA_CurveID {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelA_TA_CurveID", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_Parameter_ID {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_Parameter_ID", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_Use_Local {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_Use_Local", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_Time_Const {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_Time_Const", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_Inital_Loss {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_Inital_Loss", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_Reduction_Factor {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_Reduction_Factor", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_effective_area {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_effective_area", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC1_Lag_Time {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC1_Lag_Time", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_Parameter_ID {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_Parameter_ID", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_Use_Local {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_Use_Local", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_Time_Const {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_Time_Const", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_Inital_Loss {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_Inital_Loss", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_Reduction_Factor {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_Reduction_Factor", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_impervious_area {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_impervious_area", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelC2_Lag_Time {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelC2_Lag_Time", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Method {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Method", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Loss_Model {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Loss_Model", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Curve_Num {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Curve_Num", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Const_Loss {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Const_Loss", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Inital_Loss {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Inital_Loss", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Inital_Abstract_Depth {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Inital_Abstract_Depth", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Runoff_Coeff {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Runoff_Coeff", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_AMC {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_AMC", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Cp {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Cp", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_LagCurve_Num {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_LagCurve_Num", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_LagTime_Method {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_LagTime_Method", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Basin_Factor {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Basin_Factor", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Area_Factor {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Area_Factor", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Slope {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Slope", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_LagTime {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_LagTime", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Hydraulic_Length {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Hydraulic_Length", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Suh_Ct {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Suh_Ct", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Suh_Lc {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Suh_Lc", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Suh_L {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Suh_L", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Suh_Slope {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Suh_Slope", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_ModelUHM_Stream_Slope {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_ModelUHM_Stream_Slope", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Linear_reservoir_C1 {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Linear_reservoir_C1", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Linear_reservoir_C2 {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Linear_reservoir_C2", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_UHM {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_UHM", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Data_source {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Data_source", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Time_Area {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Time_Area", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Persons {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Persons", resourceCulture);
            }
        }

        internal static string MsmCatchmentTable_Geom_Area {
            get {
                return ResourceManager.GetString("MsmCatchmentTable_Geom_Area", resourceCulture);
            }
        }

        #endregion

        #region MsmCurbInlet

        internal static string MsmCurbInlet_Number_of_inlets {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Number_of_inlets", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Blockage {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Blockage", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Freeboard {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Freeboard", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Invalid_Capture_ID {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Invalid_Capture_ID", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Slope {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Slope", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Hydraulic_properties {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Hydraulic_properties", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Calculated_inver_level {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Calculated_inver_level", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Calculated_slope {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Calculated_slope", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_DQ_relation_ID {
            get {
                return ResourceManager.GetString("MsmCurbInlet_DQ_relation_ID", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_BlockageNo {
            get {
                return ResourceManager.GetString("MsmCurbInlet_BlockageNo", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Invalid_DQRelation_ID {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Invalid_DQRelation_ID", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Invalid_QQRelation_ID {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Invalid_QQRelation_ID", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Data_source {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Data_source", resourceCulture);
            }
        }

        internal static string MsmCurbInlet_Should_not_be_null {
            get {
                return ResourceManager.GetString("MsmCurbInlet_Should_not_be_null", resourceCulture);
            }
        }

        #endregion
    }
}
