/*
 * Wraps a single nullable integer in a named data contract; when InitCondNo is null the member is
 * left out of the serialized form entirely.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSInito",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSInito : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? InitCondNo { get; set; }
		#endregion
	}
}
