/*
 * Data contract for a record with a TypeNo, an AllowRecalculation integer and a Description, added
 * to whatever mu_Base contributes. Any member left null is omitted from serialized output.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_CRS", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_CRS: mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? AllowRecalculation { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

    }
}
