namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        internal static string MsmRSTableDescription {
            get {
                return ResourceManager.GetString("MsmRSTableDescription", resourceCulture);
            }
        }
        
        internal static string MsmRSTable_Save_Hour {
            get {
                return ResourceManager.GetString("MsmRSTable_Save_Hour", resourceCulture);
            }
        }
        
        internal static string MsmRSTable_Save_Min {
            get {
                return ResourceManager.GetString("MsmRSTable_Save_Min", resourceCulture);
            }
        }
        
        internal static string MsmRSTable_Save_Sec {
            get {
                return ResourceManager.GetString("MsmRSTable_Save_Sec", resourceCulture);
            }
        }
        
        internal static string MsmRSTable_Saving_period_and_frequency {
            get {
                return ResourceManager.GetString("MsmRSTable_Saving_period_and_frequency", resourceCulture);
            }
        }
        
        internal static string MsmRSTable_Selection_definition {
            get {
                return ResourceManager.GetString("MsmRSTable_Selection_definition", resourceCulture);
            }
        }
        
        internal static string MsmRSTable_Use_Sim__Period {
            get {
                return ResourceManager.GetString("MsmRSTable_Use_Sim__Period", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTableDescription {
            get {
                return ResourceManager.GetString("MsmRTCPIDTableDescription", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTable_Alpha1 {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Alpha1", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTable_Alpha2 {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Alpha2", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTable_Alpha3D {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Alpha3D", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTable_Derivation {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Derivation", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTable_Integration {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Integration", resourceCulture);
            }
        }
        
        internal static string MsmRTCPIDTable_Proportionality {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Proportionality", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTableDescription {
            get {
                return ResourceManager.GetString("MsmRTCRuleTableDescription", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_Block_Time {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Block_Time", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_Gate_Position {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Gate_Position", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_PID_Input {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_PID_Input", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_PID_Set_Action {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_PID_Set_Action", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_Parameters_ID {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Parameters_ID", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_Valve_Opening {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Valve_Opening", resourceCulture);
            }
        }
        
        internal static string MsmRTCRuleTable_Weir_Level {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Weir_Level", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Component_ID {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Component_ID", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Link_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Link_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Link_chainage_is_invalid {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Link_chainage_is_invalid", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Orifice_ID {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Orifice_ID", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Rule_ID {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Rule_ID", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Rule_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Rule_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_Sensor {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Sensor", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_TS_FileName {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_TS_FileName", resourceCulture);
            }
        }
        
        internal static string MsmRTCSensorTable_TS_ItemName {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_TS_ItemName", resourceCulture);
            }
        }
        
        internal static string MsmRTCTable_OrificeWeir_ID {
            get {
                return ResourceManager.GetString("MsmRTCTable_OrificeWeir_ID", resourceCulture);
            }
        }
        
        internal static string MsmRTCTable_OrifriceGate_ID {
            get {
                return ResourceManager.GetString("MsmRTCTable_OrifriceGate_ID", resourceCulture);
            }
        }
        
        internal static string MsmRTCTable_Structure_Type {
            get {
                return ResourceManager.GetString("MsmRTCTable_Structure_Type", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_ADWPini {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_ADWPini", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_ADWPmin {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_ADWPmin", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_ComponentID {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_ComponentID", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_EventThreshold {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_EventThreshold", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_FRCConc {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_FRCConc", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_FRCDataSetID {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_FRCDataSetID", resourceCulture);
            }
        }
        
        internal static string MsmSWQPollutant_K {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_K", resourceCulture);
            }
        }
    }
}
