/*
 * Data contract on mu_GeomBase for a record with from and to node identifiers, descriptive
 * strings, a CDate, four coefficients, dimensions, grouping and zone strings, status codes and two
 * further coefficients. Every member is nullable and is skipped on write when null, so a partly
 * filled instance serializes only the values that are set.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{

[DataContract(Name = "mw_Pipe", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_Pipe : mu_GeomBase
{
	[DataMember(EmitDefaultValue=false)]
	public string Asset { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string DataSource { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? Element_S { get; set; }
	/// <summary>
	/// The leading underscore sorts after all uppercase letters in ordinal order, so _FromNodeID
	/// and _ToNodeID are the last of this type's members to be written, after Wall_Coeff.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public string _FromNodeID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string _ToNodeID { get; set; }
	/// <summary>
	/// A null CDate is omitted, and a set one is written with its DateTimeKind, which changes the
	/// text produced.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public DateTime? CDate { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Coeff1 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Coeff2 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Coeff3 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Coeff4 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? CVNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Diameter { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Thickness { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string GroupID { get; set; }
	/// <summary>
	/// L is written under the one-letter element name L, so renaming the property changes that
	/// name.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public double? L { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? LCoeff { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Material { get; set; }
	/// <summary>
	/// PN is kept as a string, so any text value passes through without numeric parsing.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public string PN { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string PMapZone { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? RCoeff { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? StatusNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string StreetName { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? UserLno { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Bulk_Coeff { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Wall_Coeff { get; set; }
}
}
