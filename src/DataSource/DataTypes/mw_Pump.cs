/*
 * Data contract on mu_GeomBase for a record with an Enabled value, descriptive strings, _ToPipeID,
 * curve and pattern identifiers, elevation, price, six parameters, type and status codes, a
 * setting and a group of VSD values. Each member is nullable and is left out of output when null.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{

[DataContract(Name = "mw_Pump", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_Pump : mu_GeomBase
{
	/// <summary>
	/// Enabled is a nullable int rather than a bool, so null, zero and other integers stay distinct
	/// on the wire; only null is omitted.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? Enabled { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Asset { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string DataSource { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? Element_S { get; set; }
	/// <summary>
	/// In ordinal ordering _ToPipeID is written after VSD_TypeNo, the last name that starts with an
	/// uppercase letter.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public string _ToPipeID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public DateTime? CDate { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string EfCurveID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string EPatternID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Elev { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? EPrice { get; set; }
	/// <summary>
	/// Par1 to Par6 are separate nullable doubles, so any subset of them may be set and written.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public double? Par1 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Par2 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Par3 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Par4 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Par5 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Par6 { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string PatternID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? TypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string QHCurveID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Setting { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? StatusNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string StreetName { get; set; }
	/// <summary>
	/// VSD_TypeNo, VSD_Node and the three VSD_ doubles are set and read independently; the type
	/// applies no checks across them.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? VSD_TypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string VSD_Node { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? VSD_Pressure { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? VSD_MinSpeed { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? VSD_MaxSpeed { get; set; }
}
}
