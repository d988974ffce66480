using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// Project file data of the project root: the model database the project uses.
    /// </summary>
    [Serializable]
    public class ProjectRootNodeData : IProjectData
    {
        public ProjectModuleSelectionData ModuleData { get; set; }
    }
}
