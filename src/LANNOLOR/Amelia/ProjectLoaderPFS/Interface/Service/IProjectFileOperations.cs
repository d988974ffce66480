using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service
{
    /// <summary>
    /// The shell's open project file.
    /// </summary>
    public interface IProjectFileOperations
    {
        /// <summary>
        /// Full path of the open project file; relative file names in the model are resolved
        /// against its folder.
        /// </summary>
        string ProjectFilePath { get; }

        /// <summary>
        /// Data of the project root, among it the model database the project uses.
        /// </summary>
        ProjectRootNodeData ProjectRootNodeData { get; }
    }
}
