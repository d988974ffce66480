using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.DefaultValueCommon
{
    /// <summary>
    /// Project file data of the default values root: the number of table nodes under it.
    /// </summary>
    [Serializable]
    public class ProjectDefaultValueRootData : IProjectData
    {
        public int Count { get; set; }
    }
}
