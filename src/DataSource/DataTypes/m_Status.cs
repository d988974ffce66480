/*
 * Record derived from mu_Base holding four strings (a table name, a field name, an item MUID and a
 * status text), each omitted from serialized output when null.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "m_Status", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_Status : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string TableName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string FieldName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ItemMUID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string StatusText { get; set; }
    }
}
