/*
 * Data contract holding two nullable integers, InterpolationNo and DataRelationNo. Each is
 * serialized only when set, and 0 counts as set.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_DPProfile", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_DPProfile: mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public int? InterpolationNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? DataRelationNo { get; set; }

    }
}
