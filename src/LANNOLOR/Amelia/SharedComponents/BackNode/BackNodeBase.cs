using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.SharedComponents.BackNode
{
    /// <summary>
    /// Base of the nodes of the project tree. A node knows its parent, holds its child nodes and
    /// the data it writes to its own section of the project file. The project file writer reads
    /// <see cref="BackNodeProjectData"/> of every node under <see cref="NodeSectionName"/>; the
    /// reader sets it back, and a node may create its children from it.
    /// </summary>
    public abstract class BackNodeBase : IBackNode
    {
        private readonly IBackNode _parentNode;
        private readonly List<IBackNode> _children = new List<IBackNode>();

        /// <param name="parentNode">The node this one hangs under; null for a root.</param>
        protected BackNodeBase(IBackNode parentNode)
        {
            _parentNode = parentNode;
        }

        public IBackNode ParentNode
        {
            get { return _parentNode; }
        }

        /// <summary>
        /// The child nodes, in the order they are written to the project file.
        /// </summary>
        public List<IBackNode> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Base name of the node's section; <see cref="NodeSectionName"/> makes it unique.
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// Name of the node's section in the project file. Here the plain
        /// <see cref="SectionName"/>; nodes with siblings of the same kind extend it.
        /// </summary>
        public virtual string NodeSectionName
        {
            get { return SectionName; }
        }

        /// <summary>
        /// The data object last written to or read from the project file for this node.
        /// </summary>
        public IProjectData NodeProjectData { get; set; }

        /// <summary>
        /// The node's data for the project file. Derived nodes refresh
        /// <see cref="NodeProjectData"/> from their state when it is read, and take their state
        /// from it when it is set.
        /// </summary>
        public virtual IProjectData BackNodeProjectData
        {
            get { return NodeProjectData; }
            set { NodeProjectData = value; }
        }

        /// <summary>
        /// Position of this node among its parent's children; -1 when it has no parent or the
        /// parent does not list it.
        /// </summary>
        protected int FindMyIndex()
        {
            var parent = _parentNode as BackNodeBase;
            if (parent == null)
                return -1;
            return parent.Children.IndexOf(this);
        }
    }
}
