/*
 * Serves as the base for nodes of a default-value tree: each instance gets its own GUID, can walk
 * up to its root, and builds a section name from its position among siblings plus its ancestors'
 * names. Enumerating a node yields its Children.
 */
using System;
using System.Collections;

using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.SharedComponents.BackNode;

using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.DataModule.Services
{
    public class DefaultValueBackNodeBase : BackNodeBase, IDefaultValueBackNode, IEnumerable
    {
        #region Service Dependencies

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        #endregion

        #region Private Members

        private WorkItem _workItem;
        private Guid _nodeId;

        #endregion

        #region Constructors

        public DefaultValueBackNodeBase(IDefaultValueBackNode parentNode)
            : base(parentNode)
        {
            _nodeId = Guid.NewGuid();
        }

        #endregion

        #region Public Properties

        public IBackNode RootBackNode
        {
            get
            {
                IBackNode root = this;
                // The walk stops at the first node with no parent, so a node without a parent is
                // its own root.
                while (root.ParentNode != null)
                {
                    root = root.ParentNode;
                }
                return root;
            }
        }

        public Guid NodeId
        {
            get { return _nodeId; }
        }

        #endregion

        #region Override Functions

        public override string NodeSectionName
        {
            get
            {
                var name = SectionName;
                var index = FindMyIndex();
                // FindMyIndex is zero-based and -1 means no position, in which case no number is
                // added; index 0 gives "_1".
                if (index != -1)
                    name = name + "_" + (index + 1);

                // The root's name is left out, and the parent's own NodeSectionName brings in
                // higher ancestors; for example, Field at index 0 under a parent named X_3 gives
                // Field_1_X_3.
                if (ParentNode != null && ParentNode != RootBackNode)
                {
                    name = name + "_" + ParentNode.NodeSectionName;
                }
                return name;
            }
        }

        #endregion

        public IEnumerator GetEnumerator()
        {
            return Children.GetEnumerator();
        }
    }
}
