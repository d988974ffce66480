/*
 * Data contract on mu_Base carrying a PatternId string, a sequence number, an optional absolute
 * DateTime, a relative time and a multiplier, each left out of output when null.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{

[DataContract(Name = "mw_PPatternD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_PPatternD : mu_Base
{
	[DataMember(EmitDefaultValue=false)]
	public string PatternId { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? Sqn { get; set; }
	/// <summary>
	/// DataContractSerializer writes a DateTime together with its Kind: Utc gets a Z suffix, Local
	/// gets an offset and Unspecified gets neither.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public DateTime? AbsDateTime { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? RelativeTime { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Multiplier { get; set; }
}
}
