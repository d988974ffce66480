/*
 * Represents a node in the scenario tree that chooses at most one non-base alternative per
 * alternative group. Any group without an entry falls back to its base alternative. Activating a
 * scenario first returns each such group to its base, then activates each chosen alternative; the
 * group works out the parent chain. A scenario without a parent is the base scenario and cannot
 * hold alternatives. The constructor does not add a scenario to its parent's children; AddChild
 * has to be called separately.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement
{
    [Serializable]
    public class Scenario : IScenario
    {
        private readonly ScenarioManager _scenarioManager;
        private IScenario _parent;
        private string _id;
        private string _name;
        private string _comment;
        /// <summary>
        /// Linear scan matching the group by reference. AddAlternative keeps at most one entry per
        /// group, so the first match is the only one.
        /// </summary>
        private Alternative FindInGroup(IAlternativeGroup alternativeGroup)
        {
            foreach (Alternative alternative in _alternatives)
            {
                if (alternative.Group == alternativeGroup)
                    return alternative;
            }
            return null;
        }

        /// <summary>
        /// The base scenario throws. An existing entry from the same group throws unless
        /// replaceInGroup is set, in which case it is dropped. A base alternative is never stored,
        /// so replacing with a group's base alternative just removes that group's entry and the
        /// scenario falls back to base for the group.
        /// </summary>
        public void AddAlternative(IAlternative newAlternative, bool replaceInGroup = false)
        {
            if (IsBase)
            {
                string message = Resources.Cannot_add_alternatives_to_base_scenario;
                throw (new Exception(message));
            }
            Alternative oldAlternative = FindInGroup(newAlternative.Group);
            if (oldAlternative != null)
            {
                if (!replaceInGroup)
                {
                    string message = String.Format(Resources.Only_one_alternative_allowed, oldAlternative.Name,
                                                   newAlternative.Name, oldAlternative.Group.Name);
                    throw (new Exception(message));
                }
                _alternatives.Remove(oldAlternative);
            }
            if(!newAlternative.IsBase)
                _alternatives.Add((Alternative)newAlternative);
        }

        /// <summary>
        /// A base alternative counts as contained when the scenario has no entry for its group,
        /// which mirrors what Activate does. Any other alternative must be in the list, and the
        /// cast requires an Alternative.
        /// </summary>
        public bool ContainsAlternative(IAlternative alternative)
        {
            if (alternative.IsBase && FindInGroup(alternative.Group) == null)
                return true;
            return _alternatives.Contains((Alternative)alternative);
        }

        #region Members

        private readonly List<Alternative> _alternatives = new List<Alternative>();
        private readonly List<IScenario> _children = new List<IScenario>();

        /// <summary>
        /// The parent is only recorded here; the parent's Children list is filled only through
        /// AddChild.
        /// </summary>
        public Scenario(string id, string name, Scenario parent, ScenarioManager scenarioManager)
        {
            _id = id;
            _name = name;
            _parent = parent;
            _scenarioManager = scenarioManager;
        }

        public void AddChild(Scenario child)
        {
            _children.Add(child);
        }

        #endregion

        #region implementation of IScenario

        public IScenario Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public bool IsBase
        {
            get { return _parent == null; }
        }

        public string Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<IScenario> Children
        {
            get { return _children; }
        }

        public bool IsActive
        {
            // Reference comparison with the manager's active scenario.
            get { return this == _scenarioManager.ActiveScenario; }
        }

        public string Comment
        {
            get { return _comment; }
            internal set { _comment = value; }
        }

        public List<Alternative> Alternatives
        {
            get { return _alternatives; }
        }

        /// <summary>
        /// Depth-first search over all descendants; it stops at the first active one and does not
        /// test this scenario itself.
        /// </summary>
        public bool ChildIsActive()
        {
            foreach (IScenario child in _children)
            {
                if (child.IsActive)
                    return true;
                if (child.ChildIsActive())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Groups with no entry go back to their base first, then each chosen alternative is
        /// activated. An alternative that is already active returns early inside the group, so
        /// tables already on the right alternative are not switched again.
        /// </summary>
        public void Activate()
        {
            foreach (IAlternativeGroup group in _scenarioManager.AlternativeGroups)
            {
                if (FindInGroup(group) == null)
                {
                    ((Alternative)group.BaseAlternative).Activate();
                }
            }
            foreach (Alternative alternative in _alternatives)
            {
                alternative.Activate();
            }
        }
        #endregion

    }
}
