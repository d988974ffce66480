/*
 * Record derived from mu_Base that pairs two nullable numbers with a name; null members are
 * skipped when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "m_StatusCode", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_StatusCode : mu_Base
    {
        /// <summary>
        /// A value of 0 here is still written, since only null is the default of int?.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? StatusCodeTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? StatusCodeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string StatusCodeName { get; set; }
    }
}
