/*
 * Data contract, built on mu_Base, for a record of integer codes, three string identifiers,
 * numeric values and clock-time parts. Nulls are skipped on write, and because IsRequired is not
 * set, absent members stay null on read.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
/// <summary>
/// Name and Namespace fix the wire name, so renaming the class leaves it unchanged, but editing
/// these strings breaks matching with existing peers.
/// </summary>
[DataContract(Name = "mw_Control", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_Control : mu_Base
{
	[DataMember(EmitDefaultValue=false)]
	public int? ConditionNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? LinkTypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? SettingNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string JunctionID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string PipeID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string ControlJunctionID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? SetValue { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? CLevel { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? TValue { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? TimeUnitsNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? ClockTimeUnitsNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? ClockTimeHrs { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? ClockTimeMin { get; set; }
	/// <summary>
	/// The wire name is taken from the property name exactly as spelled, so renaming this property
	/// changes the contract.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public string Desription { get; set; }
}
}
