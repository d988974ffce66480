using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A scenario: a set of alternatives, one per alternative group, in a tree of scenarios.
    /// </summary>
    public interface IScenario
    {
        string Id { get; }

        string Name { get; }

        bool IsActive { get; }

        List<IScenario> Children { get; }

        /// <summary>
        /// True when a scenario below this one is the active one.
        /// </summary>
        bool ChildIsActive();
    }
}
