/*
 * Keeps one parameter set of capacities, losses, conductivities and times as optional values,
 * serialized under the msm_HParC contract, where each null member is left out.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "msm_HParC", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_HParC : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public double? MaxCap { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Rfactor { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Iloss { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Lagtime { get; set; }
        /// <summary>
        /// InfiltrNo is the only int? here; as with the doubles, 0 is written while null is
        /// skipped.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? InfiltrNo { get; set; }
        /// <summary>
        /// MinCap and MaxCap are stored independently, with no order kept between them.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? MinCap { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? WetCond { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? DryCond { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? Ctime { get; set; }
    }
}
