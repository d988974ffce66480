/*
 * Data contract on mu_Base with a PatternId string, an optional start and end DateTime, a factor
 * and a description, each dropped from output when null.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{

[DataContract(Name = "mw_SpecDay", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_SpecDay : mu_Base
{
	[DataMember(EmitDefaultValue=false)]
	public string PatternId { get; set; }
	/// <summary>
	/// StartDate and EndDate are separate nullable values, so either one may be sent without the
	/// other.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public DateTime? StartDate { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public DateTime? EndDate { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Factor { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
}
}
