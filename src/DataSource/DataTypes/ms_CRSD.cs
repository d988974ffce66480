/*
 * Data contract for a row keyed by CrsId and ordered by Sqn, carrying the nullable doubles HX and
 * WZ. Null members are left out of the serialized form rather than written as empty.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_CRSD", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_CRSD: mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string CrsId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Sqn { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? HX { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? WZ { get; set; }

    }
}
