namespace LANNOLOR.Amelia.ProjectNodeData.Interface
{
    /// <summary>
    /// The project file readers, one per kind of module data; a module names the one that writes
    /// and reads the data it attaches to the project root.
    /// </summary>
    public enum ProjectFileReaderEnum
    {
        /// <summary>User-set default values: a tree of default value nodes.</summary>
        DefaultValueReader,

        /// <summary>User-defined columns: a dictionary of column entries.</summary>
        UserDefinedColumnReader,
    }
}
