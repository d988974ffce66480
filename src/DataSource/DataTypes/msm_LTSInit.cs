/*
 * Holds two nullable numbers, a file name string and a nullable DateTime under a fixed contract
 * name, each left out of the output when null; the using System directive serves only the DateTime
 * member.
 */
using System;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
	[System.Runtime.Serialization.DataContract(Name = "msm_LTSInit",
		   Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_LTSInit : mu_Base
	{
		#region PropertyMethodsAndData

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitFrom { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public double? InitTo { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public string HotStartFilename { get; set; }
		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public DateTime? InitDate { get; set; }
		#endregion
	}
}
