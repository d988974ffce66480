using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// The root of the shell's project tree, handed to the modules by the HookModuleToProjectRoot
    /// topic.
    /// </summary>
    public interface IRootBackNode
    {
        /// <summary>
        /// Hangs a module's node under the root, so it lives as long as the project.
        /// </summary>
        void AddSubNode(IBackNode node);

        /// <summary>
        /// Registers a module's project data with the project file: <paramref name="reader"/>
        /// names the reader that writes and reads it, and <paramref name="moduleRootNode"/> is
        /// either a node (a BackNodeBase tree) or a Dictionary&lt;string, IProjectData&gt; whose
        /// entries are the sections. The object is kept, not copied, so later changes to it are
        /// what the next save writes and what a later open fills.
        /// </summary>
        void AttachModuleRootNode(ProjectFileReaderEnum reader, ModuleRootNodeModelType modelType, object moduleRootNode);
    }
}
