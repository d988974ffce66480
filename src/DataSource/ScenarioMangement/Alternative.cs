/*
 * Models the tree of alternatives inside one alternative group. Each node keeps its group, its
 * parent and its list of children, and the constructor adds a new node to its parent's children so
 * the links run both ways. Lookups walk the subtree depth-first, by id or by case-insensitive
 * name. Activation and the IsActive check are handed to the owning AlternativeGroup. Removal only
 * detaches a childless node whose id is not 0, so clearing a subtree has to work from the leaves
 * upward.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    /// <summary>
    /// One node in an alternative tree; a node with no parent is the group's base.
    /// </summary>
    [Serializable]
	public class Alternative : IAlternative
	{
        #region Constructors

	    /// <summary>
	    /// A non-null parent must be an Alternative, because of the cast below. Name and AltID are
	    /// not set here, so AltID stays 0 until a caller assigns it, and Remove treats id 0 as the
	    /// base.
	    /// </summary>
	    public Alternative(IAlternativeGroup group, IAlternative parent)
	    {
	        _group = group;
	        _parent = parent;
            
            // The child list is created before the node registers with its parent, so it is never
            // null afterwards.
            _children = new List<IAlternative>();
            if (_parent != null)
                ((Alternative) _parent).Children.Add(this);
	    }
        #endregion

        #region Public methods

        /// <summary>
        /// Depth-first pre-order search that does not test this node itself. With base→A(1)→C(3)
        /// and base→B(2), looking for 3 from base tests A, descends into A and finds C before it
        /// ever reaches B.
        /// </summary>
        public IAlternative FindInChildren(int altID)
	    {
            foreach (IAlternative child in _children)
            {
                if (child.AltID == altID)
                    return child;
                var alternative = child.FindInChildren(altID);
                if (alternative != null)
                    return alternative;
            }
            return null;
	    }

        /// <summary>
        /// Same walk as the id search, but names are compared with the invariant culture ignoring
        /// case, so "Road" matches "ROAD"; the first match in pre-order wins.
        /// </summary>
        public IAlternative FindInChildren(string name)
	    {
	        foreach (IAlternative child in _children)
	        {
	            if (String.Compare(child.Name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
	                return child;
	            var alternative = child.FindInChildren(name);
	            if (alternative != null)
	                return alternative;

	        }
	        return null;
	    }
        #endregion

        #region Implementation of IAlternative

        /// <summary>
        /// Fixed at construction; Activate and IsActive both depend on it.
        /// </summary>
        private readonly IAlternativeGroup _group;
        private int _altID;
        private string _name;
        private IAlternative _parent;
        private List<IAlternative> _children;
        private string _comment;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int AltID
        {
            get { return _altID; }
            set { _altID = value; }
        }

        public IAlternative Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public List<IAlternative> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        public IAlternativeGroup Group
        {
            get { return _group; }
        }

        public string Comment
        {
            get { return _comment; }
            internal set { _comment = value; }
        }

        /// <summary>
        /// The group must be an AlternativeGroup; that class also activates any parents that need
        /// it.
        /// </summary>
        public void Activate()
        {
            ((AlternativeGroup)_group).Activate(this);
        }

        /// <summary>
        /// Refuses first a node that still has children, then any node with id 0. Only after both
        /// checks does it drop the node from its parent's child list.
        /// </summary>
        public void Remove()
        {
            if (_children.Count != 0)
            {
                string message = String.Format(Resources.Cannot_remove_alternative, _name);
                throw (new Exception(message));
            }
            if (_altID == 0)
            {
                string message = Resources.Cannot_remove_base_alternative;
                throw (new Exception(message));
            }
            _parent.Children.Remove(this);
        }

        /// <summary>
        /// Children are gathered into a separate list first because Remove changes _children, and
        /// changing a list while enumerating it throws. Each child's own subtree is cleared first,
        /// so the child is a leaf and passes Remove's children check.
        /// </summary>
        public void RemoveAllChildAlternatives()
        {
            var toBeRemoved = new List<Alternative>();
            foreach (IAlternative child in _children)
            {
                if(child.Children.Count>0)
                    ((Alternative)child).RemoveAllChildAlternatives();
                toBeRemoved.Add((Alternative)child);
            }
            foreach (Alternative alternative in toBeRemoved)
            {
                alternative.Remove();
            }
        }

        /// <summary>
        /// The root is identified by its missing parent, not by its id.
        /// </summary>
        public bool IsBase
        {
            get { return _parent == null; }
        }

        /// <summary>
        /// Reference comparison with the group's current active alternative.
        /// </summary>
        public bool IsActive
        {
            get { return _group.ActiveAlternative == this; }
        }
        #endregion
	}
}
