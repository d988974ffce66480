/*
 * Pairs a condition number and a location, given both as a number and as a string ID, with a start
 * value and a start time. Each member is nullable and omitted when null, so the numeric and string
 * location forms can be filled independently.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSJobStart",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSJobStart : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? ConditionNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public int? LocationNo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string LocationID { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StartValue { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? StartTime { get; set; }
		#endregion
	}
}
