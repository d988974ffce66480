namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string mwOnToDIMS_EpanetTypeNo4 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo4", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo5 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo5", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo6 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo6", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo7 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo7", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_EpanetTypeNo8 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_EpanetTypeNo8", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_YN0 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_YN0", resourceCulture);
            }
        }
        
        internal static string mwOnToDIMS_YN1 {
            get {
                return ResourceManager.GetString("mwOnToDIMS_YN1", resourceCulture);
            }
        }
        
        internal static string mwOnWaterAge_YN0 {
            get {
                return ResourceManager.GetString("mwOnWaterAge_YN0", resourceCulture);
            }
        }
        
        internal static string mwOnWaterAge_YN1 {
            get {
                return ResourceManager.GetString("mwOnWaterAge_YN1", resourceCulture);
            }
        }
        
        internal static string MwPatternTable_PatternID_Empty {
            get {
                return ResourceManager.GetString("MwPatternTable_PatternID_Empty", resourceCulture);
            }
        }
        
        internal static string MwPatternTable_PatternID_Invalid {
            get {
                return ResourceManager.GetString("MwPatternTable_PatternID_Invalid", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo0 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo1 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo2 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo3 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo4 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo4", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo5 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo5", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo6 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo6", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo7 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo7", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlTypeNo8 {
            get {
                return ResourceManager.GetString("mwPID_ControlTypeNo8", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo0 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo0", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo1 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo1", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo2 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo2", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo3 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo3", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo4 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo4", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo5 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo5", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo6 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo6", resourceCulture);
            }
        }
        
        internal static string mwPID_ControlVariableNo7 {
            get {
                return ResourceManager.GetString("mwPID_ControlVariableNo7", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointTypeNo0 {
            get {
                return ResourceManager.GetString("mwPID_SetPointTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointTypeNo1 {
            get {
                return ResourceManager.GetString("mwPID_SetPointTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointTypeNo2 {
            get {
                return ResourceManager.GetString("mwPID_SetPointTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo0 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo0", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo1 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo1", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo2 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo2", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo3 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo3", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo4 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo4", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo5 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo5", resourceCulture);
            }
        }
        
        internal static string mwPID_SetPointVariableNo6 {
            get {
                return ResourceManager.GetString("mwPID_SetPointVariableNo6", resourceCulture);
            }
        }
        
        internal static string mwPipe_CVNo_10 {
            get {
                return ResourceManager.GetString("mwPipe_CVNo_10", resourceCulture);
            }
        }
        
        internal static string mwPipe_CVNo_11 {
            get {
                return ResourceManager.GetString("mwPipe_CVNo_11", resourceCulture);
            }
        }
        
        internal static string mwPipe_CVNo0 {
            get {
                return ResourceManager.GetString("mwPipe_CVNo0", resourceCulture);
            }
        }
        
        internal static string mwPipe_CVNo1 {
            get {
                return ResourceManager.GetString("mwPipe_CVNo1", resourceCulture);
            }
        }
        
        internal static string mwPipe_PhaseNo0 {
            get {
                return ResourceManager.GetString("mwPipe_PhaseNo0", resourceCulture);
            }
        }
        
        internal static string mwPipe_PhaseNo1 {
            get {
                return ResourceManager.GetString("mwPipe_PhaseNo1", resourceCulture);
            }
        }
        
        internal static string mwPipe_StatusNo0 {
            get {
                return ResourceManager.GetString("mwPipe_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwPipe_StatusNo1 {
            get {
                return ResourceManager.GetString("mwPipe_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwPipe_UserLNo0 {
            get {
                return ResourceManager.GetString("mwPipe_UserLNo0", resourceCulture);
            }
        }
        
        internal static string mwPipe_UserLNo1 {
            get {
                return ResourceManager.GetString("mwPipe_UserLNo1", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_CheckValve {
            get {
                return ResourceManager.GetString("MwPipeTable_CheckValve", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_Date {
            get {
                return ResourceManager.GetString("MwPipeTable_Date", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_DemandCoeff {
            get {
                return ResourceManager.GetString("MwPipeTable_DemandCoeff", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_DemandCoeff_Coeff1 {
            get {
                return ResourceManager.GetString("MwPipeTable_DemandCoeff_Coeff1", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_DemandCoeff_Coeff2 {
            get {
                return ResourceManager.GetString("MwPipeTable_DemandCoeff_Coeff2", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_DemandCoeff_Coeff3 {
            get {
                return ResourceManager.GetString("MwPipeTable_DemandCoeff_Coeff3", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_DemandCoeff_Coeff4 {
            get {
                return ResourceManager.GetString("MwPipeTable_DemandCoeff_Coeff4", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_DiameterThickness_Invalid {
            get {
                return ResourceManager.GetString("MwPipeTable_DiameterThickness_Invalid", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_Geometry_Diameter {
            get {
                return ResourceManager.GetString("MwPipeTable_Geometry_Diameter", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_Geometry_WallThickness {
            get {
                return ResourceManager.GetString("MwPipeTable_Geometry_WallThickness", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_Geometry_Zone {
            get {
                return ResourceManager.GetString("MwPipeTable_Geometry_Zone", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_Hydraulics {
            get {
                return ResourceManager.GetString("MwPipeTable_Hydraulics", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_Hydraulics_Material {
            get {
                return ResourceManager.GetString("MwPipeTable_Hydraulics_Material", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_WaterQuality_BulkCoeff {
            get {
                return ResourceManager.GetString("MwPipeTable_WaterQuality_BulkCoeff", resourceCulture);
            }
        }
        
        internal static string MwPipeTable_WaterQuality_WallCoeff {
            get {
                return ResourceManager.GetString("MwPipeTable_WaterQuality_WallCoeff", resourceCulture);
            }
        }
        
        internal static string MwPipeTableDescription {
            get {
                return ResourceManager.GetString("MwPipeTableDescription", resourceCulture);
            }
        }
        
        internal static string mwProject_HeadLossNo0 {
            get {
                return ResourceManager.GetString("mwProject_HeadLossNo0", resourceCulture);
            }
        }
        
        internal static string mwProject_HeadLossNo1 {
            get {
                return ResourceManager.GetString("mwProject_HeadLossNo1", resourceCulture);
            }
        }
        
        internal static string mwProject_HeadLossNo2 {
            get {
                return ResourceManager.GetString("mwProject_HeadLossNo2", resourceCulture);
            }
        }
        
        internal static string mwProject_QualityNo0 {
            get {
                return ResourceManager.GetString("mwProject_QualityNo0", resourceCulture);
            }
        }
        
        internal static string mwProject_QualityNo1 {
            get {
                return ResourceManager.GetString("mwProject_QualityNo1", resourceCulture);
            }
        }
        
        internal static string mwProject_QualityNo2 {
            get {
                return ResourceManager.GetString("mwProject_QualityNo2", resourceCulture);
            }
        }
        
        internal static string mwProject_QualityNo3 {
            get {
                return ResourceManager.GetString("mwProject_QualityNo3", resourceCulture);
            }
        }
        
        internal static string mwProject_TraceNodeTypeNo0 {
            get {
                return ResourceManager.GetString("mwProject_TraceNodeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwProject_TraceNodeTypeNo1 {
            get {
                return ResourceManager.GetString("mwProject_TraceNodeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo0 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo0", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo1 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo2 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo3 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo4 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo5 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo5", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo6 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo6", resourceCulture);
            }
        }
        
        internal static string mwProject_TypeNo7 {
            get {
                return ResourceManager.GetString("mwProject_TypeNo7", resourceCulture);
            }
        }
        
        internal static string mwProject_UnbalancedNo0 {
            get {
                return ResourceManager.GetString("mwProject_UnbalancedNo0", resourceCulture);
            }
        }
        
        internal static string mwProject_UnbalancedNo1 {
            get {
                return ResourceManager.GetString("mwProject_UnbalancedNo1", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo0 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo0", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo1 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo1", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo10 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo10", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo2 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo2", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo3 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo3", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo4 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo4", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo5 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo5", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo6 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo6", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo7 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo7", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo8 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo8", resourceCulture);
            }
        }
        
        internal static string mwProject_UnitsNo9 {
            get {
                return ResourceManager.GetString("mwProject_UnitsNo9", resourceCulture);
            }
        }
        
        internal static string mwPump_P_ScheduleNo0 {
            get {
                return ResourceManager.GetString("mwPump_P_ScheduleNo0", resourceCulture);
            }
        }
        
        internal static string mwPump_P_ScheduleNo1 {
            get {
                return ResourceManager.GetString("mwPump_P_ScheduleNo1", resourceCulture);
            }
        }
        
        internal static string mwPump_P_ScheduleNo2 {
            get {
                return ResourceManager.GetString("mwPump_P_ScheduleNo2", resourceCulture);
            }
        }
        
        internal static string mwPump_PhaseNo0 {
            get {
                return ResourceManager.GetString("mwPump_PhaseNo0", resourceCulture);
            }
        }
        
        internal static string mwPump_PhaseNo1 {
            get {
                return ResourceManager.GetString("mwPump_PhaseNo1", resourceCulture);
            }
        }
        
        internal static string mwPump_StatusNo0 {
            get {
                return ResourceManager.GetString("mwPump_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwPump_StatusNo1 {
            get {
                return ResourceManager.GetString("mwPump_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwPump_TypeNo1 {
            get {
                return ResourceManager.GetString("mwPump_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwPump_TypeNo2 {
            get {
                return ResourceManager.GetString("mwPump_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwPump_TypeNo3 {
            get {
                return ResourceManager.GetString("mwPump_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mwPump_TypeNo4 {
            get {
                return ResourceManager.GetString("mwPump_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mwPump_VSD_TypeNo0 {
            get {
                return ResourceManager.GetString("mwPump_VSD_TypeNo0", resourceCulture);
            }
        }
        
        internal static string mwPump_VSD_TypeNo1 {
            get {
                return ResourceManager.GetString("mwPump_VSD_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mwPump_VSD_TypeNo2 {
            get {
                return ResourceManager.GetString("mwPump_VSD_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mwPumptable_Component {
            get {
                return ResourceManager.GetString("mwPumptable_Component", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_ConstantPower {
            get {
                return ResourceManager.GetString("MwPumpTable_ConstantPower", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_ControlPressure {
            get {
                return ResourceManager.GetString("MwPumpTable_ControlPressure", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_ControlTypeNo {
            get {
                return ResourceManager.GetString("MwPumpTable_ControlTypeNo", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_Curve {
            get {
                return ResourceManager.GetString("MwPumpTable_Curve", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_Date {
            get {
                return ResourceManager.GetString("MwPumpTable_Date", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_DesignFlow {
            get {
                return ResourceManager.GetString("MwPumpTable_DesignFlow", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_DesignHead {
            get {
                return ResourceManager.GetString("MwPumpTable_DesignHead", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_ECurve {
            get {
                return ResourceManager.GetString("MwPumpTable_ECurve", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_Energy {
            get {
                return ResourceManager.GetString("MwPumpTable_Energy", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_EPattern {
            get {
                return ResourceManager.GetString("MwPumpTable_EPattern", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_EPrice {
            get {
                return ResourceManager.GetString("MwPumpTable_EPrice", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_HighFlow {
            get {
                return ResourceManager.GetString("MwPumpTable_HighFlow", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_HighHead {
            get {
                return ResourceManager.GetString("MwPumpTable_HighHead", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_maxSpeed {
            get {
                return ResourceManager.GetString("MwPumpTable_maxSpeed", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_miniSpeed {
            get {
                return ResourceManager.GetString("MwPumpTable_miniSpeed", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_PumpProperties {
            get {
                return ResourceManager.GetString("MwPumpTable_PumpProperties", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_RelativeSpeed {
            get {
                return ResourceManager.GetString("MwPumpTable_RelativeSpeed", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_ShutoffHead {
            get {
                return ResourceManager.GetString("MwPumpTable_ShutoffHead", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_TypeNo {
            get {
                return ResourceManager.GetString("MwPumpTable_TypeNo", resourceCulture);
            }
        }
        
        internal static string MwPumpTable_VariableSpeed {
            get {
                return ResourceManager.GetString("MwPumpTable_VariableSpeed", resourceCulture);
            }
        }
        
        internal static string MwPumpTankTable_DSPipeID {
            get {
                return ResourceManager.GetString("MwPumpTankTable_DSPipeID", resourceCulture);
            }
        }
        
        internal static string mwReaction_RTypeNo0 {
            get {
                return ResourceManager.GetString("mwReaction_RTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwReaction_RTypeNo1 {
            get {
                return ResourceManager.GetString("mwReaction_RTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwReaction_RTypeNo2 {
            get {
                return ResourceManager.GetString("mwReaction_RTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwRemCapacity_SelNodeTypeNo0 {
            get {
                return ResourceManager.GetString("mwRemCapacity_SelNodeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwRemCapacity_SelNodeTypeNo1 {
            get {
                return ResourceManager.GetString("mwRemCapacity_SelNodeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwRemCapacity_SelNodeTypeNo2 {
            get {
                return ResourceManager.GetString("mwRemCapacity_SelNodeTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwRemCapacity_UseResNodeRadiusNo0 {
            get {
                return ResourceManager.GetString("mwRemCapacity_UseResNodeRadiusNo0", resourceCulture);
            }
        }
        
        internal static string mwRemCapacity_UseResNodeRadiusNo1 {
            get {
                return ResourceManager.GetString("mwRemCapacity_UseResNodeRadiusNo1", resourceCulture);
            }
        }
        
        internal static string mwReport_EnergyNo0 {
            get {
                return ResourceManager.GetString("mwReport_EnergyNo0", resourceCulture);
            }
        }
        
        internal static string mwReport_EnergyNo1 {
            get {
                return ResourceManager.GetString("mwReport_EnergyNo1", resourceCulture);
            }
        }
        
        internal static string mwReport_StatusNo0 {
            get {
                return ResourceManager.GetString("mwReport_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwReport_StatusNo1 {
            get {
                return ResourceManager.GetString("mwReport_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwReport_SummaryNo0 {
            get {
                return ResourceManager.GetString("mwReport_SummaryNo0", resourceCulture);
            }
        }
        
        internal static string mwReport_SummaryNo1 {
            get {
                return ResourceManager.GetString("mwReport_SummaryNo1", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo0 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo1 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo2 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo2", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo3 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo3", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo4 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo4", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo5 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo5", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo6 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo6", resourceCulture);
            }
        }
        
        internal static string mwRESLLink_StatusNo7 {
            get {
                return ResourceManager.GetString("mwRESLLink_StatusNo7", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo0 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo1 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo2 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo2", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo3 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo3", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo4 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo4", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo5 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo5", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo6 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo6", resourceCulture);
            }
        }
        
        internal static string mwRESLPipe_StatusNo7 {
            get {
                return ResourceManager.GetString("mwRESLPipe_StatusNo7", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo0 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo1 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo2 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo2", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo3 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo3", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo4 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo4", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo5 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo5", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo6 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo6", resourceCulture);
            }
        }
        
        internal static string mwRESLPump_StatusNo7 {
            get {
                return ResourceManager.GetString("mwRESLPump_StatusNo7", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo0 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo0", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo1 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo1", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo2 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo2", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo3 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo3", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo4 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo4", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo5 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo5", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo6 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo6", resourceCulture);
            }
        }
        
        internal static string mwRESLValve_StatusNo7 {
            get {
                return ResourceManager.GetString("mwRESLValve_StatusNo7", resourceCulture);
            }
        }
        
        internal static string mwSMstatus0 {
            get {
                return ResourceManager.GetString("mwSMstatus0", resourceCulture);
            }
        }
        
        internal static string mwSMstatus1 {
            get {
                return ResourceManager.GetString("mwSMstatus1", resourceCulture);
            }
        }
        
        internal static string mwSMstatus2 {
            get {
                return ResourceManager.GetString("mwSMstatus2", resourceCulture);
            }
        }
        
        internal static string mwSMstatus3 {
            get {
                return ResourceManager.GetString("mwSMstatus3", resourceCulture);
            }
        }
        
        internal static string mwSource_NodeTypeNo0 {
            get {
                return ResourceManager.GetString("mwSource_NodeTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwSource_NodeTypeNo1 {
            get {
                return ResourceManager.GetString("mwSource_NodeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwSource_SrcTypeNo0 {
            get {
                return ResourceManager.GetString("mwSource_SrcTypeNo0", resourceCulture);
            }
        }
        
        internal static string mwSource_SrcTypeNo1 {
            get {
                return ResourceManager.GetString("mwSource_SrcTypeNo1", resourceCulture);
            }
        }
        
        internal static string mwSource_SrcTypeNo2 {
            get {
                return ResourceManager.GetString("mwSource_SrcTypeNo2", resourceCulture);
            }
        }
        
        internal static string mwSource_SrcTypeNo3 {
            get {
                return ResourceManager.GetString("mwSource_SrcTypeNo3", resourceCulture);
            }
        }
        
        internal static string mwStateNo0 {
            get {
                return ResourceManager.GetString("mwStateNo0", resourceCulture);
            }
        }
        
        internal static string mwStateNo1 {
            get {
                return ResourceManager.GetString("mwStateNo1", resourceCulture);
            }
        }
        
        internal static string MwTable_ControlNodeID_Empty {
            get {
                return ResourceManager.GetString("MwTable_ControlNodeID_Empty", resourceCulture);
            }
        }
        
        internal static string MwTable_ControlNodeID_Invalid {
            get {
                return ResourceManager.GetString("MwTable_ControlNodeID_Invalid", resourceCulture);
            }
        }
        
        internal static string MwTable_DownstreamPipeID_Empty {
            get {
                return ResourceManager.GetString("MwTable_DownstreamPipeID_Empty", resourceCulture);
            }
        }
        
        internal static string MwTable_DownstreamPipeID_Invalid {
            get {
                return ResourceManager.GetString("MwTable_DownstreamPipeID_Invalid", resourceCulture);
            }
        }
        
        internal static string MwTableDescription_StreetName {
            get {
                return ResourceManager.GetString("MwTableDescription_StreetName", resourceCulture);
            }
        }
        
        internal static string MwTableGeometry_Diameter_Invalid {
            get {
                return ResourceManager.GetString("MwTableGeometry_Diameter_Invalid", resourceCulture);
            }
        }
    }
}
