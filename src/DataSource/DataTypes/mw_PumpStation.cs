/*
 * Data contract on mu_GeomBase that adds three optional strings, Comment, Description and Picture,
 * each omitted from serialized output when null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_PumpStation", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_PumpStation : mu_GeomBase
{
	[DataMember(EmitDefaultValue=false)]
	public string Comment { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string Description { get; set; }
	/// <summary>
	/// Picture is a plain string, and no format is imposed on it here.
	/// </summary>
	[DataMember(EmitDefaultValue=false)]
	public string Picture { get; set; }
}
}
