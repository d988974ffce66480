/*
 * Record derived from mu_Base with a type number, a range selection string, demand and population
 * values and a description; null members are omitted when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "mw_ZoneDef", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class mw_ZoneDef : mu_Base
    {

        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string RangeSelection { get; set; }

        /// <summary>
        /// A Demand or Population of 0.0 is still written, since only null is the default of
        /// double?.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? Demand { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Population { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

    }
}
