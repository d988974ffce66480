namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An Scenario in the Scenario Management
    /// </summary>
    [DataContract(Name = "m_ScenarioManagementScenario", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class m_ScenarioManagementScenario : mu_Base
    {
        /// <summary>
        /// Gets or sets the name of the scenario.
        /// </summary>
        /// <value>The name of the scenario.</value>
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        [DataMember(EmitDefaultValue = false)]
        public string Parent { get; set; }

        /// <summary>
        /// Gets or sets the alternatives.
        /// </summary>
        /// <value>The alternatives.</value>
        [DataMember(EmitDefaultValue = false)]
        public string Alternatives { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        [DataMember(EmitDefaultValue = false)]
        public string Comment { get; set; }
    }
}
