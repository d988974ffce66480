/*
 * Keeps one group's alternative tree, rooted at a base alternative with id 0 created in the
 * constructor, and tracks which alternative is active. Activation sends the chosen alternative's
 * id to the scenario manager's data source for every table in Tables, so Tables and
 * ScenarioManager must be set before any activation. ActivateBase, RemoveAllAlternatives and
 * ResetBaseAlternativeBeforeLoad all leave the base as the active alternative.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    [Serializable]
    public class AlternativeGroup : IAlternativeGroup
    {
        #region Constructor

        /// <summary>
        /// The base is named here with a fixed literal, given id 0 and made active.
        /// </summary>
        public AlternativeGroup()
        {
            _baseAlternative = new Alternative(this, null);
            _baseAlternative.Name = "BaseAlternative";
            _baseAlternative.AltID = 0;
            _activeAlternative = _baseAlternative;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// When the active alternative is not the target's parent, the parent is activated first,
        /// recursively. With B active and target C under A under base: Activate(A) finds B is not
        /// A's parent, so it activates base (id 0), then A; after that C's id is sent.
        /// </summary>
        public void Activate(Alternative alternative)
        {
            if (_activeAlternative == alternative)
                return;
            if (alternative != _baseAlternative && ActiveAlternative != alternative.Parent)
            {
                Activate((Alternative)alternative.Parent);
            }
            // Every table is switched before _activeAlternative changes, so a failure partway
            // leaves the old alternative recorded as active.
            foreach (string table in _tables)
            {
                _scenarioManager.DataSource.ActivateAlternative(table, alternative.AltID);
            }
            _activeAlternative = alternative;
        }

        /// <summary>
        /// Sends id 0 to every table even when the base is already active.
        /// </summary>
        public void ActivateBase()
        {
            foreach (string table in _tables)
            {
                _scenarioManager.DataSource.ActivateAlternative(table, 0);
            }
            _activeAlternative = _baseAlternative;
        }

        /// <summary>
        /// The data is switched back to base before the tree is emptied, so no table is left
        /// pointing at an id that was removed.
        /// </summary>
        public void RemoveAllAlternatives()
        {
            if (_activeAlternative != _baseAlternative)
                ActivateBase();
            _baseAlternative.RemoveAllChildAlternatives();
            _activeAlternative = _baseAlternative;
        }

        /// <summary>
        /// Empties the tree in memory only; no table is switched.
        /// </summary>
        public void ResetBaseAlternativeBeforeLoad()
        {
            _baseAlternative.Children.Clear();
            _activeAlternative = _baseAlternative;
        }
        #endregion

        #region Implementation of IAlternativeGroup

        private List<string> _tables;
        private string _name;
        private Alternative _activeAlternative;
        private Alternative _baseAlternative;
        private ScenarioManager _scenarioManager;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<string> Tables
        {
            get { return _tables; }
            set { _tables = value; }
        }

        public ScenarioManager ScenarioManager
        {
            get { return _scenarioManager; }
            set { _scenarioManager = value; }
        }

        public IAlternative ActiveAlternative
        {
            get { return _activeAlternative; }
            // A value that is not an Alternative fails the cast.
            set { _activeAlternative = (Alternative)value; }
        }

        public IAlternative BaseAlternative
        {
            get { return _baseAlternative; }
            set { _baseAlternative = (Alternative)value; }
        }
        #endregion

    }
}
