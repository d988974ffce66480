/*
 * Holds two string IDs, CaptureID and QQRelationID, with a nullable integer Sqn and a nullable
 * double Slope. It derives from mu_Base rather than mu_GeomBase, and any member left null is
 * omitted when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_OnGradeD",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_OnGradeD : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string CaptureID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? Sqn { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? Slope { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string QQRelationID { get; set; }
		#endregion
	}
}
