/*
 * Data contract on mu_Base with an optional start time, duration, type code, category and
 * description, followed by one optional factor for each weekday and each month. Each member is
 * omitted from output when null, and absent members read back as null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_PPattern", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_PPattern : mu_Base
{
	/// <summary>
	/// UseAbsDateTime is a nullable int, not a bool, so any integer value round-trips; this type
	/// gives no meaning to particular values.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public int? UseAbsDateTime { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? StartTime { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? Duration { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public int? TypeNo { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Category { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
	/// <summary>
	/// The seven day factors and twelve month factors are independent nullable doubles; nothing
	/// here fills in missing ones or checks their sum.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public double? MonF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? TueF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? WedF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? ThuF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? FriF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? SatF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? SunF { get; set; }
	/// <summary>
	/// With ordinal name ordering these are not written in calendar order: AprF and AugF come
	/// before JanF, and FriF comes before MonF.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public double? JanF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? FebF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? MarF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? AprF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? MayF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? JunF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? JulF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? AugF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? SepF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? OctF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? NovF { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public double? DecF { get; set; }
}
}
