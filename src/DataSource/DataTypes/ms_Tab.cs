/*
 * Data contract with a Description and a TypeNo over mu_Base. It also exposes string keys for
 * those two properties.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Name = "ms_Tab", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_Tab:mu_Base
    {
        /// <summary>
        /// nameof ties these keys to the property names, so renaming TypeNo or Description updates
        /// the keys too. Const fields are not data members and do not appear in serialized output.
        /// </summary>
        public const string TypeNoKey = nameof(TypeNo), DescriptionKey = nameof(Description);
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? TypeNo { get; set; }

    }
}
