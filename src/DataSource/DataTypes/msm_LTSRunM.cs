/*
 * Holds five string slots, Condition1 through Condition5, as separate data members rather than a
 * collection, so each is serialized under its own element name and a null slot is simply absent.
 * Adding a sixth slot means adding another property, since nothing in this class indexes them.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSRunM",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSRunM : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Condition1 { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Condition2 { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Condition3 { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Condition4 { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string Condition5 { get; set; }
		#endregion
	}
}
