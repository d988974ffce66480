using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// Sent when scenarios are added, renamed or removed: the action and the scenario ids.
    /// </summary>
    public class ScenarioUpdateEventArgs : System.EventArgs
    {
        public ScenarioUpdateEventArgs(DbAction action, List<string> scenarioIds)
        {
            Action = action;
            ScenarioIds = scenarioIds;
        }

        public DbAction Action { get; private set; }

        public List<string> ScenarioIds { get; private set; }
    }
}
