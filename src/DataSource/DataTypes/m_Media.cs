namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Media record that attaches a file to one item in a named table, identified by TableName and
    /// ItemMUID.
    /// </summary>
    [DataContract(Name = "m_Media", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_Media : mu_Base
    {
        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        [DataMember(EmitDefaultValue = false)]
        public string TableName { get; set; }

        /// <summary>
        /// Gets or sets the item muid.
        /// </summary>
        /// <value>The item muid.</value>
        [DataMember(EmitDefaultValue = false)]
        public string ItemMUID { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        [DataMember(EmitDefaultValue = false)]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>The format.</value>
        [DataMember(EmitDefaultValue = false)]
        public int? Format { get; set; }

    }
}
