namespace LANNOLOR.Amelia.ProjectNodeData.Interface
{
    /// <summary>
    /// Marks the data of one section of the project file. Implementations are plain serializable
    /// classes; the project file reader named by ProjectFileReaderEnum writes and reads their
    /// public properties.
    /// </summary>
    public interface IProjectData
    {
    }
}
