/*
 * Carries only a nullable stop value and stop time under the msm_LTSJobStop contract; either one
 * can be omitted independently, because null members are not emitted.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSJobStop",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSJobStop : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StopValue { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StopTime { get; set; }
		#endregion
	}
}
