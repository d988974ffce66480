/*
 * Data contract on mu_GeomBase that adds two optional string identifiers, DemAllocID and
 * LocationID, each omitted from output when null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_DemAllocConn", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_DemAllocConn : mu_GeomBase
{
	[DataMember(EmitDefaultValue=false)]
	public string DemAllocID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string LocationID { get; set; }
}
}
