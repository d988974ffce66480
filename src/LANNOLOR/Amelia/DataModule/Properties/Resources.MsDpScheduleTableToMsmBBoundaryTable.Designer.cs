namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string MsDpScheduleTable_Tuesday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Tuesday", resourceCulture);
            }
        }
        
        internal static string MsDpScheduleTable_Wednesday {
            get {
                return ResourceManager.GetString("MsDpScheduleTable_Wednesday", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo1 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo1", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo2 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo2", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo3 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo3", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo4 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo4", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo5 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo5", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo6 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo6", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_DPWeekDayNo7 {
            get {
                return ResourceManager.GetString("msDPSpecDay_DPWeekDayNo7", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_TypeNo1 {
            get {
                return ResourceManager.GetString("msDPSpecDay_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msDPSpecDay_TypeNo2 {
            get {
                return ResourceManager.GetString("msDPSpecDay_TypeNo2", resourceCulture);
            }
        }
        
        internal static string MsDpSpecDayTable_Date {
            get {
                return ResourceManager.GetString("MsDpSpecDayTable_Date", resourceCulture);
            }
        }
        
        internal static string MsDpSpecDayTable_Unique_date {
            get {
                return ResourceManager.GetString("MsDpSpecDayTable_Unique_date", resourceCulture);
            }
        }
        
        internal static string MsDpSpecDayTable_Use_as {
            get {
                return ResourceManager.GetString("MsDpSpecDayTable_Use_as", resourceCulture);
            }
        }
        
        internal static string msLALoadAlloc_MethodNo1 {
            get {
                return ResourceManager.GetString("msLALoadAlloc_MethodNo1", resourceCulture);
            }
        }
        
        internal static string msLPump_InitialStatusNo0 {
            get {
                return ResourceManager.GetString("msLPump_InitialStatusNo0", resourceCulture);
            }
        }
        
        internal static string msLPump_InitialStatusNo1 {
            get {
                return ResourceManager.GetString("msLPump_InitialStatusNo1", resourceCulture);
            }
        }
        
        internal static string msm_YN0 {
            get {
                return ResourceManager.GetString("msm_YN0", resourceCulture);
            }
        }
        
        internal static string msm_YN1 {
            get {
                return ResourceManager.GetString("msm_YN1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_BRSpatiallyTypeNo1 {
            get {
                return ResourceManager.GetString("msm2DOverland_BRSpatiallyTypeNo1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_BRSpatiallyTypeNo2 {
            get {
                return ResourceManager.GetString("msm2DOverland_BRSpatiallyTypeNo2", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_DefaultCouplingArea0 {
            get {
                return ResourceManager.GetString("msm2DOverland_DefaultCouplingArea0", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_DefaultCouplingArea1 {
            get {
                return ResourceManager.GetString("msm2DOverland_DefaultCouplingArea1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_EddyFormulation0 {
            get {
                return ResourceManager.GetString("msm2DOverland_EddyFormulation0", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_EddyFormulation1 {
            get {
                return ResourceManager.GetString("msm2DOverland_EddyFormulation1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_EddyViscosity0 {
            get {
                return ResourceManager.GetString("msm2DOverland_EddyViscosity0", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_EddyViscosity1 {
            get {
                return ResourceManager.GetString("msm2DOverland_EddyViscosity1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_EddyViscosity2 {
            get {
                return ResourceManager.GetString("msm2DOverland_EddyViscosity2", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_manningUnit0 {
            get {
                return ResourceManager.GetString("msm2DOverland_manningUnit0", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_manningUnit1 {
            get {
                return ResourceManager.GetString("msm2DOverland_manningUnit1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_Model2DSelection0 {
            get {
                return ResourceManager.GetString("msm2DOverland_Model2DSelection0", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_Model2DSelection1 {
            get {
                return ResourceManager.GetString("msm2DOverland_Model2DSelection1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_Model2DSelection2 {
            get {
                return ResourceManager.GetString("msm2DOverland_Model2DSelection2", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_WLConstantSpatiallyNo1 {
            get {
                return ResourceManager.GetString("msm2DOverland_WLConstantSpatiallyNo1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_WLConstantSpatiallyNo2 {
            get {
                return ResourceManager.GetString("msm2DOverland_WLConstantSpatiallyNo2", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_WLSpatiallyTypeNo1 {
            get {
                return ResourceManager.GetString("msm2DOverland_WLSpatiallyTypeNo1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_WLSpatiallyTypeNo2 {
            get {
                return ResourceManager.GetString("msm2DOverland_WLSpatiallyTypeNo2", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit0 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit0", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit1 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit1", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit10 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit10", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit2 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit2", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit3 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit3", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit4 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit4", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit5 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit5", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit6 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit6", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit7 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit7", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit8 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit8", resourceCulture);
            }
        }
        
        internal static string msm2DOverland_zUnit9 {
            get {
                return ResourceManager.GetString("msm2DOverland_zUnit9", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_All_2D_radius {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_All_2D_radius", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Auto_align_cells {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Auto_align_cells", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Bed_resistance {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Bed_resistance", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Bed_resistance_raster_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Bed_resistance_raster_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Boundary_indentation {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Boundary_indentation", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Boundary_width {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Boundary_width", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_BR_apply {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_BR_apply", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_BR_outside {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_BR_outside", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_BR_spatially_type {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_BR_spatially_type", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Cell_ratio {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Cell_ratio", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Constant_manning {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Constant_manning", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Default_coupling_area {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Default_coupling_area", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Dem_raster_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Dem_raster_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Drying_depth {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Drying_depth", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Eddy_formulation {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Eddy_formulation", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Eddy_value {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Eddy_value", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Eddy_viscosity {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Eddy_viscosity", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Flooding_depth {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Flooding_depth", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Ground_item_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Ground_item_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Ground_item_unit {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Ground_item_unit", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_HDEM_specified_value {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_HDEM_specified_value", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Land_value {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Land_value", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_LLX {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_LLX", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_LLY {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_LLY", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Manning_item_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Manning_item_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Manning_unit {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Manning_unit", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Max_search_radius {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Max_search_radius", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Missing_value {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Missing_value", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Model_2D {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Model_2D", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Model_2D_area {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Model_2D_area", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Model_cell_size {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Model_cell_size", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Model_layer_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Model_layer_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Rain_include {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Rain_include", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Select_raster {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Select_raster", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Selection_of_2D_model {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Selection_of_2D_model", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Specified_value {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Specified_value", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_Square_area_cell {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_Square_area_cell", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_TimeSeries_file {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_TimeSeries_file", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_URX {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_URX", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_URY {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_URY", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_apply_no {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_apply_no", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_constant {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_constant", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_constant_spatially {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_constant_spatially", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_item_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_item_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_item_unit {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_item_unit", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_layer_name {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_layer_name", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_outside {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_outside", resourceCulture);
            }
        }
        
        internal static string Msm2DOverlandTable_WL_spatially_type {
            get {
                return ResourceManager.GetString("Msm2DOverlandTable_WL_spatially_type", resourceCulture);
            }
        }
        
        internal static string MsmADComponent_Decay {
            get {
                return ResourceManager.GetString("MsmADComponent_Decay", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo1 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo2 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo3 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo4 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo5 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo5", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo6 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo6", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo7 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo7", resourceCulture);
            }
        }
        
        internal static string msmADComponent_TypeNo8 {
            get {
                return ResourceManager.GetString("msmADComponent_TypeNo8", resourceCulture);
            }
        }
        
        internal static string MsmADComponentIni_ComponentID {
            get {
                return ResourceManager.GetString("MsmADComponentIni_ComponentID", resourceCulture);
            }
        }
        
        internal static string msmADComponentIni_ConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("msmADComponentIni_ConnectionTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmADComponentIni_ConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("msmADComponentIni_ConnectionTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmADComponentIni_ConnectionTypeNo3 {
            get {
                return ResourceManager.GetString("msmADComponentIni_ConnectionTypeNo3", resourceCulture);
            }
        }
        
        internal static string MsmADComponentIni_Initial_Condition {
            get {
                return ResourceManager.GetString("MsmADComponentIni_Initial_Condition", resourceCulture);
            }
        }
        
        internal static string MsmADDispersion_Max_dispersion_coef {
            get {
                return ResourceManager.GetString("MsmADDispersion_Max_dispersion_coef", resourceCulture);
            }
        }
        
        internal static string MsmADDispersion_Min_dispersion_coef {
            get {
                return ResourceManager.GetString("MsmADDispersion_Min_dispersion_coef", resourceCulture);
            }
        }
        
        internal static string msmADDispersionLocal_ConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("msmADDispersionLocal_ConnectionTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmADDispersionLocal_ConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("msmADDispersionLocal_ConnectionTypeNo2", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Cement_Mortar {
            get {
                return ResourceManager.GetString("MsMaterialTable_Cement_Mortar", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Ceramics {
            get {
                return ResourceManager.GetString("MsMaterialTable_Ceramics", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Concrete_Normal {
            get {
                return ResourceManager.GetString("MsMaterialTable_Concrete_Normal", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Concrete_Rough {
            get {
                return ResourceManager.GetString("MsMaterialTable_Concrete_Rough", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Concrete_Smooth {
            get {
                return ResourceManager.GetString("MsMaterialTable_Concrete_Smooth", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_EQ_rough {
            get {
                return ResourceManager.GetString("MsMaterialTable_EQ_rough", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_HW_coefficient {
            get {
                return ResourceManager.GetString("MsMaterialTable_HW_coefficient", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Iron_cast {
            get {
                return ResourceManager.GetString("MsMaterialTable_Iron_cast", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Iron_wrought {
            get {
                return ResourceManager.GetString("MsMaterialTable_Iron_wrought", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Plastic {
            get {
                return ResourceManager.GetString("MsMaterialTable_Plastic", resourceCulture);
            }
        }
        
        internal static string MsMaterialTable_Stone {
            get {
                return ResourceManager.GetString("MsMaterialTable_Stone", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ApplyBoundaryNo0 {
            get {
                return ResourceManager.GetString("msmBBoundary_ApplyBoundaryNo0", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ApplyBoundaryNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_ApplyBoundaryNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_CatchLoadNo0 {
            get {
                return ResourceManager.GetString("msmBBoundary_CatchLoadNo0", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_CatchLoadNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_CatchLoadNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo11 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo11", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo12 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo12", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo13 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo13", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo22 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo22", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo23 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo23", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo24 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo24", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo25 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo25", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo3 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo33 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo33", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo4 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo4", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo5 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo5", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_ConnectionTypeNo6 {
            get {
                return ResourceManager.GetString("msmBBoundary_ConnectionTypeNo6", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_DistributeNo0 {
            get {
                return ResourceManager.GetString("msmBBoundary_DistributeNo0", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_DistributeNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_DistributeNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_GridTypeNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_GridTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_GridTypeNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_GridTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_GroupNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_GroupNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_GroupNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_GroupNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_GroupNo3 {
            get {
                return ResourceManager.GetString("msmBBoundary_GroupNo3", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_IndividualConnectionNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_IndividualConnectionNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_IndividualConnectionNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_IndividualConnectionNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_LoadTypeNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_LoadTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_LoadTypeNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_LoadTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_LoadTypeNo3 {
            get {
                return ResourceManager.GetString("msmBBoundary_LoadTypeNo3", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_NodeLoadTypeNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_NodeLoadTypeNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_NodeLoadTypeNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_NodeLoadTypeNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_OpenBoundaryNo0 {
            get {
                return ResourceManager.GetString("msmBBoundary_OpenBoundaryNo0", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_OpenBoundaryNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_OpenBoundaryNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo10 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo10", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo11 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo11", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo12 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo12", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo13 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo13", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo14 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo14", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo3 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo4 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo5 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo5", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo6 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo6", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo7 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo7", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo8 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo8", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_TypeNo9 {
            get {
                return ResourceManager.GetString("msmBBoundary_TypeNo9", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_VariationNo1 {
            get {
                return ResourceManager.GetString("msmBBoundary_VariationNo1", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_VariationNo2 {
            get {
                return ResourceManager.GetString("msmBBoundary_VariationNo2", resourceCulture);
            }
        }
        
        internal static string msmBBoundary_VariationNo3 {
            get {
                return ResourceManager.GetString("msmBBoundary_VariationNo3", resourceCulture);
            }
        }
        
        internal static string MsmBBoundaryTable_Apply_Boundary {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Apply_Boundary", resourceCulture);
            }
        }
        
        internal static string MsmBBoundaryTable_Boundary_connection_type_must_be_set {
            get {
                return ResourceManager.GetString("MsmBBoundaryTable_Boundary_connection_type_must_be_set", resourceCulture);
            }
        }
    }
}
