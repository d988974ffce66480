/*
 * Holds one parameter set of optional doubles arranged as families (Wet, Storage, InfMax, InfMin,
 * InfExpWet, InfExpDry, Manning), each split into slope or size variants, serialized under the
 * msm_HParB contract. Only non-null values are written, so a partly filled set round-trips with
 * its gaps kept as null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name="msm_HParB", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_HParB : mu_Base
    {
        /// <summary>
        /// Wet and Manning have Steep, Flat, Small, Medium and Large variants, Storage has Flat,
        /// Small, Medium and Large, and the four Inf families have only Small, Medium and Large.
        /// Because the families do not share one variant list, code that walks the variants must
        /// handle each family's set.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? WetSteep { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? WetFlat { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? WetSmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? WetMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? WetLarge { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? StorageFlat { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? StorageSmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? StorageMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? StorageLarge { get; set; }
        /// <summary>
        /// No member checks an InfMax value against the matching InfMin value; each is stored as
        /// given.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? InfMaxSmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfMaxMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfMaxLarge { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfMinSmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfMinMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfMinLarge { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfExpWetSmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfExpWetMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfExpWetLarge { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfExpDrySmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfExpDryMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? InfExpDryLarge { get; set; }
        /// <summary>
        /// Because members are written alphabetically, the Manning values appear on the wire in
        /// name order, not in this declaration order.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? ManningSteep { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? ManningFlat { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? ManningSmall { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? ManningMedium { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public double? ManningLarge { get; set; }
    }
}
