using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The scenarios and alternatives of a data source.
    /// </summary>
    public interface IScenarioManager
    {
        IScenario BaseScenario { get; }

        List<IAlternativeGroup> AlternativeGroups { get; }

        /// <summary>
        /// The active alternative of the group that holds the table.
        /// </summary>
        IAlternative GetCurrentAlternative(string tableName);

        IScenario CreateChildScenario(IScenario parent, string id = null);

        IAlternative CreateAlternative(IAlternative parent, string name);

        void AddAlternative(IScenario scenario, IAlternative alternative);

        void ActivateScenario(string scenarioId);

        bool RenameAlternative(IAlternative alternative, string newName);

        void DeleteScenario(string id);

        void DeleteAlternative(IAlternative alternative);

        IScenario FindScenario(string id);
    }
}
