/*
 * Data contract on mu_GeomBase that pairs a PumpStationID string with a PumpID string, each left
 * out of serialized output when null.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
[DataContract(Name = "mw_PumpStationConn", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
public class mw_PumpStationConn : mu_GeomBase
{
	[DataMember(EmitDefaultValue=false)]
	public string PumpStationID { get; set; }
	[DataMember(EmitDefaultValue=false)]
	public string PumpID { get; set; }
}
}
