/*
 * Record derived from mu_Base with a component ID, a connection type number, a node ID, a node
 * list file name and a local initial value; null members are omitted on serialization.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "msm_ADComponentIni", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_ADComponentIni : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string ComponentID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? ConnectionTypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string NodeID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string NodeListFile { get; set; }

        /// <summary>
        /// A value of 0.0 is serialized; only null is dropped.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? InitCondLocalValue { get; set; }
    }
}
