/*
 * Carries the result of one comparison made by ScenarioDifferenceEngine: field changes with both
 * values, and rows present on only one side. For alternative comparisons the two row lists hold
 * the first and second alternative's sides. When a compared alternative is not found, no list is
 * set and all three stay null.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    public class ScenarioDifferenceData : IScenarioDifferenceData
    {
        #region Fields

        private List<IScenarioDifferenceItem> _changedFields;
        /// <summary>
        /// Filled with rows added on side 1, followed by rows deleted on side 2.
        /// </summary>
        private List<IScenarioDifferenceRow> _rowsOnlyInScenario1;
        private List<IScenarioDifferenceRow> _rowsOnlyInScenario2;

        #endregion

        #region Public Properties & Events

        /// <summary>
        /// Changed fields between two scenarios
        /// </summary>
        public List<IScenarioDifferenceItem> ChangedFields
        {
            get { return _changedFields; }
            set { _changedFields = value; }
        }

        /// <summary>
        /// Rows only in scenario1 
        /// </summary>
        public List<IScenarioDifferenceRow> RowsOnlyInScenario1
        {
            get { return _rowsOnlyInScenario1; }
            set { _rowsOnlyInScenario1 = value; }
        }

        /// <summary>
        /// Rows only in the scenario2
        /// </summary>
        public List<IScenarioDifferenceRow> RowsOnlyInScenario2
        {
            get { return _rowsOnlyInScenario2; }
            set { _rowsOnlyInScenario2 = value; }
        }

        #endregion
    }
}
