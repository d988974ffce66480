/*
 * Data contract for a record with three nullable double coefficients (Manning, EQRough, HWCoef)
 * and a Description. Each value is serialized only when it is non-null, and none is range-checked
 * here.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_Material", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_Material: mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public double? Manning { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? EQRough { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? HWCoef { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

    }
}
