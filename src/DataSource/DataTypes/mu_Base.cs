/*
 * Defines the base data contract shared by the record types: an MUID string, an integer AltID and
 * a dictionary of user-defined column values, with IMUData implemented. Each KnownType attribute
 * registers one derived type with the data contract serializer. That lets an instance of the type
 * be serialized and read back where a member is declared as mu_Base. A derived type missing from
 * this list is rejected by the serializer when sent that way, so every new record type needs its
 * own line here.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using LANNOLOR.Amelia.DataModule.Interface.Services;

    /// <summary>
    /// Base type for all data types
    /// </summary>
    [KnownType(typeof(mw_Control))]
    [KnownType(typeof(mw_Project))]
    [KnownType(typeof(mw_MDemand))]
    [KnownType(typeof(m_Selection))]
    [KnownType(typeof(m_Configuration))]
    [KnownType(typeof(m_Measurement))]
    [KnownType(typeof(m_Status))]
    [KnownType(typeof(m_StatusCode))]
    [KnownType(typeof(m_Media))]
    [KnownType(typeof(m_Bookmark))]
    [KnownType(typeof(msm_HtmlSummary))]
    [KnownType(typeof(ms_TabD))]
    [KnownType(typeof(msm_2DOverland))]
    [KnownType(typeof(msm_OnGradeD))]
    [KnownType(typeof(msm_LIDcontrol))]
    [KnownType(typeof(msm_LIDusage))]
    [KnownType(typeof(ms_2DBoundary))]
    [KnownType(typeof(msm_OnGrade))]
    [KnownType(typeof(ms_DPPatternD))]
    [KnownType(typeof(ms_DPProfileD))]
    [KnownType(typeof(ms_DPSchedule))]
    [KnownType(typeof(ms_DPSpecDay))]
    [KnownType(typeof(ms_DPPattern))]
    [KnownType(typeof(ms_DPProfile))]
    [KnownType(typeof(ms_Tab))]
    [KnownType(typeof(ms_CRS))]
    [KnownType(typeof(ms_CRSD))]
    [KnownType(typeof(ms_ProcessedCRSD))]
    [KnownType(typeof(ms_Topo))]
    [KnownType(typeof(ms_TopoD))]
    [KnownType(typeof(ms_2DInitialCondition))]
    [KnownType(typeof(ms_2DBedResistance))]
    [KnownType(typeof(ms_Material))]
    [KnownType(typeof(msm_LTSInit))]
    [KnownType(typeof(msm_Option))]
    [KnownType(typeof(msm_HParC))]
    [KnownType(typeof(msm_HParRDII))]
    [KnownType(typeof(msm_HParA))]
    [KnownType(typeof(msm_HParB))]
    [KnownType(typeof(msm_LTSRunM))]
    [KnownType(typeof(msm_LTSRunS))]
    [KnownType(typeof(msm_LossPar))]
    [KnownType(typeof(msm_RRProject))]
    [KnownType(typeof(msm_RTC))]
    [KnownType(typeof(msm_RTCPID))]
    [KnownType(typeof(msm_RTCRule))]
    [KnownType(typeof(msm_RTCSensor))]
    [KnownType(typeof(msm_ECOLABTemplate))]
    [KnownType(typeof(msm_ECOLABComponent))]
    [KnownType(typeof(msm_ECOLABCoeff))]
    [KnownType(typeof(msm_ECOLABForcing))]
    [KnownType(typeof(msm_ADComponent))]
    [KnownType(typeof(msm_ADComponentIni))]
    [KnownType(typeof(msm_ADDispersion))]
    [KnownType(typeof(msm_ADDispersionLocal))]
    [KnownType(typeof(msm_WQBoundaryProperties))]
    [KnownType(typeof(msm_BBoundary))]
    [KnownType(typeof(msm_RS))]
    [KnownType(typeof(msm_ResultSelectionQuantity))]
    [KnownType(typeof(msm_SWQPollutant))]
    [KnownType(typeof(msm_HDProject))]
    [KnownType(typeof(msm_LTSInito))]
    [KnownType(typeof(msm_LTSJobStart))]
    [KnownType(typeof(msm_LTSJobStop))]
    [KnownType(typeof(msm_LTSResult))]
    [KnownType(typeof(msm_LTSResultLocal))]
    [DataContract(Name = "mu_Base", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class mu_Base : IMUData
    {
        /// <summary>
        /// MUID is a string Id, used in MIKE Urban+
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public virtual string MUID { get; set; }
        
        /// <summary>
        /// AltID is a non-nullable int, so with EmitDefaultValue false a value of 0 is omitted and
        /// read back as 0, making 0 and never-set indistinguishable. The virtual modifiers on MUID
        /// and AltID let derived types override them. UserDefinedFieldsData below is a
        /// Dictionary&lt;string, object&gt;: a null dictionary is omitted while an empty one is
        /// written. Its object values are serialized by their runtime types, which must be known to
        /// the serializer.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public virtual int AltID { get; set; }

        /// <summary>
        /// Contains all extra table columns added by the user.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Dictionary<string, object> UserDefinedFieldsData { get; set; }
    }
}
