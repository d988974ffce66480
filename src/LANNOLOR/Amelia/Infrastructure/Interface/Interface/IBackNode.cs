namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// A node of the project tree that is written to and read from the project file.
    /// </summary>
    public interface IBackNode
    {
        /// <summary>
        /// The node this one hangs under; null for a root.
        /// </summary>
        IBackNode ParentNode { get; }

        /// <summary>
        /// Name of the node's section in the project file, unique within the file.
        /// </summary>
        string NodeSectionName { get; }
    }
}
