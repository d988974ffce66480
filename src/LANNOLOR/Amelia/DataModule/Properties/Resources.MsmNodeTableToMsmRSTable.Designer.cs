namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Area.
        /// </summary>
        internal static string MsmNodeTable_Inlet_area {
            get {
                return ResourceManager.GetString("MsmNodeTable_Inlet_area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control type.
        /// </summary>
        internal static string MsmNodeTable_Inlet_control_type {
            get {
                return ResourceManager.GetString("MsmNodeTable_Inlet_control_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kfs bottom.
        /// </summary>
        internal static string MsmNodeTable_KfsBottom {
            get {
                return ResourceManager.GetString("MsmNodeTable_KfsBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kfs bottom no.
        /// </summary>
        internal static string MsmNodeTable_KfsBottomNo {
            get {
                return ResourceManager.GetString("MsmNodeTable_KfsBottomNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kfs side.
        /// </summary>
        internal static string MsmNodeTable_KfsSide {
            get {
                return ResourceManager.GetString("MsmNodeTable_KfsSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss coefficent contraction.
        /// </summary>
        internal static string MsmNodeTable_Loss_coefficent_contraction {
            get {
                return ResourceManager.GetString("MsmNodeTable_Loss_coefficent_contraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss coefficent km.
        /// </summary>
        internal static string MsmNodeTable_Loss_coefficent_Km {
            get {
                return ResourceManager.GetString("MsmNodeTable_Loss_coefficent_Km", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss coefficent total.
        /// </summary>
        internal static string MsmNodeTable_Loss_coefficent_total {
            get {
                return ResourceManager.GetString("MsmNodeTable_Loss_coefficent_total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss_par_type.
        /// </summary>
        internal static string MsmNodeTable_Loss_par_type {
            get {
                return ResourceManager.GetString("MsmNodeTable_Loss_par_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss_type.
        /// </summary>
        internal static string MsmNodeTable_Loss_type {
            get {
                return ResourceManager.GetString("MsmNodeTable_Loss_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Loss parameter Identity!.
        /// </summary>
        internal static string MsmNodeTable_LossPar_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmNodeTable_LossPar_ID_is_invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss parameter table Identity must not be null!.
        /// </summary>
        internal static string MsmNodeTable_LossPar_ID_is_null {
            get {
                return ResourceManager.GetString("MsmNodeTable_LossPar_ID_is_null", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max flow.
        /// </summary>
        internal static string MsmNodeTable_Max_flow {
            get {
                return ResourceManager.GetString("MsmNodeTable_Max_flow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max inlet..
        /// </summary>
        internal static string MsmNodeTable_Max_inlet {
            get {
                return ResourceManager.GetString("MsmNodeTable_Max_inlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid outlet QH relation Identity!.
        /// </summary>
        internal static string MsmNodeTable_OutletQH_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmNodeTable_OutletQH_ID_is_invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlet QH table Identity must not be null!.
        /// </summary>
        internal static string MsmNodeTable_OutletQH_ID_is_null {
            get {
                return ResourceManager.GetString("MsmNodeTable_OutletQH_ID_is_null", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Porosity fill.
        /// </summary>
        internal static string MsmNodeTable_PorosityFill {
            get {
                return ResourceManager.GetString("MsmNodeTable_PorosityFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure node.
        /// </summary>
        internal static string MsmNodeTable_Pressure_node {
            get {
                return ResourceManager.GetString("MsmNodeTable_Pressure_node", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure_type.
        /// </summary>
        internal static string MsmNodeTable_Pressure_type {
            get {
                return ResourceManager.GetString("MsmNodeTable_Pressure_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Infiltration reduction.
        /// </summary>
        internal static string MsmNodeTable_QdH_factor {
            get {
                return ResourceManager.GetString("MsmNodeTable_QdH_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QH Relation.
        /// </summary>
        internal static string MsmNodeTable_QH_relation {
            get {
                return ResourceManager.GetString("MsmNodeTable_QH_relation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        internal static string MsmNodeTable_Scale_factor {
            get {
                return ResourceManager.GetString("MsmNodeTable_Scale_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spill coefficient.
        /// </summary>
        internal static string MsmNodeTable_Spill_coefficient {
            get {
                return ResourceManager.GetString("MsmNodeTable_Spill_coefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tail level.
        /// </summary>
        internal static string MsmNodeTable_Tail_level {
            get {
                return ResourceManager.GetString("MsmNodeTable_Tail_level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use QH.
        /// </summary>
        internal static string MsmNodeTable_Use_QH_relation {
            get {
                return ResourceManager.GetString("MsmNodeTable_Use_QH_relation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Node table maintains static data and results for nodes.
        /// </summary>
        internal static string MsmNodeTableDescription {
            get {
                return ResourceManager.GetString("MsmNodeTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q-Q.
        /// </summary>
        internal static string MsmOnGradeTable_QQID {
            get {
                return ResourceManager.GetString("MsmOnGradeTable_QQID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope.
        /// </summary>
        internal static string MsmOnGradeTable_Slope {
            get {
                return ResourceManager.GetString("MsmOnGradeTable_Slope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spills.
        /// </summary>
        internal static string msmOption_LengthTypeNo1 {
            get {
                return ResourceManager.GetString("msmOption_LengthTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpolation.
        /// </summary>
        internal static string msmOption_LengthTypeNo2 {
            get {
                return ResourceManager.GetString("msmOption_LengthTypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        internal static string msmOption_PumpCalculationNo1 {
            get {
                return ResourceManager.GetString("msmOption_PumpCalculationNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized.
        /// </summary>
        internal static string msmOption_PumpCalculationNo2 {
            get {
                return ResourceManager.GetString("msmOption_PumpCalculationNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to none.
        /// </summary>
        internal static string msmOrifice_ControlTypeNo0 {
            get {
                return ResourceManager.GetString("msmOrifice_ControlTypeNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to timeseries.
        /// </summary>
        internal static string msmOrifice_ControlTypeNo1 {
            get {
                return ResourceManager.GetString("msmOrifice_ControlTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QControl.
        /// </summary>
        internal static string msmOrifice_TypeNo1 {
            get {
                return ResourceManager.GetString("msmOrifice_TypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WL control.
        /// </summary>
        internal static string msmOrifice_TypeNo2 {
            get {
                return ResourceManager.GetString("msmOrifice_TypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BFlow control.
        /// </summary>
        internal static string msmOrifice_TypeNo3 {
            get {
                return ResourceManager.GetString("msmOrifice_TypeNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for the orifice cross section identity.
        /// </summary>
        internal static string MsmOrificeTable_Crs_ID {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Crs_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid identity!.
        /// </summary>
        internal static string MsmOrificeTable_Crs_ID_is_invalid {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Crs_ID_is_invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source.
        /// </summary>
        internal static string MsmOrificeTable_Data_Source {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Data_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to diameter.
        /// </summary>
        internal static string MsmOrificeTable_Diameter {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter must be greater than 0!.
        /// </summary>
        internal static string MsmOrificeTable_Diameter_must_be_large_than_0 {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Diameter_must_be_large_than_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discharge coefficient.
        /// </summary>
        internal static string MsmOrificeTable_Discharge_Coeff {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Discharge_Coeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flap.
        /// </summary>
        internal static string MsmOrificeTable_Flap {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Flap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height must be greater than 0!.
        /// </summary>
        internal static string MsmOrificeTable_Height_must_be_large_than_0 {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Height_must_be_large_than_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MaxGateLevel.
        /// </summary>
        internal static string MsmOrificeTable_MaxGateLevel {
            get {
                return ResourceManager.GetString("MsmOrificeTable_MaxGateLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MaxGateLevelDecreaseSpeed.
        /// </summary>
        internal static string MsmOrificeTable_MaxGateLevelDecreaseSpeed {
            get {
                return ResourceManager.GetString("MsmOrificeTable_MaxGateLevelDecreaseSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MaxGateLevelIncreaseSpeed.
        /// </summary>
        internal static string MsmOrificeTable_MaxGateLevelIncreaseSpeed {
            get {
                return ResourceManager.GetString("MsmOrificeTable_MaxGateLevelIncreaseSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MinGateLevel.
        /// </summary>
        internal static string MsmOrificeTable_MinGateLevel {
            get {
                return ResourceManager.GetString("MsmOrificeTable_MinGateLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width must be greater than 0!.
        /// </summary>
        internal static string MsmOrificeTable_Width_must_be_large_than_0 {
            get {
                return ResourceManager.GetString("MsmOrificeTable_Width_must_be_large_than_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The orifice table maintains static data for orifices crs.
        /// </summary>
        internal static string MsmOrificeTableDescription {
            get {
                return ResourceManager.GetString("MsmOrificeTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unconditional.
        /// </summary>
        internal static string msmPasReg_TypeNo1 {
            get {
                return ResourceManager.GetString("msmPasReg_TypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conditional.
        /// </summary>
        internal static string msmPasReg_TypeNo2 {
            get {
                return ResourceManager.GetString("msmPasReg_TypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydrodynamic.
        /// </summary>
        internal static string msmProject_ComputationModelNo1 {
            get {
                return ResourceManager.GetString("msmProject_ComputationModelNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preissmann.
        /// </summary>
        internal static string msmProject_ComputationModelNo2 {
            get {
                return ResourceManager.GetString("msmProject_ComputationModelNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydrodynamics.
        /// </summary>
        internal static string msmProject_ComputationTypeNo1 {
            get {
                return ResourceManager.GetString("msmProject_ComputationTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynwave.
        /// </summary>
        internal static string msmProject_ComputationTypeNo2 {
            get {
                return ResourceManager.GetString("msmProject_ComputationTypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conflow.
        /// </summary>
        internal static string msmProject_ComputationTypeNo3 {
            get {
                return ResourceManager.GetString("msmProject_ComputationTypeNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advection dispersion.
        /// </summary>
        internal static string msmProject_ComputationTypeNo4 {
            get {
                return ResourceManager.GetString("msmProject_ComputationTypeNo4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water quality.
        /// </summary>
        internal static string msmProject_ComputationTypeNo5 {
            get {
                return ResourceManager.GetString("msmProject_ComputationTypeNo5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, generate job list.
        /// </summary>
        internal static string msmProject_GenerateJobListNo0 {
            get {
                return ResourceManager.GetString("msmProject_GenerateJobListNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, run job list.
        /// </summary>
        internal static string msmProject_GenerateJobListNo1 {
            get {
                return ResourceManager.GetString("msmProject_GenerateJobListNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        internal static string msmProject_NetworkModelTypeNo1 {
            get {
                return ResourceManager.GetString("msmProject_NetworkModelTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dogbone.
        /// </summary>
        internal static string msmProject_NetworkModelTypeNo2 {
            get {
                return ResourceManager.GetString("msmProject_NetworkModelTypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conflow.
        /// </summary>
        internal static string msmProject_NetworkModelTypeNo3 {
            get {
                return ResourceManager.GetString("msmProject_NetworkModelTypeNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No run off.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo1 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo2 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume overflow.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo3 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excess flow.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo4 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No transport coeffcient.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo5 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturated surface.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo6 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steady saturation.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo7 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsaturated zone.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo8 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quality production and transport.
        /// </summary>
        internal static string msmProject_RunoffModelTypeNo9 {
            get {
                return ResourceManager.GetString("msmProject_RunoffModelTypeNo9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FALSE.
        /// </summary>
        internal static string msmProject2D_BOOL0 {
            get {
                return ResourceManager.GetString("msmProject2D_BOOL0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRUE.
        /// </summary>
        internal static string msmProject2D_BOOL1 {
            get {
                return ResourceManager.GetString("msmProject2D_BOOL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area of interest.
        /// </summary>
        internal static string msmProject2DParam_Area0 {
            get {
                return ResourceManager.GetString("msmProject2DParam_Area0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global.
        /// </summary>
        internal static string msmProject2DParam_Area1 {
            get {
                return ResourceManager.GetString("msmProject2DParam_Area1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last value of rainfall event.
        /// </summary>
        internal static string msmProject2DParam_Period0 {
            get {
                return ResourceManager.GetString("msmProject2DParam_Period0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Complete simulation period.
        /// </summary>
        internal static string msmProject2DParam_Period1 {
            get {
                return ResourceManager.GetString("msmProject2DParam_Period1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inflow rate [m3/s/ha].
        /// </summary>
        internal static string msmProject2DParam_type0 {
            get {
                return ResourceManager.GetString("msmProject2DParam_type0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inflow rate [m3/month/ha].
        /// </summary>
        internal static string msmProject2DParam_type1 {
            get {
                return ResourceManager.GetString("msmProject2DParam_type1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        internal static string msmPump_CapTypeNo1 {
            get {
                return ResourceManager.GetString("msmPump_CapTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        internal static string msmPump_CapTypeNo2 {
            get {
                return ResourceManager.GetString("msmPump_CapTypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High.
        /// </summary>
        internal static string msmPump_CapTypeNo3 {
            get {
                return ResourceManager.GetString("msmPump_CapTypeNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to none.
        /// </summary>
        internal static string msmPump_ControlTypeNo0 {
            get {
                return ResourceManager.GetString("msmPump_ControlTypeNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to timeseries.
        /// </summary>
        internal static string msmPump_ControlTypeNo1 {
            get {
                return ResourceManager.GetString("msmPump_ControlTypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control by inlet flow.
        /// </summary>
        internal static string msmPump_ControlTypeNo10 {
            get {
                return ResourceManager.GetString("msmPump_ControlTypeNo10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control by outlet flow.
        /// </summary>
        internal static string msmPump_ControlTypeNo11 {
            get {
                return ResourceManager.GetString("msmPump_ControlTypeNo11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control by inlet water level.
        /// </summary>
        internal static string msmPump_ControlTypeNo2 {
            get {
                return ResourceManager.GetString("msmPump_ControlTypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constant.
        /// </summary>
        internal static string msmPump_SpeedNo1 {
            get {
                return ResourceManager.GetString("msmPump_SpeedNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjustable.
        /// </summary>
        internal static string msmPump_SpeedNo2 {
            get {
                return ResourceManager.GetString("msmPump_SpeedNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DryPump.
        /// </summary>
        internal static string msmPump_TypeNo1 {
            get {
                return ResourceManager.GetString("msmPump_TypeNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wetpump.
        /// </summary>
        internal static string msmPump_TypeNo2 {
            get {
                return ResourceManager.GetString("msmPump_TypeNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ideal pump.
        /// </summary>
        internal static string msmPump_TypeNo3 {
            get {
                return ResourceManager.GetString("msmPump_TypeNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal.
        /// </summary>
        internal static string msmPump_TypeNo4 {
            get {
                return ResourceManager.GetString("msmPump_TypeNo4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string msmPumpFALSETRUE0 {
            get {
                return ResourceManager.GetString("msmPumpFALSETRUE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string msmPumpFALSETRUE1 {
            get {
                return ResourceManager.GetString("msmPumpFALSETRUE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acceleration time.
        /// </summary>
        internal static string MsmPumpTable_Acc_Time {
            get {
                return ResourceManager.GetString("MsmPumpTable_Acc_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cap_Type.
        /// </summary>
        internal static string MsmPumpTable_Cap_Type {
            get {
                return ResourceManager.GetString("MsmPumpTable_Cap_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capacity.
        /// </summary>
        internal static string MsmPumpTable_Capacity {
            get {
                return ResourceManager.GetString("MsmPumpTable_Capacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capacity curve Identity is invalid!.
        /// </summary>
        internal static string MsmPumpTable_Capacity_curve_is_invalid {
            get {
                return ResourceManager.GetString("MsmPumpTable_Capacity_curve_is_invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source.
        /// </summary>
        internal static string MsmPumpTable_Data_Source {
            get {
                return ResourceManager.GetString("MsmPumpTable_Data_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deceleration time.
        /// </summary>
        internal static string MsmPumpTable_Dec_Time {
            get {
                return ResourceManager.GetString("MsmPumpTable_Dec_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duty point.
        /// </summary>
        internal static string MsmPumpTable_Duty_Point {
            get {
                return ResourceManager.GetString("MsmPumpTable_Duty_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Start Level.
        /// </summary>
        internal static string MsmPumpTable_MaxStartLevel {
            get {
                return ResourceManager.GetString("MsmPumpTable_MaxStartLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Stop Level.
        /// </summary>
        internal static string MsmPumpTable_MinStopLevel {
            get {
                return ResourceManager.GetString("MsmPumpTable_MinStopLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum time off.
        /// </summary>
        internal static string MsmPumpTable_MinTimeOff {
            get {
                return ResourceManager.GetString("MsmPumpTable_MinTimeOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum time on.
        /// </summary>
        internal static string MsmPumpTable_MinTimeOn {
            get {
                return ResourceManager.GetString("MsmPumpTable_MinTimeOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset point 1.
        /// </summary>
        internal static string MsmPumpTable_OffSet_1 {
            get {
                return ResourceManager.GetString("MsmPumpTable_OffSet_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset point 2.
        /// </summary>
        internal static string MsmPumpTable_OffSet_2 {
            get {
                return ResourceManager.GetString("MsmPumpTable_OffSet_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QMax Setpoint table identity is invalid!.
        /// </summary>
        internal static string MsmPumpTable_QMaxSet_ID {
            get {
                return ResourceManager.GetString("MsmPumpTable_QMaxSet_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QMin Setpoint table identity is invalid!.
        /// </summary>
        internal static string MsmPumpTable_QMinSet_ID {
            get {
                return ResourceManager.GetString("MsmPumpTable_QMinSet_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed type.
        /// </summary>
        internal static string MsmPumpTable_Speed {
            get {
                return ResourceManager.GetString("MsmPumpTable_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use regulation.
        /// </summary>
        internal static string MsmPumpTable_Use_Regulation {
            get {
                return ResourceManager.GetString("MsmPumpTable_Use_Regulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wet well set point.
        /// </summary>
        internal static string MsmPumpTable_Wet_Well_Set_Point {
            get {
                return ResourceManager.GetString("MsmPumpTable_Wet_Well_Set_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The pump table maintains pump calculation options, static data and results at time for pumps.
        /// </summary>
        internal static string MsmPumpTableDescription {
            get {
                return ResourceManager.GetString("MsmPumpTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature type.
        /// </summary>
        internal static string MsmResultSelectionQuantity_Feature_type {
            get {
                return ResourceManager.GetString("MsmResultSelectionQuantity_Feature_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity identity.
        /// </summary>
        internal static string MsmResultSelectionQuantity_Quantity_ID {
            get {
                return ResourceManager.GetString("MsmResultSelectionQuantity_Quantity_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Result selection identity.
        /// </summary>
        internal static string MsmResultSelectionQuantity_Result_Selection_ID {
            get {
                return ResourceManager.GetString("MsmResultSelectionQuantity_Result_Selection_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ADP runoff file no.
        /// </summary>
        internal static string MsmRRProjectTable_ADP_Runoff_File_No {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_ADP_Runoff_File_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dt_Dry_Period_Sec.
        /// </summary>
        internal static string MsmRRProjectTable_Dt_Dry_Period_Sec {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Dt_Dry_Period_Sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dt_Wet_Period_Sec.
        /// </summary>
        internal static string MsmRRProjectTable_Dt_Wet_Period_Sec {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Dt_Wet_Period_Sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kinematic wave dt.
        /// </summary>
        internal static string MsmRRProjectTable_KWDt {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_KWDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The runined responsted recording hot start file name should not be empty!.
        /// </summary>
        internal static string MsmRRProjectTable_RDI_hot_start_file_name_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RDI_hot_start_file_name_should_not_be_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDI_Hotstart_File_Name.
        /// </summary>
        internal static string MsmRRProjectTable_RDI_Hotstart_File_Name {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RDI_Hotstart_File_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDI hotstart no.
        /// </summary>
        internal static string MsmRRProjectTable_RDI_Hotstart_No {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RDI_Hotstart_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDII_Dt Frequent Rain Cycle [sec].
        /// </summary>
        internal static string MsmRRProjectTable_RDII_DtFRC_Sec {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RDII_DtFRC_Sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RDII_Dt SlowRain Cycle [hour].
        /// </summary>
        internal static string MsmRRProjectTable_RDII_DtSRC_Hour {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RDII_DtSRC_Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RR folder path.
        /// </summary>
        internal static string MsmRRProjectTable_RR_Folder_Path {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RR_Folder_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RR_Name.
        /// </summary>
        internal static string MsmRRProjectTable_RR_Name {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RR_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RR output no.
        /// </summary>
        internal static string MsmRRProjectTable_RR_Output_No {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_RR_Output_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runoff output.
        /// </summary>
        internal static string MsmRRProjectTable_Runoff_Output {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Runoff_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runoff parameters.
        /// </summary>
        internal static string MsmRRProjectTable_Runoff_Parameters {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Runoff_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation_Period.
        /// </summary>
        internal static string MsmRRProjectTable_Simulation_Period {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Simulation_Period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface quality.
        /// </summary>
        internal static string MsmRRProjectTable_Surface_Quality {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Surface_Quality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TADt.
        /// </summary>
        internal static string MsmRRProjectTable_TADt {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_TADt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The time step SRC must be more then the time step FRC!.
        /// </summary>
        internal static string MsmRRProjectTable_Time_step_SRC_must_be_bigger_than_time_step_FRC {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_Time_step_SRC_must_be_bigger_than_time_step_FRC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UHM Dt UnitHydrograph Method [ DTUHMS ].
        /// </summary>
        internal static string MsmRRProjectTable_UHMDt {
            get {
                return ResourceManager.GetString("MsmRRProjectTable_UHMDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS timestep save.
        /// </summary>
        internal static string msmRS_TimestepSaveNo0 {
            get {
                return ResourceManager.GetString("msmRS_TimestepSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS timestep save.
        /// </summary>
        internal static string msmRS_TimestepSaveNo1 {
            get {
                return ResourceManager.GetString("msmRS_TimestepSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Volume Save.
        /// </summary>
        internal static string msmRS_VolumeSaveNo0 {
            get {
                return ResourceManager.GetString("msmRS_VolumeSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Volume Save.
        /// </summary>
        internal static string msmRS_VolumeSaveNo1 {
            get {
                return ResourceManager.GetString("msmRS_VolumeSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS H-link Save.
        /// </summary>
        internal static string msmRSLLink_HSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLLink_HSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS H-link Save.
        /// </summary>
        internal static string msmRSLLink_HSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLLink_HSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Dead Switch.
        /// </summary>
        internal static string msmRSLLink_PointSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLLink_PointSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Device Control.
        /// </summary>
        internal static string msmRSLLink_PointSaveNo2 {
            get {
                return ResourceManager.GetString("msmRSLLink_PointSaveNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Device Control.
        /// </summary>
        internal static string msmRSLLink_PointSaveNo3 {
            get {
                return ResourceManager.GetString("msmRSLLink_PointSaveNo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q-link Save.
        /// </summary>
        internal static string msmRSLLink_QSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLLink_QSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS-Q-link Save.
        /// </summary>
        internal static string msmRSLLink_QSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLLink_QSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS velocity Save.
        /// </summary>
        internal static string msmRSLLink_VSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLLink_VSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS velocity Save.
        /// </summary>
        internal static string msmRSLLink_VSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLLink_VSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS hset Save.
        /// </summary>
        internal static string msmRSLOrifice_HsetSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_HsetSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS hset Save.
        /// </summary>
        internal static string msmRSLOrifice_HsetSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_HsetSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q Save.
        /// </summary>
        internal static string msmRSLOrifice_QSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_QSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q Save.
        /// </summary>
        internal static string msmRSLOrifice_QSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_QSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS QSet Save.
        /// </summary>
        internal static string msmRSLOrifice_QSetSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_QSetSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS QSet Save.
        /// </summary>
        internal static string msmRSLOrifice_QSetSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_QSetSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS WL Save.
        /// </summary>
        internal static string msmRSLOrifice_WLSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_WLSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS WL Save.
        /// </summary>
        internal static string msmRSLOrifice_WLSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLOrifice_WLSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Hset Save.
        /// </summary>
        internal static string msmRSLPump_HSetSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLPump_HSetSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Hset Save.
        /// </summary>
        internal static string msmRSLPump_HSetSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLPump_HSetSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q Save.
        /// </summary>
        internal static string msmRSLPump_QSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLPump_QSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q Save.
        /// </summary>
        internal static string msmRSLPump_QSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLPump_QSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS QSet Save.
        /// </summary>
        internal static string msmRSLPump_QSetSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLPump_QSetSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS QSet Save.
        /// </summary>
        internal static string msmRSLPump_QSetSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLPump_QSetSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Hset Save.
        /// </summary>
        internal static string msmRSLWeir_HSetSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLWeir_HSetSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Hset Save.
        /// </summary>
        internal static string msmRSLWeir_HSetSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLWeir_HSetSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q Save.
        /// </summary>
        internal static string msmRSLWeir_QSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLWeir_QSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS Q Save.
        /// </summary>
        internal static string msmRSLWeir_QSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLWeir_QSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS QSet Save.
        /// </summary>
        internal static string msmRSLWeir_QSetSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLWeir_QSetSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS QSet Save.
        /// </summary>
        internal static string msmRSLWeir_QSetSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLWeir_QSetSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS WL Save.
        /// </summary>
        internal static string msmRSLWeir_WLSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSLWeir_WLSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS WL Save.
        /// </summary>
        internal static string msmRSLWeir_WLSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSLWeir_WLSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS DWF Save.
        /// </summary>
        internal static string msmRSNNode_DWFSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSNNode_DWFSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS DWF Save.
        /// </summary>
        internal static string msmRSNNode_DWFSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSNNode_DWFSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS H Save.
        /// </summary>
        internal static string msmRSNNode_HSaveNo0 {
            get {
                return ResourceManager.GetString("msmRSNNode_HSaveNo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS H Save.
        /// </summary>
        internal static string msmRSNNode_HSaveNo1 {
            get {
                return ResourceManager.GetString("msmRSNNode_HSaveNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Begin time.
        /// </summary>
        internal static string MsmRSTable_Begin_Time {
            get {
                return ResourceManager.GetString("MsmRSTable_Begin_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End time.
        /// </summary>
        internal static string MsmRSTable_End_Time {
            get {
                return ResourceManager.GetString("MsmRSTable_End_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End time must be more then start time!.
        /// </summary>
        internal static string MsmRSTable_End_time_must_be_bigger_than_start_time {
            get {
                return ResourceManager.GetString("MsmRSTable_End_time_must_be_bigger_than_start_time", resourceCulture);
            }
        }
    }
}
