/*
 * Data contract for a record with a TypeNo and LocationNo, six location ID strings for different
 * element kinds, plus ComponentID, RuleID, time-series file and item names, a Chainage and a
 * Description. Every member is optional, and only non-null members appear in serialized output.
 * The class does not tie the numeric fields to which ID strings are filled.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_RTCSensor", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_RTCSensor : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? LocationNo { get; set; }

        /// <summary>
        /// The six location ID strings sit side by side. Any combination may be set, and each
        /// non-null one is serialized, including an empty string, since only null is treated as the
        /// default.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string NodeLocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string LinkLocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string WeirLocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string OrificeLocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ValveLocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string PumpLocationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ComponentID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string RuleID { get; set; }

        /// <summary>
        /// TSFileName and TSItemName are plain strings; the class does not check that the file or
        /// item exists.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string TSFileName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string TSItemName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Chainage { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }
    }
}
