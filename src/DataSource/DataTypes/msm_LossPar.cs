/*
 * Holds four nullable integer codes and one nullable double coefficient under the msm_LossPar
 * contract. The integer members have no enum mapping here, so this class does not enforce their
 * allowed values; any of the five may be null and is then omitted.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LossPar",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LossPar : mu_Base
    {
        #region PropertyMethodsAndData

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public int? OutletShapeNo { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public int? CoeffNo { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public double? Coeff { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public int? EffAreaNo { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public int? LimitNo { get; set; }
        #endregion
    }
}
