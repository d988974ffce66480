/*
 * Geometry-bearing record derived from mu_GeomBase that holds a station ID and a location ID;
 * either one is omitted from serialized output when null.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "m_StationCon", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_StationCon : mu_GeomBase
    {

        [DataMember(EmitDefaultValue = false)]
        public string StationId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string LocationId { get; set; }
    }
}
