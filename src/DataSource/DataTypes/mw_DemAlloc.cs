/*
 * Data contract, built on mu_GeomBase, for a record of codes, string identifiers and category text
 * plus several optional numeric values. Each member is omitted from output when null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_DemAlloc", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_DemAlloc : mu_GeomBase
{
	/// <summary>
	/// Members come after the base type's and then in ordinal name order, so ConnectionTypeNo is
	/// written before Demand.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? ConnectionTypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string JunctionID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string PipeID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Pattern { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Dem_category { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Dem_Location { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Dem_Owner { get; set; }
	/// <summary>
	/// The default of a double? is null, not zero, so a Demand of 0.0 is still written and only a
	/// null one is dropped.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public double? Demand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? EstHeight { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Elevation { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Metered_Demand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
}
}
