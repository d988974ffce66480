/*
 * Data contract on mu_Base that pairs a JunctionID string with an optional demand, coefficient,
 * category, pattern identifier and generation code; null members are left out of output.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_MDemand", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_MDemand : mu_Base
{
	[DataMember(EmitDefaultValue=false)]
	public string JunctionID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Demand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? DemCoeff { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Category { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string PatternID { get; set; }
	/// <summary>
	/// GenerateTypeNo is a nullable int with no range check in this type.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? GenerateTypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
}
}
