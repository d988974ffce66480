namespace LANNOLOR.Amelia.DataModule.Properties {
    /// <summary>
    ///   En stærkt typet ressourceklasse til lokalisering af strenge mm.
    /// </summary>
    // Denne klasse blev genereret automatisk af klassen StronglyTypedResourceBuilder
    // via et værktøj som ResGen eller Visual Studio.
    // Hvis du vil tilføje eller fjerne medlemmer, skal du redigere .ResX-filen og derefter køre ResGen
    // med /str-indstillingen, eller genbygge dit VS-projekt.
    internal partial class Resources {
        
        internal static string MwTableGeometry_Elevation_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTableGeometry_Elevation_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTableGeometry_Length_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTableGeometry_Length_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTableGeometry_Thickness_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTableGeometry_Thickness_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTableGeometry_Width_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTableGeometry_Width_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_HGLTypeNo0 {
            get {
                return Resources.ResourceManager.GetString("mwTank_HGLTypeNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_HGLTypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwTank_HGLTypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_MixModelNo0 {
            get {
                return Resources.ResourceManager.GetString("mwTank_MixModelNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_MixModelNo1 {
            get {
                return Resources.ResourceManager.GetString("mwTank_MixModelNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_MixModelNo2 {
            get {
                return Resources.ResourceManager.GetString("mwTank_MixModelNo2", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_MixModelNo3 {
            get {
                return Resources.ResourceManager.GetString("mwTank_MixModelNo3", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_TypeNo0 {
            get {
                return Resources.ResourceManager.GetString("mwTank_TypeNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_TypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwTank_TypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTank_TypeNo2 {
            get {
                return Resources.ResourceManager.GetString("mwTank_TypeNo2", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_BaseElevation {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_BaseElevation", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_ComponenttValue_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_ComponenttValue_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_ComponentValue {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_ComponentValue", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_Geometry_HGLType {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_Geometry_HGLType", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_InitLevel_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_InitLevel_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_MaxLevel_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_MaxLevel_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_MiniLevel_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_MiniLevel_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_MiniMaxLevel_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_MiniMaxLevel_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_MiniVolume_Invalid {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_MiniVolume_Invalid", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_ReservoirProperties {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_ReservoirProperties", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_ReservoirProperties_FixedHGL {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_ReservoirProperties_FixedHGL", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_ReservoirProperties_HGLPattern {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_ReservoirProperties_HGLPattern", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_Diameter {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_Diameter", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_Geometry {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_Geometry", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_GeomteryID {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_GeomteryID", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_InActiveLevel {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_InActiveLevel", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_InitLevel {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_InitLevel", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_MaxLevel {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_MaxLevel", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_TankProperties_MinLevel {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_TankProperties_MinLevel", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_WaterQuality_ReactionRate {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_WaterQuality_ReactionRate", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_WaterQuality_TankMixing {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_WaterQuality_TankMixing", Resources.resourceCulture);
            }
        }
        
        internal static string MwTankTable_Z {
            get {
                return Resources.ResourceManager.GetString("MwTankTable_Z", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_ClockAMPMNo0 {
            get {
                return Resources.ResourceManager.GetString("mwTime_ClockAMPMNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_ClockAMPMNo1 {
            get {
                return Resources.ResourceManager.GetString("mwTime_ClockAMPMNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_StatisticsNo0 {
            get {
                return Resources.ResourceManager.GetString("mwTime_StatisticsNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_StatisticsNo1 {
            get {
                return Resources.ResourceManager.GetString("mwTime_StatisticsNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_StatisticsNo2 {
            get {
                return Resources.ResourceManager.GetString("mwTime_StatisticsNo2", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_StatisticsNo3 {
            get {
                return Resources.ResourceManager.GetString("mwTime_StatisticsNo3", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_UseEqual_TimestepNo0 {
            get {
                return Resources.ResourceManager.GetString("mwTime_UseEqual_TimestepNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTime_UseEqual_TimestepNo1 {
            get {
                return Resources.ResourceManager.GetString("mwTime_UseEqual_TimestepNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTimeAMPM0 {
            get {
                return Resources.ResourceManager.GetString("mwTimeAMPM0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTimeAMPM1 {
            get {
                return Resources.ResourceManager.GetString("mwTimeAMPM1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTimeUnits0 {
            get {
                return Resources.ResourceManager.GetString("mwTimeUnits0", Resources.resourceCulture);
            }
        }
        
        internal static string mwTimeUnits1 {
            get {
                return Resources.ResourceManager.GetString("mwTimeUnits1", Resources.resourceCulture);
            }
        }
        
        internal static string mwTimeUnits2 {
            get {
                return Resources.ResourceManager.GetString("mwTimeUnits2", Resources.resourceCulture);
            }
        }
        
        internal static string mwTimeUnits3 {
            get {
                return Resources.ResourceManager.GetString("mwTimeUnits3", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_StatusNo0 {
            get {
                return Resources.ResourceManager.GetString("mwValve_StatusNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_StatusNo1 {
            get {
                return Resources.ResourceManager.GetString("mwValve_StatusNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_TypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwValve_TypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_TypeNo2 {
            get {
                return Resources.ResourceManager.GetString("mwValve_TypeNo2", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_TypeNo3 {
            get {
                return Resources.ResourceManager.GetString("mwValve_TypeNo3", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_TypeNo4 {
            get {
                return Resources.ResourceManager.GetString("mwValve_TypeNo4", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_TypeNo5 {
            get {
                return Resources.ResourceManager.GetString("mwValve_TypeNo5", Resources.resourceCulture);
            }
        }
        
        internal static string mwValve_TypeNo6 {
            get {
                return Resources.ResourceManager.GetString("mwValve_TypeNo6", Resources.resourceCulture);
            }
        }
        
        internal static string MwValveTable_Curve {
            get {
                return Resources.ResourceManager.GetString("MwValveTable_Curve", Resources.resourceCulture);
            }
        }
        
        internal static string MwValveTable_Diameter {
            get {
                return Resources.ResourceManager.GetString("MwValveTable_Diameter", Resources.resourceCulture);
            }
        }
        
        internal static string MwValveTable_HLCurve {
            get {
                return Resources.ResourceManager.GetString("MwValveTable_HLCurve", Resources.resourceCulture);
            }
        }
        
        internal static string MwValveTable_ValveProperties {
            get {
                return Resources.ResourceManager.GetString("MwValveTable_ValveProperties", Resources.resourceCulture);
            }
        }
        
        internal static string MwValveTable_ValveType {
            get {
                return Resources.ResourceManager.GetString("MwValveTable_ValveType", Resources.resourceCulture);
            }
        }
        
        internal static string mwWaterSrc_NodeTypeNo0 {
            get {
                return Resources.ResourceManager.GetString("mwWaterSrc_NodeTypeNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwWaterSrc_NodeTypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwWaterSrc_NodeTypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwWaterSrc_PriceTypeNo0 {
            get {
                return Resources.ResourceManager.GetString("mwWaterSrc_PriceTypeNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwWaterSrc_PriceTypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwWaterSrc_PriceTypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwWaterSrc_PriceTypeNo2 {
            get {
                return Resources.ResourceManager.GetString("mwWaterSrc_PriceTypeNo2", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHBoundary_NodeTypeNo0 {
            get {
                return Resources.ResourceManager.GetString("mwWHBoundary_NodeTypeNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHBoundary_NodeTypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwWHBoundary_NodeTypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHBoundary_TypeNo0 {
            get {
                return Resources.ResourceManager.GetString("mwWHBoundary_TypeNo0", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHBoundary_TypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwWHBoundary_TypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHOptions_CalTypeNo1 {
            get {
                return Resources.ResourceManager.GetString("mwWHOptions_CalTypeNo1", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHOptions_CalTypeNo2 {
            get {
                return Resources.ResourceManager.GetString("mwWHOptions_CalTypeNo2", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHOptions_CalTypeNo3 {
            get {
                return Resources.ResourceManager.GetString("mwWHOptions_CalTypeNo3", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHOptions_CalTypeNo4 {
            get {
                return Resources.ResourceManager.GetString("mwWHOptions_CalTypeNo4", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHOptions_IniTypeNo2 {
            get {
                return Resources.ResourceManager.GetString("mwWHOptions_IniTypeNo2", Resources.resourceCulture);
            }
        }
        
        internal static string mwWHOptions_IniTypeNo3 {
            get {
                return Resources.ResourceManager.GetString("mwWHOptions_IniTypeNo3", Resources.resourceCulture);
            }
        }
        
        internal static string NAM_HOTSTART_VER {
            get {
                return Resources.ResourceManager.GetString("NAM_HOTSTART_VER", Resources.resourceCulture);
            }
        }
        
        internal static string NATURAL_DEPTH_SLOPE_NEW {
            get {
                return Resources.ResourceManager.GetString("NATURAL_DEPTH_SLOPE_NEW", Resources.resourceCulture);
            }
        }
        
        internal static string Network_type {
            get {
                return Resources.ResourceManager.GetString("Network_type", Resources.resourceCulture);
            }
        }
        
        internal static string NEW_CONTINUITY {
            get {
                return Resources.ResourceManager.GetString("NEW_CONTINUITY", Resources.resourceCulture);
            }
        }
        
        internal static string NEW_HMIN_NODE {
            get {
                return Resources.ResourceManager.GetString("NEW_HMIN_NODE", Resources.resourceCulture);
            }
        }
        
        internal static string NEW_RESERVOIRBASIN {
            get {
                return Resources.ResourceManager.GetString("NEW_RESERVOIRBASIN", Resources.resourceCulture);
            }
        }
        
        internal static string NL_CATCHMENT_GROUPING {
            get {
                return Resources.ResourceManager.GetString("NL_CATCHMENT_GROUPING", Resources.resourceCulture);
            }
        }
        
        internal static string NL_CONCEPT_DRYDEPTH {
            get {
                return Resources.ResourceManager.GetString("NL_CONCEPT_DRYDEPTH", Resources.resourceCulture);
            }
        }
        
        internal static string Node_ID {
            get {
                return Resources.ResourceManager.GetString("Node_ID", Resources.resourceCulture);
            }
        }
        
        internal static string Node_ID_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Node_ID_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string Node_List_File {
            get {
                return Resources.ResourceManager.GetString("Node_List_File", Resources.resourceCulture);
            }
        }
        
        internal static string NODE_SLOT_WIDTH {
            get {
                return Resources.ResourceManager.GetString("NODE_SLOT_WIDTH", Resources.resourceCulture);
            }
        }
        
        internal static string Node_type {
            get {
                return Resources.ResourceManager.GetString("Node_type", Resources.resourceCulture);
            }
        }
        
        internal static string NodeID_is_invalid {
            get {
                return Resources.ResourceManager.GetString("NodeID_is_invalid", Resources.resourceCulture);
            }
        }
        
        internal static string NodeTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("NodeTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string NON_RETURN_VALVE_STARTUP_PERIOD {
            get {
                return Resources.ResourceManager.GetString("NON_RETURN_VALVE_STARTUP_PERIOD", Resources.resourceCulture);
            }
        }
        
        internal static string OnGradeDTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("OnGradeDTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Only_one_alternative_allowed {
            get {
                return Resources.ResourceManager.GetString("Only_one_alternative_allowed", Resources.resourceCulture);
            }
        }
        
        internal static string Orifice_ID_is_invalid {
            get {
                return Resources.ResourceManager.GetString("Orifice_ID_is_invalid", Resources.resourceCulture);
            }
        }
        
        internal static string Orifice_ID_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Orifice_ID_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string OrificeTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("OrificeTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Parameters {
            get {
                return Resources.ResourceManager.GetString("Parameters", Resources.resourceCulture);
            }
        }
        
        internal static string PCSWriteToEXCEL {
            get {
                return Resources.ResourceManager.GetString("PCSWriteToEXCEL", Resources.resourceCulture);
            }
        }
        
        internal static string PERFORMANCE_MONITOR {
            get {
                return Resources.ResourceManager.GetString("PERFORMANCE_MONITOR", Resources.resourceCulture);
            }
        }
        
        internal static string PipeTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("PipeTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string PPC_FINE_AD_TRANSPORT {
            get {
                return Resources.ResourceManager.GetString("PPC_FINE_AD_TRANSPORT", Resources.resourceCulture);
            }
        }
        
        internal static string PRINT_EXTRA_INFO {
            get {
                return Resources.ResourceManager.GetString("PRINT_EXTRA_INFO", Resources.resourceCulture);
            }
        }
        
        internal static string PRINT_RTC_STATEMENTS {
            get {
                return Resources.ResourceManager.GetString("PRINT_RTC_STATEMENTS", Resources.resourceCulture);
            }
        }
        
        internal static string PRINT_WARNINGS {
            get {
                return Resources.ResourceManager.GetString("PRINT_WARNINGS", Resources.resourceCulture);
            }
        }
        
        internal static string PRINT_WEIR_AD {
            get {
                return Resources.ResourceManager.GetString("PRINT_WEIR_AD", Resources.resourceCulture);
            }
        }
        
        internal static string Priority {
            get {
                return Resources.ResourceManager.GetString("Priority", Resources.resourceCulture);
            }
        }
        
        internal static string ProcessedCRSD_ProcessedData {
            get {
                return Resources.ResourceManager.GetString("ProcessedCRSD_ProcessedData", Resources.resourceCulture);
            }
        }
        
        internal static string PRODUCE_MOUSE650OUT {
            get {
                return Resources.ResourceManager.GetString("PRODUCE_MOUSE650OUT", Resources.resourceCulture);
            }
        }
        
        internal static string PUMP_CURVE_RANGE_CHECK {
            get {
                return Resources.ResourceManager.GetString("PUMP_CURVE_RANGE_CHECK", Resources.resourceCulture);
            }
        }
        
        internal static string Pump_ID {
            get {
                return Resources.ResourceManager.GetString("Pump_ID", Resources.resourceCulture);
            }
        }
        
        internal static string Pump_ID_is_invalid {
            get {
                return Resources.ResourceManager.GetString("Pump_ID_is_invalid", Resources.resourceCulture);
            }
        }
        
        internal static string Pump_ID_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Pump_ID_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string PUMPINITSTOPLEVEL {
            get {
                return Resources.ResourceManager.GetString("PUMPINITSTOPLEVEL", Resources.resourceCulture);
            }
        }
        
        internal static string PumpStationsConnTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("PumpStationsConnTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string PumpStationsTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("PumpStationsTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string PumpTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("PumpTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string QacceptLimitRel {
            get {
                return Resources.ResourceManager.GetString("QacceptLimitRel", Resources.resourceCulture);
            }
        }
        
        internal static string QlowLimitM3s {
            get {
                return Resources.ResourceManager.GetString("QlowLimitM3s", Resources.resourceCulture);
            }
        }
        
        internal static string RDIBSNOWRESULTDETAILED {
            get {
                return Resources.ResourceManager.GetString("RDIBSNOWRESULTDETAILED", Resources.resourceCulture);
            }
        }
        
        internal static string Regulation {
            get {
                return Resources.ResourceManager.GetString("Regulation", Resources.resourceCulture);
            }
        }
        
        internal static string RESERVOIRHEIGHT {
            get {
                return Resources.ResourceManager.GetString("RESERVOIRHEIGHT", Resources.resourceCulture);
            }
        }
        
        internal static string RESERVOIRWIDTHFACTOR {
            get {
                return Resources.ResourceManager.GetString("RESERVOIRWIDTHFACTOR", Resources.resourceCulture);
            }
        }
        
        internal static string Result_folder_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Result_folder_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string Result_name_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Result_name_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string RM_CONV_FACTOR {
            get {
                return Resources.ResourceManager.GetString("RM_CONV_FACTOR", Resources.resourceCulture);
            }
        }
        
        internal static string RMSE_Method {
            get {
                return Resources.ResourceManager.GetString("RMSE_Method", Resources.resourceCulture);
            }
        }
        
        internal static string Roughness {
            get {
                return Resources.ResourceManager.GetString("Roughness", Resources.resourceCulture);
            }
        }
        
        internal static string RRProjectTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("RRProjectTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string RSTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("RSTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string RTCPIDTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("RTCPIDTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string RTCRuleTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("RTCRuleTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string RTCSensorTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("RTCSensorTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string RTCTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("RTCTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_A_INITLOSS_RECOVER {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_A_INITLOSS_RECOVER", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_B_DRYDEPTHMM {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_B_DRYDEPTHMM", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_B_EVAPORATION {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_B_EVAPORATION", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_B_ExtraOutput {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_B_ExtraOutput", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_B_LOW_FLOW {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_B_LOW_FLOW", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_B_NEW1 {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_B_NEW1", Resources.resourceCulture);
            }
        }
        
        internal static string RUNOFF_B_Variable_dT {
            get {
                return Resources.ResourceManager.GetString("RUNOFF_B_Variable_dT", Resources.resourceCulture);
            }
        }
        
        internal static string RunoffC2LagTimeConstSwitch {
            get {
                return Resources.ResourceManager.GetString("RunoffC2LagTimeConstSwitch", Resources.resourceCulture);
            }
        }
        
        internal static string Scaling_factor {
            get {
                return Resources.ResourceManager.GetString("Scaling_factor", Resources.resourceCulture);
            }
        }
        
        internal static string Scenario {
            get {
                return Resources.ResourceManager.GetString("Scenario", Resources.resourceCulture);
            }
        }
        
        internal static string Scenario_already_defined {
            get {
                return Resources.ResourceManager.GetString("Scenario_already_defined", Resources.resourceCulture);
            }
        }
        
        internal static string Scenario_can_not_be_removed {
            get {
                return Resources.ResourceManager.GetString("Scenario_can_not_be_removed", Resources.resourceCulture);
            }
        }
        
        internal static string Selection_ID {
            get {
                return Resources.ResourceManager.GetString("Selection_ID", Resources.resourceCulture);
            }
        }
        
        internal static string Setting {
            get {
                return Resources.ResourceManager.GetString("Setting", Resources.resourceCulture);
            }
        }
        
        internal static string Should_Be_Negative {
            get {
                return Resources.ResourceManager.GetString("Should_Be_Negative", Resources.resourceCulture);
            }
        }
        
        internal static string Should_Be_Positive {
            get {
                return Resources.ResourceManager.GetString("Should_Be_Positive", Resources.resourceCulture);
            }
        }
        
        internal static string Should_Not_Be_Empty {
            get {
                return Resources.ResourceManager.GetString("Should_Not_Be_Empty", Resources.resourceCulture);
            }
        }
        
        internal static string Should_Not_Be_Negative {
            get {
                return Resources.ResourceManager.GetString("Should_Not_Be_Negative", Resources.resourceCulture);
            }
        }
        
        internal static string Should_Not_Be_Positive {
            get {
                return Resources.ResourceManager.GetString("Should_Not_Be_Positive", Resources.resourceCulture);
            }
        }
        
        internal static string SOLVER_METHOD {
            get {
                return Resources.ResourceManager.GetString("SOLVER_METHOD", Resources.resourceCulture);
            }
        }
        
        internal static string SRID_can_only_be_set_if {
            get {
                return Resources.ResourceManager.GetString("SRID_can_only_be_set_if", Resources.resourceCulture);
            }
        }
        
        internal static string SRQ_USE_REDAREA {
            get {
                return Resources.ResourceManager.GetString("SRQ_USE_REDAREA", Resources.resourceCulture);
            }
        }
        
        internal static string ST_TimeStepMultiply {
            get {
                return Resources.ResourceManager.GetString("ST_TimeStepMultiply", Resources.resourceCulture);
            }
        }
        
        internal static string Start_chainage {
            get {
                return Resources.ResourceManager.GetString("Start_chainage", Resources.resourceCulture);
            }
        }
        
        internal static string Start_Level {
            get {
                return Resources.ResourceManager.GetString("Start_Level", Resources.resourceCulture);
            }
        }
        
        internal static string Startup_No {
            get {
                return Resources.ResourceManager.GetString("Startup_No", Resources.resourceCulture);
            }
        }
        
        internal static string Startup_Time {
            get {
                return Resources.ResourceManager.GetString("Startup_Time", Resources.resourceCulture);
            }
        }
        
        internal static string StartUp_Value {
            get {
                return Resources.ResourceManager.GetString("StartUp_Value", Resources.resourceCulture);
            }
        }
        
        internal static string StationConnTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("StationConnTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string StationTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("StationTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Status {
            get {
                return Resources.ResourceManager.GetString("Status", Resources.resourceCulture);
            }
        }
        
        internal static string StatusNo {
            get {
                return Resources.ResourceManager.GetString("StatusNo", Resources.resourceCulture);
            }
        }
        
        internal static string Stop_Level {
            get {
                return Resources.ResourceManager.GetString("Stop_Level", Resources.resourceCulture);
            }
        }
        
        internal static string SUMMARY_NAME {
            get {
                return Resources.ResourceManager.GetString("SUMMARY_NAME", Resources.resourceCulture);
            }
        }
        
        internal static string SummaryOutput {
            get {
                return Resources.ResourceManager.GetString("SummaryOutput", Resources.resourceCulture);
            }
        }
        
        internal static string TabDTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("TabDTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Table_2D_coupling {
            get {
                return Resources.ResourceManager.GetString("Table_2D_coupling", Resources.resourceCulture);
            }
        }
        
        internal static string Table_2D_flooding {
            get {
                return Resources.ResourceManager.GetString("Table_2D_flooding", Resources.resourceCulture);
            }
        }
        
        internal static string Table_Enabled {
            get {
                return Resources.ResourceManager.GetString("Table_Enabled", Resources.resourceCulture);
            }
        }
        
        internal static string Table_Name {
            get {
                return Resources.ResourceManager.GetString("Table_Name", Resources.resourceCulture);
            }
        }
        
        internal static string TankTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("TankTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Temporal_Variation {
            get {
                return Resources.ResourceManager.GetString("Temporal_Variation", Resources.resourceCulture);
            }
        }
        
        internal static string THREADOPTION {
            get {
                return Resources.ResourceManager.GetString("THREADOPTION", Resources.resourceCulture);
            }
        }
        
        internal static string Threshold {
            get {
                return Resources.ResourceManager.GetString("Threshold", Resources.resourceCulture);
            }
        }
        
        internal static string Time_to_activate_scenario {
            get {
                return Resources.ResourceManager.GetString("Time_to_activate_scenario", Resources.resourceCulture);
            }
        }
        
        internal static string Timeseries_Name {
            get {
                return Resources.ResourceManager.GetString("Timeseries_Name", Resources.resourceCulture);
            }
        }
        
        internal static string To_node {
            get {
                return Resources.ResourceManager.GetString("To_node", Resources.resourceCulture);
            }
        }
        
        internal static string TS_Connection {
            get {
                return Resources.ResourceManager.GetString("TS_Connection", Resources.resourceCulture);
            }
        }
        
        internal static string Unable_to_find_scenario {
            get {
                return Resources.ResourceManager.GetString("Unable_to_find_scenario", Resources.resourceCulture);
            }
        }
        
        internal static string UND_VALIDATION {
            get {
                return Resources.ResourceManager.GetString("UND_VALIDATION", Resources.resourceCulture);
            }
        }
        
        internal static string USE_ELEVATION_LOSS {
            get {
                return Resources.ResourceManager.GetString("USE_ELEVATION_LOSS", Resources.resourceCulture);
            }
        }
        
        internal static string Use_ModelA_RedFactor {
            get {
                return Resources.ResourceManager.GetString("Use_ModelA_RedFactor", Resources.resourceCulture);
            }
        }
        
        internal static string UseEffectiveAreaRadius {
            get {
                return Resources.ResourceManager.GetString("UseEffectiveAreaRadius", Resources.resourceCulture);
            }
        }
        
        internal static string Valve_ID {
            get {
                return Resources.ResourceManager.GetString("Valve_ID", Resources.resourceCulture);
            }
        }
        
        internal static string Valve_ID_is_invalid {
            get {
                return Resources.ResourceManager.GetString("Valve_ID_is_invalid", Resources.resourceCulture);
            }
        }
        
        internal static string Valve_ID_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Valve_ID_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string ValveTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("ValveTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Variation_No {
            get {
                return Resources.ResourceManager.GetString("Variation_No", Resources.resourceCulture);
            }
        }
        
        internal static string VariationNoTypeInvalid {
            get {
                return Resources.ResourceManager.GetString("VariationNoTypeInvalid", Resources.resourceCulture);
            }
        }
        
        internal static string VRAINZERO {
            get {
                return Resources.ResourceManager.GetString("VRAINZERO", Resources.resourceCulture);
            }
        }
        
        internal static string Water_quality {
            get {
                return Resources.ResourceManager.GetString("Water_quality", Resources.resourceCulture);
            }
        }
        
        internal static string WaterLevDiffMaxRel {
            get {
                return Resources.ResourceManager.GetString("WaterLevDiffMaxRel", Resources.resourceCulture);
            }
        }
        
        internal static string WBL_Method {
            get {
                return Resources.ResourceManager.GetString("WBL_Method", Resources.resourceCulture);
            }
        }
        
        internal static string Week_days {
            get {
                return Resources.ResourceManager.GetString("Week_days", Resources.resourceCulture);
            }
        }
        
        internal static string Weir_ID {
            get {
                return Resources.ResourceManager.GetString("Weir_ID", Resources.resourceCulture);
            }
        }
        
        internal static string Weir_ID_is_invalid {
            get {
                return Resources.ResourceManager.GetString("Weir_ID_is_invalid", Resources.resourceCulture);
            }
        }
        
        internal static string Weir_ID_should_not_be_empty {
            get {
                return Resources.ResourceManager.GetString("Weir_ID_should_not_be_empty", Resources.resourceCulture);
            }
        }
        
        internal static string WeirTableDisplayName {
            get {
                return Resources.ResourceManager.GetString("WeirTableDisplayName", Resources.resourceCulture);
            }
        }
        
        internal static string Width {
            get {
                return Resources.ResourceManager.GetString("Width", Resources.resourceCulture);
            }
        }
        
        internal static string WQBoundaryPropertiesTable_type_must_be_set {
            get {
                return Resources.ResourceManager.GetString("WQBoundaryPropertiesTable_type_must_be_set", Resources.resourceCulture);
            }
        }
    }
}
