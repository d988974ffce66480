/*
 * Data contract on mu_GeomBase with descriptive strings and a set of optional numeric and code
 * values; every member is dropped from output when null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_Junction", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_Junction : mu_GeomBase
{
	[DataMember(EmitDefaultValue=false)]
	public string Asset { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string DataSource { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? Element_S { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Elev { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Z { get; set; }
	/// <summary>
	/// TypeNo is a plain nullable int, and nothing in this type restricts its range.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? TypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? DemCoeff { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? MinPre { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? EstHeight { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Em_FlowCoeff { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? FFPREREQ { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? FFFLOREQ { get; set; }
	/// <summary>
	/// Member order is ordinal by name, and lowercase letters sort after all uppercase ones, so gF
	/// and smF are written after Z, at the end of this type's members.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public double? gF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? smF { get; set; }
}
}
