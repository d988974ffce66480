using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The differences between two scenarios or two alternatives.
    /// </summary>
    public interface IScenarioDifferenceData
    {
        List<IScenarioDifferenceItem> ChangedFields { get; }

        List<IScenarioDifferenceRow> RowsOnlyInScenario1 { get; }

        List<IScenarioDifferenceRow> RowsOnlyInScenario2 { get; }
    }
}
