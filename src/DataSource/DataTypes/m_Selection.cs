namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Selection membership record. Each instance names one item of one table under a SelectionID,
    /// so one selection spans many records.
    /// </summary>
    [DataContract(Name = "m_Selection", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_Selection : mu_Base
    {
        /// <summary>
        /// Gets or sets the selection ID.
        /// </summary>
        /// <value>The selection ID.</value>
        [DataMember(EmitDefaultValue = false)]
        public string SelectionID { get; set; }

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
    }
}
