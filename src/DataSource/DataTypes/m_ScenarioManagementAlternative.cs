/*
 * Data contract extending mu_Base with a group name, a numeric parent and a comment; null members
 * are omitted when serialized.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    [DataContract(Name = "m_ScenarioManagementAlternative", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_ScenarioManagementAlternative : mu_Base
    {
        [DataMember(EmitDefaultValue = false)]
        public string GroupName { get; set; }

        /// <summary>
        /// As an int?, a Parent of 0 is still written; only null counts as the default and is
        /// skipped.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? Parent { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Comment { get; set; }
    }
}
