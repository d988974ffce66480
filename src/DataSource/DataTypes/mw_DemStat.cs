/*
 * Data contract on mu_Base holding a zone key, a record type and a category, with optional
 * average, maximum, minimum and sum values and their New counterparts. Null members are not
 * written.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_DemStat", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_DemStat : mu_Base
{
	/// <summary>
	/// DataContractSerializer builds instances without running a constructor, so a property
	/// initializer added here would not apply to values read back.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? ZoneType { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string ZoneID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? RecTypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Category { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? AvgDemand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? MaxDemand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? MinDemand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? SumDemand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? NewAvgDemand { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? NewSumDemand { get; set; }
}
}
