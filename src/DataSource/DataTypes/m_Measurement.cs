/*
 * Serializable record that adds three string members to what mu_Base carries; a null string is
 * left out of the serialized output instead of being written as an element.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "m_Measurement", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_Measurement : mu_Base
    {

        [DataMember(EmitDefaultValue = false)]
        public string MeasurementStationID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string TSFileName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string TSItemName { get; set; }
    }
}
