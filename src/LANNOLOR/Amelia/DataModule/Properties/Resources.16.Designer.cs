namespace LANNOLOR.Amelia.DataModule.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the Msm RS table.
        /// </summary>
        internal static string MsmRSTableDescription {
            get {
                return ResourceManager.GetString("MsmRSTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Hour.
        /// </summary>
        internal static string MsmRSTable_Save_Hour {
            get {
                return ResourceManager.GetString("MsmRSTable_Save_Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Min.
        /// </summary>
        internal static string MsmRSTable_Save_Min {
            get {
                return ResourceManager.GetString("MsmRSTable_Save_Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Sec.
        /// </summary>
        internal static string MsmRSTable_Save_Sec {
            get {
                return ResourceManager.GetString("MsmRSTable_Save_Sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving period and frequency.
        /// </summary>
        internal static string MsmRSTable_Saving_period_and_frequency {
            get {
                return ResourceManager.GetString("MsmRSTable_Saving_period_and_frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection definition.
        /// </summary>
        internal static string MsmRSTable_Selection_definition {
            get {
                return ResourceManager.GetString("MsmRSTable_Selection_definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Sim. Period.
        /// </summary>
        internal static string MsmRSTable_Use_Sim__Period {
            get {
                return ResourceManager.GetString("MsmRSTable_Use_Sim__Period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the Msm RTCPID table.
        /// </summary>
        internal static string MsmRTCPIDTableDescription {
            get {
                return ResourceManager.GetString("MsmRTCPIDTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alpha 1.
        /// </summary>
        internal static string MsmRTCPIDTable_Alpha1 {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Alpha1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alpha 2.
        /// </summary>
        internal static string MsmRTCPIDTable_Alpha2 {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Alpha2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alpha 3 D.
        /// </summary>
        internal static string MsmRTCPIDTable_Alpha3D {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Alpha3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Derivation.
        /// </summary>
        internal static string MsmRTCPIDTable_Derivation {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Derivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Integration.
        /// </summary>
        internal static string MsmRTCPIDTable_Integration {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Integration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proportionality.
        /// </summary>
        internal static string MsmRTCPIDTable_Proportionality {
            get {
                return ResourceManager.GetString("MsmRTCPIDTable_Proportionality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the Msm RTC rule table.
        /// </summary>
        internal static string MsmRTCRuleTableDescription {
            get {
                return ResourceManager.GetString("MsmRTCRuleTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block Time.
        /// </summary>
        internal static string MsmRTCRuleTable_Block_Time {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Block_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gate Position.
        /// </summary>
        internal static string MsmRTCRuleTable_Gate_Position {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Gate_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PID Input.
        /// </summary>
        internal static string MsmRTCRuleTable_PID_Input {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_PID_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PID Set Action.
        /// </summary>
        internal static string MsmRTCRuleTable_PID_Set_Action {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_PID_Set_Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters ID.
        /// </summary>
        internal static string MsmRTCRuleTable_Parameters_ID {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Parameters_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve Opening.
        /// </summary>
        internal static string MsmRTCRuleTable_Valve_Opening {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Valve_Opening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weir Level.
        /// </summary>
        internal static string MsmRTCRuleTable_Weir_Level {
            get {
                return ResourceManager.GetString("MsmRTCRuleTable_Weir_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component ID.
        /// </summary>
        internal static string MsmRTCSensorTable_Component_ID {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Component_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link ID should not be empty.
        /// </summary>
        internal static string MsmRTCSensorTable_Link_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Link_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link chainage is invalid.
        /// </summary>
        internal static string MsmRTCSensorTable_Link_chainage_is_invalid {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Link_chainage_is_invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orifice ID.
        /// </summary>
        internal static string MsmRTCSensorTable_Orifice_ID {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Orifice_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule ID.
        /// </summary>
        internal static string MsmRTCSensorTable_Rule_ID {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Rule_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule ID should not be empty.
        /// </summary>
        internal static string MsmRTCSensorTable_Rule_ID_should_not_be_empty {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Rule_ID_should_not_be_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor.
        /// </summary>
        internal static string MsmRTCSensorTable_Sensor {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TS FileName.
        /// </summary>
        internal static string MsmRTCSensorTable_TS_FileName {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_TS_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TS ItemName.
        /// </summary>
        internal static string MsmRTCSensorTable_TS_ItemName {
            get {
                return ResourceManager.GetString("MsmRTCSensorTable_TS_ItemName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OrificeWeir ID.
        /// </summary>
        internal static string MsmRTCTable_OrificeWeir_ID {
            get {
                return ResourceManager.GetString("MsmRTCTable_OrificeWeir_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OrifriceGate ID.
        /// </summary>
        internal static string MsmRTCTable_OrifriceGate_ID {
            get {
                return ResourceManager.GetString("MsmRTCTable_OrifriceGate_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Structure Type.
        /// </summary>
        internal static string MsmRTCTable_Structure_Type {
            get {
                return ResourceManager.GetString("MsmRTCTable_Structure_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ADWPini.
        /// </summary>
        internal static string MsmSWQPollutant_ADWPini {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_ADWPini", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ADWPmin.
        /// </summary>
        internal static string MsmSWQPollutant_ADWPmin {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_ADWPmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component ID.
        /// </summary>
        internal static string MsmSWQPollutant_ComponentID {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_ComponentID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event threshold.
        /// </summary>
        internal static string MsmSWQPollutant_EventThreshold {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_EventThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FRCConc.
        /// </summary>
        internal static string MsmSWQPollutant_FRCConc {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_FRCConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FRC data set ID.
        /// </summary>
        internal static string MsmSWQPollutant_FRCDataSetID {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_FRCDataSetID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to K.
        /// </summary>
        internal static string MsmSWQPollutant_K {
            get {
                return ResourceManager.GetString("MsmSWQPollutant_K", resourceCulture);
            }
        }
    }
}
