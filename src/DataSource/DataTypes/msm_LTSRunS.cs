/*
 * Repeats the condition and location members of msm_LTSJobStart but carries StopValue and StopTime
 * in place of the start fields. The two are independent types that share only mu_Base, so a change
 * to one layout is not reflected in the other.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSRunS",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSRunS : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? ConditionNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? LocationNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string LocationID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StopValue { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StopTime { get; set; }
		#endregion
	}
}
