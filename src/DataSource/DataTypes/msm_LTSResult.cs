/*
 * Declares a data contract made of five nullable integers. Because EmitDefaultValue is false, a
 * member set to 0 is still written while a null member is dropped, so a reader can tell an
 * explicit zero from an unset value.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSResult",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSResult : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Dth { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? DtQV { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? DtQTn { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? EmissionsNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? StatFrequencyNo { get; set; }
		#endregion
	}
}
