namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string mssNode_TypeNo1 {
            get {
                return ResourceManager.GetString("mssNode_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssNode_TypeNo2 {
            get {
                return ResourceManager.GetString("mssNode_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssNode_TypeNo3 {
            get {
                return ResourceManager.GetString("mssNode_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssNode_TypeNo4 {
            get {
                return ResourceManager.GetString("mssNode_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mssOrifice_FlapGateNo0 {
            get {
                return ResourceManager.GetString("mssOrifice_FlapGateNo0", resourceCulture);
            }
        }
        
        internal static string mssOrifice_FlapGateNo1 {
            get {
                return ResourceManager.GetString("mssOrifice_FlapGateNo1", resourceCulture);
            }
        }
        
        internal static string mssOrifice_ShapeTypeNo1 {
            get {
                return ResourceManager.GetString("mssOrifice_ShapeTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssOrifice_ShapeTypeNo2 {
            get {
                return ResourceManager.GetString("mssOrifice_ShapeTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssOrifice_TypeNo1 {
            get {
                return ResourceManager.GetString("mssOrifice_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssOrifice_TypeNo2 {
            get {
                return ResourceManager.GetString("mssOrifice_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssOutlet_FlapGateNo0 {
            get {
                return ResourceManager.GetString("mssOutlet_FlapGateNo0", resourceCulture);
            }
        }
        
        internal static string mssOutlet_FlapGateNo1 {
            get {
                return ResourceManager.GetString("mssOutlet_FlapGateNo1", resourceCulture);
            }
        }
        
        internal static string mssOutlet_TypeNo_New1 {
            get {
                return ResourceManager.GetString("mssOutlet_TypeNo_New1", resourceCulture);
            }
        }
        
        internal static string mssOutlet_TypeNo_New2 {
            get {
                return ResourceManager.GetString("mssOutlet_TypeNo_New2", resourceCulture);
            }
        }
        
        internal static string mssOutlet_TypeNo_New3 {
            get {
                return ResourceManager.GetString("mssOutlet_TypeNo_New3", resourceCulture);
            }
        }
        
        internal static string mssOutlet_TypeNo_New4 {
            get {
                return ResourceManager.GetString("mssOutlet_TypeNo_New4", resourceCulture);
            }
        }
        
        internal static string mssPattern_TypeNo1 {
            get {
                return ResourceManager.GetString("mssPattern_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssPattern_TypeNo2 {
            get {
                return ResourceManager.GetString("mssPattern_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssPattern_TypeNo3 {
            get {
                return ResourceManager.GetString("mssPattern_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssPattern_TypeNo4 {
            get {
                return ResourceManager.GetString("mssPattern_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mssPollutant_TypeNo1 {
            get {
                return ResourceManager.GetString("mssPollutant_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssPollutant_TypeNo2 {
            get {
                return ResourceManager.GetString("mssPollutant_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssPollutant_TypeNo3 {
            get {
                return ResourceManager.GetString("mssPollutant_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssProject_FlowRoutingNo1 {
            get {
                return ResourceManager.GetString("mssProject_FlowRoutingNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_FlowRoutingNo2 {
            get {
                return ResourceManager.GetString("mssProject_FlowRoutingNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_FlowRoutingNo3 {
            get {
                return ResourceManager.GetString("mssProject_FlowRoutingNo3", resourceCulture);
            }
        }
        
        internal static string mssProject_FlowRoutingNo4 {
            get {
                return ResourceManager.GetString("mssProject_FlowRoutingNo4", resourceCulture);
            }
        }
        
        internal static string mssProject_ForceMainEquationNo1 {
            get {
                return ResourceManager.GetString("mssProject_ForceMainEquationNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_ForceMainEquationNo2 {
            get {
                return ResourceManager.GetString("mssProject_ForceMainEquationNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeFlowRoutingNo0 {
            get {
                return ResourceManager.GetString("mssProject_IncludeFlowRoutingNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeFlowRoutingNo1 {
            get {
                return ResourceManager.GetString("mssProject_IncludeFlowRoutingNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeGroundwaterNo0 {
            get {
                return ResourceManager.GetString("mssProject_IncludeGroundwaterNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeGroundwaterNo1 {
            get {
                return ResourceManager.GetString("mssProject_IncludeGroundwaterNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeRainfallRunoffNo0 {
            get {
                return ResourceManager.GetString("mssProject_IncludeRainfallRunoffNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeRainfallRunoffNo1 {
            get {
                return ResourceManager.GetString("mssProject_IncludeRainfallRunoffNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeSnowMeltNo0 {
            get {
                return ResourceManager.GetString("mssProject_IncludeSnowMeltNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeSnowMeltNo1 {
            get {
                return ResourceManager.GetString("mssProject_IncludeSnowMeltNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeToBatchNo0 {
            get {
                return ResourceManager.GetString("mssProject_IncludeToBatchNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeToBatchNo1 {
            get {
                return ResourceManager.GetString("mssProject_IncludeToBatchNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeWaterQualityNo0 {
            get {
                return ResourceManager.GetString("mssProject_IncludeWaterQualityNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_IncludeWaterQualityNo1 {
            get {
                return ResourceManager.GetString("mssProject_IncludeWaterQualityNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_InfiltrationTypeNo1 {
            get {
                return ResourceManager.GetString("mssProject_InfiltrationTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_InfiltrationTypeNo2 {
            get {
                return ResourceManager.GetString("mssProject_InfiltrationTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_InfiltrationTypeNo3 {
            get {
                return ResourceManager.GetString("mssProject_InfiltrationTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssProject_InitialDampingNo0 {
            get {
                return ResourceManager.GetString("mssProject_InitialDampingNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_InitialDampingNo1 {
            get {
                return ResourceManager.GetString("mssProject_InitialDampingNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_InitialDampingNo2 {
            get {
                return ResourceManager.GetString("mssProject_InitialDampingNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_LinkOffsetNo1 {
            get {
                return ResourceManager.GetString("mssProject_LinkOffsetNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_LinkOffsetNo2 {
            get {
                return ResourceManager.GetString("mssProject_LinkOffsetNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_LinksNo0 {
            get {
                return ResourceManager.GetString("mssProject_LinksNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_LinksNo1 {
            get {
                return ResourceManager.GetString("mssProject_LinksNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_LinksNo2 {
            get {
                return ResourceManager.GetString("mssProject_LinksNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_NodesNo0 {
            get {
                return ResourceManager.GetString("mssProject_NodesNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_NodesNo1 {
            get {
                return ResourceManager.GetString("mssProject_NodesNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_NodesNo2 {
            get {
                return ResourceManager.GetString("mssProject_NodesNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_NormalFlowLimited1 {
            get {
                return ResourceManager.GetString("mssProject_NormalFlowLimited1", resourceCulture);
            }
        }
        
        internal static string mssProject_NormalFlowLimited2 {
            get {
                return ResourceManager.GetString("mssProject_NormalFlowLimited2", resourceCulture);
            }
        }
        
        internal static string mssProject_NormalFlowLimited3 {
            get {
                return ResourceManager.GetString("mssProject_NormalFlowLimited3", resourceCulture);
            }
        }
        
        internal static string mssProject_SubCatchmentsNo0 {
            get {
                return ResourceManager.GetString("mssProject_SubCatchmentsNo0", resourceCulture);
            }
        }
        
        internal static string mssProject_SubCatchmentsNo1 {
            get {
                return ResourceManager.GetString("mssProject_SubCatchmentsNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_SubCatchmentsNo2 {
            get {
                return ResourceManager.GetString("mssProject_SubCatchmentsNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_UnitNo1 {
            get {
                return ResourceManager.GetString("mssProject_UnitNo1", resourceCulture);
            }
        }
        
        internal static string mssProject_UnitNo2 {
            get {
                return ResourceManager.GetString("mssProject_UnitNo2", resourceCulture);
            }
        }
        
        internal static string mssProject_UnitNo3 {
            get {
                return ResourceManager.GetString("mssProject_UnitNo3", resourceCulture);
            }
        }
        
        internal static string mssProject_UnitNo4 {
            get {
                return ResourceManager.GetString("mssProject_UnitNo4", resourceCulture);
            }
        }
        
        internal static string mssProject_UnitNo5 {
            get {
                return ResourceManager.GetString("mssProject_UnitNo5", resourceCulture);
            }
        }
        
        internal static string mssProject_UnitNo6 {
            get {
                return ResourceManager.GetString("mssProject_UnitNo6", resourceCulture);
            }
        }
        
        internal static string mssProjectFALSETRUE0 {
            get {
                return ResourceManager.GetString("mssProjectFALSETRUE0", resourceCulture);
            }
        }
        
        internal static string mssProjectFALSETRUE1 {
            get {
                return ResourceManager.GetString("mssProjectFALSETRUE1", resourceCulture);
            }
        }
        
        internal static string mssProjectNOYES0 {
            get {
                return ResourceManager.GetString("mssProjectNOYES0", resourceCulture);
            }
        }
        
        internal static string mssProjectNOYES1 {
            get {
                return ResourceManager.GetString("mssProjectNOYES1", resourceCulture);
            }
        }
        
        internal static string mssProjectSaveOPEN1 {
            get {
                return ResourceManager.GetString("mssProjectSaveOPEN1", resourceCulture);
            }
        }
        
        internal static string mssProjectSaveOPEN2 {
            get {
                return ResourceManager.GetString("mssProjectSaveOPEN2", resourceCulture);
            }
        }
        
        internal static string mssPump_InitialStatusNo0 {
            get {
                return ResourceManager.GetString("mssPump_InitialStatusNo0", resourceCulture);
            }
        }
        
        internal static string mssPump_InitialStatusNo1 {
            get {
                return ResourceManager.GetString("mssPump_InitialStatusNo1", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_FormNo1 {
            get {
                return ResourceManager.GetString("mssRaingauge_FormNo1", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_FormNo2 {
            get {
                return ResourceManager.GetString("mssRaingauge_FormNo2", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_FormNo3 {
            get {
                return ResourceManager.GetString("mssRaingauge_FormNo3", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_TypeNo1 {
            get {
                return ResourceManager.GetString("mssRaingauge_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_TypeNo2 {
            get {
                return ResourceManager.GetString("mssRaingauge_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_UnitNo1 {
            get {
                return ResourceManager.GetString("mssRaingauge_UnitNo1", resourceCulture);
            }
        }
        
        internal static string mssRaingauge_UnitNo2 {
            get {
                return ResourceManager.GetString("mssRaingauge_UnitNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_AAttributeNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_AAttributeNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_AAttributeNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_AAttributeNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_AObjectNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_AObjectNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_AObjectNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_AObjectNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_AObjectNo3 {
            get {
                return ResourceManager.GetString("mssRuleD_AObjectNo3", resourceCulture);
            }
        }
        
        internal static string mssRuleD_AObjectNo4 {
            get {
                return ResourceManager.GetString("mssRuleD_AObjectNo4", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo3 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo3", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo4 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo4", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo5 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo5", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo6 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo6", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo7 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo7", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo8 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo8", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CAttibuteNo9 {
            get {
                return ResourceManager.GetString("mssRuleD_CAttibuteNo9", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CObjectNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_CObjectNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CObjectNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_CObjectNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CObjectNo3 {
            get {
                return ResourceManager.GetString("mssRuleD_CObjectNo3", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CObjectNo4 {
            get {
                return ResourceManager.GetString("mssRuleD_CObjectNo4", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CObjectNo5 {
            get {
                return ResourceManager.GetString("mssRuleD_CObjectNo5", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CObjectNo6 {
            get {
                return ResourceManager.GetString("mssRuleD_CObjectNo6", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CRelationNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_CRelationNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CRelationNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_CRelationNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CRelationNo3 {
            get {
                return ResourceManager.GetString("mssRuleD_CRelationNo3", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CRelationNo4 {
            get {
                return ResourceManager.GetString("mssRuleD_CRelationNo4", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CRelationNo5 {
            get {
                return ResourceManager.GetString("mssRuleD_CRelationNo5", resourceCulture);
            }
        }
        
        internal static string mssRuleD_CRelationNo6 {
            get {
                return ResourceManager.GetString("mssRuleD_CRelationNo6", resourceCulture);
            }
        }
        
        internal static string mssRuleD_OperatorNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_OperatorNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_OperatorNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_OperatorNo2", resourceCulture);
            }
        }
        
        internal static string mssRuleD_OperatorNo3 {
            get {
                return ResourceManager.GetString("mssRuleD_OperatorNo3", resourceCulture);
            }
        }
        
        internal static string mssRuleD_OperatorNo4 {
            get {
                return ResourceManager.GetString("mssRuleD_OperatorNo4", resourceCulture);
            }
        }
        
        internal static string mssRuleD_OperatorNo5 {
            get {
                return ResourceManager.GetString("mssRuleD_OperatorNo5", resourceCulture);
            }
        }
        
        internal static string mssRuleD_TypeNo1 {
            get {
                return ResourceManager.GetString("mssRuleD_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssRuleD_TypeNo2 {
            get {
                return ResourceManager.GetString("mssRuleD_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo1 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo10 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo10", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo2 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo3 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo4 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo5 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo5", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo6 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo6", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo7 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo7", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo8 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo8", resourceCulture);
            }
        }
        
        internal static string mssTab_TypeNo9 {
            get {
                return ResourceManager.GetString("mssTab_TypeNo9", resourceCulture);
            }
        }
        
        internal static string MsStatusTable_Field_Name {
            get {
                return ResourceManager.GetString("MsStatusTable_Field_Name", resourceCulture);
            }
        }
        
        internal static string mssTemperature_ADCNo1 {
            get {
                return ResourceManager.GetString("mssTemperature_ADCNo1", resourceCulture);
            }
        }
        
        internal static string mssTemperature_ADCNo2 {
            get {
                return ResourceManager.GetString("mssTemperature_ADCNo2", resourceCulture);
            }
        }
        
        internal static string mssTemperature_StartNo0 {
            get {
                return ResourceManager.GetString("mssTemperature_StartNo0", resourceCulture);
            }
        }
        
        internal static string mssTemperature_StartNo1 {
            get {
                return ResourceManager.GetString("mssTemperature_StartNo1", resourceCulture);
            }
        }
        
        internal static string mssTemperature_TypeNo1 {
            get {
                return ResourceManager.GetString("mssTemperature_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssTemperature_TypeNo2 {
            get {
                return ResourceManager.GetString("mssTemperature_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssTemperature_TypeNo3 {
            get {
                return ResourceManager.GetString("mssTemperature_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssTemperature_WindSpeedTypeNo1 {
            get {
                return ResourceManager.GetString("mssTemperature_WindSpeedTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssTemperature_WindSpeedTypeNo2 {
            get {
                return ResourceManager.GetString("mssTemperature_WindSpeedTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssTemperature_WindSpeedTypeNo3 {
            get {
                return ResourceManager.GetString("mssTemperature_WindSpeedTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssTimeSeries_TimeSeriesTypeNo1 {
            get {
                return ResourceManager.GetString("mssTimeSeries_TimeSeriesTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssTimeSeries_TimeSeriesTypeNo2 {
            get {
                return ResourceManager.GetString("mssTimeSeries_TimeSeriesTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssTimeseries_TypeNo1 {
            get {
                return ResourceManager.GetString("mssTimeseries_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssTimeseries_TypeNo2 {
            get {
                return ResourceManager.GetString("mssTimeseries_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssTimeseries_TypeNo3 {
            get {
                return ResourceManager.GetString("mssTimeseries_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssTimeseries_TypeNo4 {
            get {
                return ResourceManager.GetString("mssTimeseries_TypeNo4", resourceCulture);
            }
        }
        
        internal static string mssTimeseries_TypeNo5 {
            get {
                return ResourceManager.GetString("mssTimeseries_TypeNo5", resourceCulture);
            }
        }
        
        internal static string mssTimeseries_TypeNo6 {
            get {
                return ResourceManager.GetString("mssTimeseries_TypeNo6", resourceCulture);
            }
        }
        
        internal static string mssWashoff_FuncTypeNo1 {
            get {
                return ResourceManager.GetString("mssWashoff_FuncTypeNo1", resourceCulture);
            }
        }
        
        internal static string mssWashoff_FuncTypeNo2 {
            get {
                return ResourceManager.GetString("mssWashoff_FuncTypeNo2", resourceCulture);
            }
        }
        
        internal static string mssWashoff_FuncTypeNo3 {
            get {
                return ResourceManager.GetString("mssWashoff_FuncTypeNo3", resourceCulture);
            }
        }
        
        internal static string mssWeir_FlapGateNo0 {
            get {
                return ResourceManager.GetString("mssWeir_FlapGateNo0", resourceCulture);
            }
        }
        
        internal static string mssWeir_FlapGateNo1 {
            get {
                return ResourceManager.GetString("mssWeir_FlapGateNo1", resourceCulture);
            }
        }
        
        internal static string mssWeir_TypeNo1 {
            get {
                return ResourceManager.GetString("mssWeir_TypeNo1", resourceCulture);
            }
        }
        
        internal static string mssWeir_TypeNo2 {
            get {
                return ResourceManager.GetString("mssWeir_TypeNo2", resourceCulture);
            }
        }
        
        internal static string mssWeir_TypeNo3 {
            get {
                return ResourceManager.GetString("mssWeir_TypeNo3", resourceCulture);
            }
        }
        
        internal static string mssWeir_TypeNo4 {
            get {
                return ResourceManager.GetString("mssWeir_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo1 {
            get {
                return ResourceManager.GetString("msTab_TypeNo1", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo10 {
            get {
                return ResourceManager.GetString("msTab_TypeNo10", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo11 {
            get {
                return ResourceManager.GetString("msTab_TypeNo11", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo12 {
            get {
                return ResourceManager.GetString("msTab_TypeNo12", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo13 {
            get {
                return ResourceManager.GetString("msTab_TypeNo13", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo14 {
            get {
                return ResourceManager.GetString("msTab_TypeNo14", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo15 {
            get {
                return ResourceManager.GetString("msTab_TypeNo15", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo2 {
            get {
                return ResourceManager.GetString("msTab_TypeNo2", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo3 {
            get {
                return ResourceManager.GetString("msTab_TypeNo3", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo31 {
            get {
                return ResourceManager.GetString("msTab_TypeNo31", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo4 {
            get {
                return ResourceManager.GetString("msTab_TypeNo4", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo5 {
            get {
                return ResourceManager.GetString("msTab_TypeNo5", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo50 {
            get {
                return ResourceManager.GetString("msTab_TypeNo50", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo51 {
            get {
                return ResourceManager.GetString("msTab_TypeNo51", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo6 {
            get {
                return ResourceManager.GetString("msTab_TypeNo6", resourceCulture);
            }
        }
        
        internal static string msTab_TypeNo99 {
            get {
                return ResourceManager.GetString("msTab_TypeNo99", resourceCulture);
            }
        }
        
        internal static string MsTabDTable_DT {
            get {
                return ResourceManager.GetString("MsTabDTable_DT", resourceCulture);
            }
        }
        
        internal static string MsTabDTable_Val1 {
            get {
                return ResourceManager.GetString("MsTabDTable_Val1", resourceCulture);
            }
        }
        
        internal static string MsTabDTable_Val2 {
            get {
                return ResourceManager.GetString("MsTabDTable_Val2", resourceCulture);
            }
        }
        
        internal static string MsTabDTable_Val3 {
            get {
                return ResourceManager.GetString("MsTabDTable_Val3", resourceCulture);
            }
        }
        
        internal static string MsTabDTableDescription {
            get {
                return ResourceManager.GetString("MsTabDTableDescription", resourceCulture);
            }
        }
        
        internal static string MsTabTableDescription {
            get {
                return ResourceManager.GetString("MsTabTableDescription", resourceCulture);
            }
        }
        
        internal static string MsTabTableDisplayName {
            get {
                return ResourceManager.GetString("MsTabTableDisplayName", resourceCulture);
            }
        }
        
        internal static string mStation1 {
            get {
                return ResourceManager.GetString("mStation1", resourceCulture);
            }
        }
        
        internal static string mStation2 {
            get {
                return ResourceManager.GetString("mStation2", resourceCulture);
            }
        }
        
        internal static string mStation3 {
            get {
                return ResourceManager.GetString("mStation3", resourceCulture);
            }
        }
        
        internal static string MStationConnectTable_Location_Id {
            get {
                return ResourceManager.GetString("MStationConnectTable_Location_Id", resourceCulture);
            }
        }
        
        internal static string MStationConnectTable_Station_Id {
            get {
                return ResourceManager.GetString("MStationConnectTable_Station_Id", resourceCulture);
            }
        }
        
        internal static string mStationLocationType1 {
            get {
                return ResourceManager.GetString("mStationLocationType1", resourceCulture);
            }
        }
        
        internal static string mStationLocationType2 {
            get {
                return ResourceManager.GetString("mStationLocationType2", resourceCulture);
            }
        }
        
        internal static string mStationLocationType3 {
            get {
                return ResourceManager.GetString("mStationLocationType3", resourceCulture);
            }
        }
        
        internal static string mStationLocationType4 {
            get {
                return ResourceManager.GetString("mStationLocationType4", resourceCulture);
            }
        }
        
        internal static string mStationLocationType5 {
            get {
                return ResourceManager.GetString("mStationLocationType5", resourceCulture);
            }
        }
        
        internal static string mStationLocationType6 {
            get {
                return ResourceManager.GetString("mStationLocationType6", resourceCulture);
            }
        }
        
        internal static string MStationTable_Data_Source {
            get {
                return ResourceManager.GetString("MStationTable_Data_Source", resourceCulture);
            }
        }
        
        internal static string MStationTable_Invalid_locate_ID {
            get {
                return ResourceManager.GetString("MStationTable_Invalid_locate_ID", resourceCulture);
            }
        }
        
        internal static string MStationTable_Location_ID {
            get {
                return ResourceManager.GetString("MStationTable_Location_ID", resourceCulture);
            }
        }
        
        internal static string MStationTable_Model_connection {
            get {
                return ResourceManager.GetString("MStationTable_Model_connection", resourceCulture);
            }
        }
        
        internal static string MStatusCode_As_built_drawings {
            get {
                return ResourceManager.GetString("MStatusCode_As_built_drawings", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Calibrated {
            get {
                return ResourceManager.GetString("MStatusCode_Calibrated", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Category {
            get {
                return ResourceManager.GetString("MStatusCode_Category", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Code {
            get {
                return ResourceManager.GetString("MStatusCode_Code", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Code_name {
            get {
                return ResourceManager.GetString("MStatusCode_Code_name", resourceCulture);
            }
        }
        
        internal static string MStatusCode_Combined {
            get {
                return ResourceManager.GetString("MStatusCode_Combined", resourceCulture);
            }
        }
    }
}
