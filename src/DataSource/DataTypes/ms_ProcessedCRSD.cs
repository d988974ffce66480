/*
 * Serializable data contract, built on mu_Base, for one record with a string key, a sequence
 * number and six optional numeric values. Every member uses EmitDefaultValue=false, so a null
 * property is left out of the serialized form.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "ms_ProcessedCRSD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class ms_ProcessedCRSD : mu_Base
{
	/// <summary>
	/// No Order is set, so members are written after the base type's and then in ordinal name
	/// order; AdditionalSurfaceArea therefore comes before CrsId.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public string CrsId { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? Sqn { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Level { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? FlowArea { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Radii { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? StorageWidth { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? AdditionalSurfaceArea { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? ResistanceFactor { get; set; }
}
}
