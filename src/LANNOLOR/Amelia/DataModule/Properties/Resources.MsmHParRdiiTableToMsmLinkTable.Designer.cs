namespace LANNOLOR.Amelia.DataModule.Properties {
    using System;
    
    
    internal partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to Groundwater parameters.
        /// </summary>
        internal static string MsmHParRdiiTable_Groudwater_parameters {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Groudwater_parameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Groundwater coefficient (Carea).
        /// </summary>
        internal static string MsmHParRdiiTable_Groundwater_coefficient_Carea_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Groundwater_coefficient_Carea_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Groundwater depth (Gwl).
        /// </summary>
        internal static string MsmHParRdiiTable_Groundwater_depth_Gwl_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Groundwater_depth_Gwl_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GW depth for unit capilary flux (GWLfl1).
        /// </summary>
        internal static string MsmHParRdiiTable_GW_Depth_for_Unit_Capilary_Flux_GWLfl1_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_GW_Depth_for_Unit_Capilary_Flux_GWLfl1_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interflow (If).
        /// </summary>
        internal static string MsmHParRdiiTable_Interflow_If_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Interflow_If_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Main parameters.
        /// </summary>
        internal static string MsmHParRdiiTable_Main_parameters {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Main_parameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max. GW depth causing baseflow (GWLbf0).
        /// </summary>
        internal static string MsmHParRdiiTable_Max__GW_depth_causing_baseflow_GWLbf0_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Max__GW_depth_causing_baseflow_GWLbf0_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min. GW depth (GWLmin).
        /// </summary>
        internal static string MsmHParRdiiTable_Min__GW_depth_GwLmin_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Min__GW_depth_GwLmin_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overland coefficients (CQof).
        /// </summary>
        internal static string MsmHParRdiiTable_Overland_coefficients_CQof_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Overland_coefficients_CQof_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overland flow (Of).
        /// </summary>
        internal static string MsmHParRdiiTable_Overland_flow_Of_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Overland_flow_Of_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overland (Tof).
        /// </summary>
        internal static string MsmHParRdiiTable_Overland_Tof_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Overland_Tof_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Root zone moisture (InitL).
        /// </summary>
        internal static string MsmHParRdiiTable_Root_zone_moisture_InitL_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Root_zone_moisture_InitL_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Root zone storage (Lmax).
        /// </summary>
        internal static string MsmHParRdiiTable_Root_zone_storage_Lmax_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Root_zone_storage_Lmax_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Snowmelt.
        /// </summary>
        internal static string MsmHParRdiiTable_Snowmelt {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Snowmelt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Snowmelt (C).
        /// </summary>
        internal static string MsmHParRdiiTable_Snowmelt_C {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Snowmelt_C", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Special yield (Gwsy).
        /// </summary>
        internal static string MsmHParRdiiTable_Special_yield_GwSy_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Special_yield_GwSy_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface storage (U).
        /// </summary>
        internal static string MsmHParRdiiTable_Surface_storage_U_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Surface_storage_U_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface storage (Umax).
        /// </summary>
        internal static string MsmHParRdiiTable_Surface_storage_Umax_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Surface_storage_Umax_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TC baseflow (BF).
        /// </summary>
        internal static string MsmHParRdiiTable_TC_baseflow_BF_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_TC_baseflow_BF_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TC baseflow (Tg).
        /// </summary>
        internal static string MsmHParRdiiTable_TC_baseflow_Tg_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_TC_baseflow_Tg_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TC interflow (CKif).
        /// </summary>
        internal static string MsmHParRdiiTable_TC_interflow_CKif_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_TC_interflow_CKif_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TC interflow (Tif).
        /// </summary>
        internal static string MsmHParRdiiTable_TC_interflow_Tif_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_TC_interflow_Tif_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TC overland flow (CK).
        /// </summary>
        internal static string MsmHParRdiiTable_TC_overland_flow_CK_ {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_TC_overland_flow_CK_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Threshold parameters.
        /// </summary>
        internal static string MsmHParRdiiTable_Threshold_parameters {
            get {
                return ResourceManager.GetString("MsmHParRdiiTable_Threshold_parameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The table contains Runoff definitions for H-parameters based catchment.
        ///The Runoff definitions describes how effective rainfall will be converted to runoff.
        ///The table is not stored in the project, but all input values are stored in the project, and the settings can be imported from the database using the General tab..
        /// </summary>
        internal static string MsmHParRdiTableDescription {
            get {
                return ResourceManager.GetString("MsmHParRdiTableDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid points - discharges.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Grid_points__discharges {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Grid_points__discharges", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid points - water levels.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Grid_points__water_levels {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Grid_points__water_levels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Input data.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Input_data {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Input_data", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Link input.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Link_input {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Link_input", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Link selection.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Link_selection {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Link_selection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Link selection name.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Link_selection_name {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Link_selection_name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Links.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Links {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Links", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Links - velocity.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Links__velocity {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Links__velocity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Node selection.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Node_selection {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Node_selection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Node selection name.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Node_selection_name {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Node_selection_name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nodes.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Nodes {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Nodes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tables.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Tables {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Tables", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use selection.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Use_Selection {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Use_Selection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Weirs/orifices.
        /// </summary>
        internal static string MsmHtmlSummaryTable_Weirs_orifices {
            get {
                return ResourceManager.GetString("MsmHtmlSummaryTable_Weirs_orifices", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load is concentration.
        /// </summary>
        internal static string msmLAAggrLoad_LoadItemTypeNo1 {
            get {
                return ResourceManager.GetString("msmLAAggrLoad_LoadItemTypeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load is mass.
        /// </summary>
        internal static string msmLAAggrLoad_LoadItemTypeNo2 {
            get {
                return ResourceManager.GetString("msmLAAggrLoad_LoadItemTypeNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load is specific weight.
        /// </summary>
        internal static string msmLAAggrLoad_LoadItemTypeNo3 {
            get {
                return ResourceManager.GetString("msmLAAggrLoad_LoadItemTypeNo3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load is load.
        /// </summary>
        internal static string msmLAAggrLoad_LoadItemTypeNo4 {
            get {
                return ResourceManager.GetString("msmLAAggrLoad_LoadItemTypeNo4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to At node.
        /// </summary>
        internal static string msmLAAggrLoad_TargetTypeNo1 {
            get {
                return ResourceManager.GetString("msmLAAggrLoad_TargetTypeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Within radius.
        /// </summary>
        internal static string msmLAAggrLoad_TargetTypeNo2 {
            get {
                return ResourceManager.GetString("msmLAAggrLoad_TargetTypeNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clogging factor.
        /// </summary>
        internal static string MsmLIDControl_Clogging_factor {
            get {
                return ResourceManager.GetString("MsmLIDControl_Clogging_factor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conductivity.
        /// </summary>
        internal static string MsmLIDControl_Conductivity {
            get {
                return ResourceManager.GetString("MsmLIDControl_Conductivity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conductivity slope.
        /// </summary>
        internal static string MsmLIDControl_Conductivity_slope {
            get {
                return ResourceManager.GetString("MsmLIDControl_Conductivity_slope", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delay.
        /// </summary>
        internal static string MsmLIDControl_Delay {
            get {
                return ResourceManager.GetString("MsmLIDControl_Delay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drain.
        /// </summary>
        internal static string MsmLIDControl_Drain {
            get {
                return ResourceManager.GetString("MsmLIDControl_Drain", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drain capacity.
        /// </summary>
        internal static string MsmLIDControl_Drain_capacity {
            get {
                return ResourceManager.GetString("MsmLIDControl_Drain_capacity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drainage mat.
        /// </summary>
        internal static string MsmLIDControl_Drainage_mat {
            get {
                return ResourceManager.GetString("MsmLIDControl_Drainage_mat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drain capacity type 1.
        /// </summary>
        internal static string msmLIDcontrol_DrainCapacityTypeNo1 {
            get {
                return ResourceManager.GetString("msmLIDcontrol_DrainCapacityTypeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drain capacity type 2.
        /// </summary>
        internal static string msmLIDcontrol_DrainCapacityTypeNo2 {
            get {
                return ResourceManager.GetString("msmLIDcontrol_DrainCapacityTypeNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Field capacity.
        /// </summary>
        internal static string MsmLIDControl_Field_capacity {
            get {
                return ResourceManager.GetString("MsmLIDControl_Field_capacity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow.
        /// </summary>
        internal static string MsmLIDControl_Flow {
            get {
                return ResourceManager.GetString("MsmLIDControl_Flow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow calculation.
        /// </summary>
        internal static string MsmLIDControl_Flow_calculation {
            get {
                return ResourceManager.GetString("MsmLIDControl_Flow_calculation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Impervious surface.
        /// </summary>
        internal static string MsmLIDControl_Impervious_surface {
            get {
                return ResourceManager.GetString("MsmLIDControl_Impervious_surface", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Infiltration capacity.
        /// </summary>
        internal static string MsmLIDControl_Infiltration_capacity {
            get {
                return ResourceManager.GetString("MsmLIDControl_Infiltration_capacity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Leak capacity.
        /// </summary>
        internal static string MsmLIDControl_Leak_capacity {
            get {
                return ResourceManager.GetString("MsmLIDControl_Leak_capacity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Offset height.
        /// </summary>
        internal static string MsmLIDControl_Offset_height {
            get {
                return ResourceManager.GetString("MsmLIDControl_Offset_height", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pavement.
        /// </summary>
        internal static string MsmLIDControl_Pavement {
            get {
                return ResourceManager.GetString("MsmLIDControl_Pavement", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Per area.
        /// </summary>
        internal static string MsmLIDControl_Per_area {
            get {
                return ResourceManager.GetString("MsmLIDControl_Per_area", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permeabiltiy.
        /// </summary>
        internal static string MsmLIDControl_Permeabiltiy {
            get {
                return ResourceManager.GetString("MsmLIDControl_Permeabiltiy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Porosity.
        /// </summary>
        internal static string MsmLIDControl_Porosity {
            get {
                return ResourceManager.GetString("MsmLIDControl_Porosity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow calculation type 1.
        /// </summary>
        internal static string msmLIDcontrol_SFlowCalculationNo1 {
            get {
                return ResourceManager.GetString("msmLIDcontrol_SFlowCalculationNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow calculation type 2.
        /// </summary>
        internal static string msmLIDcontrol_SFlowCalculationNo2 {
            get {
                return ResourceManager.GetString("msmLIDcontrol_SFlowCalculationNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Soil.
        /// </summary>
        internal static string MsmLIDControl_Soil {
            get {
                return ResourceManager.GetString("MsmLIDControl_Soil", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storage.
        /// </summary>
        internal static string MsmLIDControl_Storage {
            get {
                return ResourceManager.GetString("MsmLIDControl_Storage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storage depth.
        /// </summary>
        internal static string MsmLIDControl_Storage_depth {
            get {
                return ResourceManager.GetString("MsmLIDControl_Storage_depth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Suction header.
        /// </summary>
        internal static string MsmLIDControl_Suction_header {
            get {
                return ResourceManager.GetString("MsmLIDControl_Suction_header", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface.
        /// </summary>
        internal static string MsmLIDControl_Surface {
            get {
                return ResourceManager.GetString("MsmLIDControl_Surface", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface roughness.
        /// </summary>
        internal static string MsmLIDControl_Surface_Roughness {
            get {
                return ResourceManager.GetString("MsmLIDControl_Surface_Roughness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface slope.
        /// </summary>
        internal static string MsmLIDControl_Surface_Slope {
            get {
                return ResourceManager.GetString("MsmLIDControl_Surface_Slope", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Swale side slope.
        /// </summary>
        internal static string MsmLIDControl_Swale_side_slope {
            get {
                return ResourceManager.GetString("MsmLIDControl_Swale_side_slope", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        internal static string MsmLIDControl_Thickness {
            get {
                return ResourceManager.GetString("MsmLIDControl_Thickness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vegetative cover.
        /// </summary>
        internal static string MsmLIDControl_Vegetative_cover {
            get {
                return ResourceManager.GetString("MsmLIDControl_Vegetative_cover", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Void fraction.
        /// </summary>
        internal static string MsmLIDControl_Void_fraction {
            get {
                return ResourceManager.GetString("MsmLIDControl_Void_fraction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Void ration.
        /// </summary>
        internal static string MsmLIDControl_Void_ration {
            get {
                return ResourceManager.GetString("MsmLIDControl_Void_ration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wilting point.
        /// </summary>
        internal static string MsmLIDControl_Wilting_point {
            get {
                return ResourceManager.GetString("MsmLIDControl_Wilting_point", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collecting area [m²].
        /// </summary>
        internal static string MsmLIDUsage_Collecting_area {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Collecting_area", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collecting area percent [%].
        /// </summary>
        internal static string MsmLIDUsage_Collecting_area_percent {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Collecting_area_percent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collecting type.
        /// </summary>
        internal static string MsmLIDUsage_Collecting_type {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Collecting_type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment parameters.
        /// </summary>
        internal static string MsmLIDUsage_Deployment_parameters {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Deployment_parameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ID and connectivity.
        /// </summary>
        internal static string MsmLIDUsage_ID_and_connectivity {
            get {
                return ResourceManager.GetString("MsmLIDUsage_ID_and_connectivity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Is the LID included? [#].
        /// </summary>
        internal static string MsmLIDUsage_Include {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Include", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Excluded.
        /// </summary>
        internal static string msmLIDUsage_IncludeNo0 {
            get {
                return ResourceManager.GetString("msmLIDUsage_IncludeNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Included.
        /// </summary>
        internal static string msmLIDUsage_IncludeNo1 {
            get {
                return ResourceManager.GetString("msmLIDUsage_IncludeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initial soil saturation [-].
        /// </summary>
        internal static string MsmLIDUsage_Initial_soil_saturation {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Initial_soil_saturation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initial storage saturation [-].
        /// </summary>
        internal static string MsmLIDUsage_Initial_storage_saturation {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Initial_storage_saturation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initial surface saturation [-].
        /// </summary>
        internal static string MsmLIDUsage_Initial_surface_saturation {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Initial_surface_saturation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LID control ID.
        /// </summary>
        internal static string MsmLIDUsage_LID_control_ID {
            get {
                return ResourceManager.GetString("MsmLIDUsage_LID_control_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replicate number [#].
        /// </summary>
        internal static string MsmLIDUsage_Replicate_number {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Replicate_number", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unit area [m²].
        /// </summary>
        internal static string MsmLIDUsage_Unit_area {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Unit_area", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unit numbers [%].
        /// </summary>
        internal static string MsmLIDUsage_Unit_area_percent {
            get {
                return ResourceManager.GetString("MsmLIDUsage_Unit_area_percent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type 1.
        /// </summary>
        internal static string msmLIDusageCatchmentFlowTypeNo1 {
            get {
                return ResourceManager.GetString("msmLIDusageCatchmentFlowTypeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type 2.
        /// </summary>
        internal static string msmLIDusageCatchmentFlowTypeNo2 {
            get {
                return ResourceManager.GetString("msmLIDusageCatchmentFlowTypeNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type 1.
        /// </summary>
        internal static string msmLIDusageCollectingNo1 {
            get {
                return ResourceManager.GetString("msmLIDusageCollectingNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type 2.
        /// </summary>
        internal static string msmLIDusageCollectingNo2 {
            get {
                return ResourceManager.GetString("msmLIDusageCollectingNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close link for computations.
        /// </summary>
        internal static string msmLink_CloseLinkNo0 {
            get {
                return ResourceManager.GetString("msmLink_CloseLinkNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open link.
        /// </summary>
        internal static string msmLink_CloseLinkNo1 {
            get {
                return ResourceManager.GetString("msmLink_CloseLinkNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow direction bidirectional.
        /// </summary>
        internal static string msmLink_FlowRegNo0 {
            get {
                return ResourceManager.GetString("msmLink_FlowRegNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow direction in positive grid direction only (non-negative flow).
        /// </summary>
        internal static string msmLink_FlowRegNo1 {
            get {
                return ResourceManager.GetString("msmLink_FlowRegNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No friction.
        /// </summary>
        internal static string msmLink_FricNo1 {
            get {
                return ResourceManager.GetString("msmLink_FricNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Up to pressure.
        /// </summary>
        internal static string msmLink_FricNo2 {
            get {
                return ResourceManager.GetString("msmLink_FricNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Up to pressure, no bottom contact.
        /// </summary>
        internal static string msmLink_FricNo3 {
            get {
                return ResourceManager.GetString("msmLink_FricNo3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Body with tapered top.
        /// </summary>
        internal static string msmLink_FricTypeNo1 {
            get {
                return ResourceManager.GetString("msmLink_FricTypeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Body with constant width.
        /// </summary>
        internal static string msmLink_FricTypeNo2 {
            get {
                return ResourceManager.GetString("msmLink_FricTypeNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Body with constant width and a top slot of constant width or zero width.
        /// </summary>
        internal static string msmLink_FricTypeNo3 {
            get {
                return ResourceManager.GetString("msmLink_FricTypeNo3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Body with constant width and a top slot of variable width.
        /// </summary>
        internal static string msmLink_FricTypeNo4 {
            get {
                return ResourceManager.GetString("msmLink_FricTypeNo4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No non-return valves.
        /// </summary>
        internal static string msmLink_NonReturnNo0 {
            get {
                return ResourceManager.GetString("msmLink_NonReturnNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Non-return valves referring to the nodes with the lowest ID.
        /// </summary>
        internal static string msmLink_NonReturnNo1 {
            get {
                return ResourceManager.GetString("msmLink_NonReturnNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Free Flow/Weir flow.
        /// </summary>
        internal static string msmLink_PMapprNo0 {
            get {
                return ResourceManager.GetString("msmLink_PMapprNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orifice flow.
        /// </summary>
        internal static string msmLink_PMapprNo1 {
            get {
                return ResourceManager.GetString("msmLink_PMapprNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Friction.
        /// </summary>
        internal static string msmLink_TypeNo1 {
            get {
                return ResourceManager.GetString("msmLink_TypeNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Regulation.
        /// </summary>
        internal static string msmLink_TypeNo2 {
            get {
                return ResourceManager.GetString("msmLink_TypeNo2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pump with continuous regulation.
        /// </summary>
        internal static string msmLink_TypeNo3 {
            get {
                return ResourceManager.GetString("msmLink_TypeNo3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pump with step regulation on water level.
        /// </summary>
        internal static string msmLink_TypeNo4 {
            get {
                return ResourceManager.GetString("msmLink_TypeNo4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pump with step regulation on volume in end-paths.
        /// </summary>
        internal static string msmLink_TypeNo5 {
            get {
                return ResourceManager.GetString("msmLink_TypeNo5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Executive control.
        /// </summary>
        internal static string msmLink_TypeNo6 {
            get {
                return ResourceManager.GetString("msmLink_TypeNo6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No grid point.
        /// </summary>
        internal static string msmLinkAdv_GridNo0 {
            get {
                return ResourceManager.GetString("msmLinkAdv_GridNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid point at ground surface level.
        /// </summary>
        internal static string msmLinkAdv_GridNo1 {
            get {
                return ResourceManager.GetString("msmLinkAdv_GridNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No slot geometry.
        /// </summary>
        internal static string msmLinkAdv_SlotNo0 {
            get {
                return ResourceManager.GetString("msmLinkAdv_SlotNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Narrow slot geometry.
        /// </summary>
        internal static string msmLinkAdv_SlotNo1 {
            get {
                return ResourceManager.GetString("msmLinkAdv_SlotNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No variable Manning's M.
        /// </summary>
        internal static string msmLinkAdv_VarManNo0 {
            get {
                return ResourceManager.GetString("msmLinkAdv_VarManNo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Variable Manning's M along link.
        /// </summary>
        internal static string msmLinkAdv_VarManNo1 {
            get {
                return ResourceManager.GetString("msmLinkAdv_VarManNo1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close link.
        /// </summary>
        internal static string MsmLinkTable_Close_link {
            get {
                return ResourceManager.GetString("MsmLinkTable_Close_link", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control node A.
        /// </summary>
        internal static string MsmLinkTable_Control_Node_A_ID {
            get {
                return ResourceManager.GetString("MsmLinkTable_Control_Node_A_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control node B.
        /// </summary>
        internal static string MsmLinkTable_Control_Node_B_ID {
            get {
                return ResourceManager.GetString("MsmLinkTable_Control_Node_B_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cross-section.
        /// </summary>
        internal static string MsmLinkTable_Cross_section {
            get {
                return ResourceManager.GetString("MsmLinkTable_Cross_section", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cross-section ID should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Crs_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Crs_ID_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data source.
        /// </summary>
        internal static string MsmLinkTable_Data_source {
            get {
                return ResourceManager.GetString("MsmLinkTable_Data_source", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Diameter.
        /// </summary>
        internal static string MsmLinkTable_Diameter {
            get {
                return ResourceManager.GetString("MsmLinkTable_Diameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Diameter should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Diameter_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Diameter_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downstream level.
        /// </summary>
        internal static string MsmLinkTable_Downstream_level {
            get {
                return ResourceManager.GetString("MsmLinkTable_Downstream_level", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Friction formulation.
        /// </summary>
        internal static string MsmLinkTable_Friction_formulation {
            get {
                return ResourceManager.GetString("MsmLinkTable_Friction_formulation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Friction loss (Free Flow/Weir flow).
        /// </summary>
        internal static string MsmLinkTable_Friction_loss {
            get {
                return ResourceManager.GetString("MsmLinkTable_Friction_loss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Friction type.
        /// </summary>
        internal static string MsmLinkTable_Friction_type {
            get {
                return ResourceManager.GetString("MsmLinkTable_Friction_type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Function ID.
        /// </summary>
        internal static string MsmLinkTable_Function_ID {
            get {
                return ResourceManager.GetString("MsmLinkTable_Function_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Function ID should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Function_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Function_ID_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Geometric length.
        /// </summary>
        internal static string MsmLinkTable_Geometric_length {
            get {
                return ResourceManager.GetString("MsmLinkTable_Geometric_length", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid.
        /// </summary>
        internal static string MsmLinkTable_Grid {
            get {
                return ResourceManager.GetString("MsmLinkTable_Grid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid point.
        /// </summary>
        internal static string MsmLinkTable_Grid_point {
            get {
                return ResourceManager.GetString("MsmLinkTable_Grid_point", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid is not valid.
        /// </summary>
        internal static string MsmLinkTable_Grid_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Grid_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid point [#].
        /// </summary>
        internal static string MsmLinkTable_GridNo {
            get {
                return ResourceManager.GetString("MsmLinkTable_GridNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hagen-Williams Coef. [-].
        /// </summary>
        internal static string MsmLinkTable_H_W_Coef {
            get {
                return ResourceManager.GetString("MsmLinkTable_H_W_Coef", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hagen-Williams Coef should not be empty.
        /// </summary>
        internal static string MsmLinkTable_HWCoef_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_HWCoef_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Link height should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Link_height_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Link_height_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bottom width/Diameter should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Link_width_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Link_width_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning bottom should not be empty.
        /// </summary>
        internal static string MsmLinkTable_ManBott_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_ManBott_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning exponent should not be empty.
        /// </summary>
        internal static string MsmLinkTable_ManExp_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_ManExp_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning bottom.
        /// </summary>
        internal static string MsmLinkTable_Manning_Bottom {
            get {
                return ResourceManager.GetString("MsmLinkTable_Manning_Bottom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning exponent.
        /// </summary>
        internal static string MsmLinkTable_Manning_Exponent {
            get {
                return ResourceManager.GetString("MsmLinkTable_Manning_Exponent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Manning_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Manning_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning top.
        /// </summary>
        internal static string MsmLinkTable_Manning_Top {
            get {
                return ResourceManager.GetString("MsmLinkTable_Manning_Top", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manning top should not be empty.
        /// </summary>
        internal static string MsmLinkTable_ManTop_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_ManTop_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Material ID.
        /// </summary>
        internal static string MsmLinkTable_Material_ID {
            get {
                return ResourceManager.GetString("MsmLinkTable_Material_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Material ID should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Material_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Material_ID_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max Dx.
        /// </summary>
        internal static string MsmLinkTable_Max_Dx {
            get {
                return ResourceManager.GetString("MsmLinkTable_Max_Dx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max dx should not be empty.
        /// </summary>
        internal static string MsmLinkTable_MaxDx_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_MaxDx_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Non return valve.
        /// </summary>
        internal static string MsmLinkTable_NonReturnNo {
            get {
                return ResourceManager.GetString("MsmLinkTable_NonReturnNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Discharge approximation.
        /// </summary>
        internal static string MsmLinkTable_PMAppr_No {
            get {
                return ResourceManager.GetString("MsmLinkTable_PMAppr_No", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pressurized.
        /// </summary>
        internal static string MsmLinkTable_Pressurized {
            get {
                return ResourceManager.GetString("MsmLinkTable_Pressurized", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Regulation type.
        /// </summary>
        internal static string MsmLinkTable_Regulation_Type {
            get {
                return ResourceManager.GetString("MsmLinkTable_Regulation_Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rough should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Rough_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Rough_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Slot.
        /// </summary>
        internal static string MsmLinkTable_Slot {
            get {
                return ResourceManager.GetString("MsmLinkTable_Slot", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Slot geometry.
        /// </summary>
        internal static string MsmLinkTable_Slot_No {
            get {
                return ResourceManager.GetString("MsmLinkTable_Slot_No", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Slot width should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Slot_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Slot_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The input downstream level is invalid.
        /// </summary>
        internal static string MsmLinkTable_The_input_downstream_level_is_invalid {
            get {
                return ResourceManager.GetString("MsmLinkTable_The_input_downstream_level_is_invalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The input upstream level is invalid.
        /// </summary>
        internal static string MsmLinkTable_The_input_upstream_level_is_invalid {
            get {
                return ResourceManager.GetString("MsmLinkTable_The_input_upstream_level_is_invalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Topography.
        /// </summary>
        internal static string MsmLinkTable_Topography {
            get {
                return ResourceManager.GetString("MsmLinkTable_Topography", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Topography ID should not be empty.
        /// </summary>
        internal static string MsmLinkTable_Topography_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmLinkTable_Topography_ID_should_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upstream level.
        /// </summary>
        internal static string MsmLinkTable_Upstream_level {
            get {
                return ResourceManager.GetString("MsmLinkTable_Upstream_level", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use flow regulation.
        /// </summary>
        internal static string MsmLinkTable_Use_flow_regulation {
            get {
                return ResourceManager.GetString("MsmLinkTable_Use_flow_regulation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Variable Manning&apos;s coef. [#].
        /// </summary>
        internal static string MsmLinkTable_VarManNo {
            get {
                return ResourceManager.GetString("MsmLinkTable_VarManNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The table contains link, which indicates the connectivity in the mike urban network model..
        /// </summary>
        internal static string MsmLinkTableDescription {
            get {
                return ResourceManager.GetString("MsmLinkTableDescription", resourceCulture);
            }
        }
    }
}
