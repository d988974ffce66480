using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.UserDefinedColumnCommon
{
    /// <summary>
    /// Project file data of the user-defined columns root: the number of column entries saved
    /// beside it.
    /// </summary>
    [Serializable]
    public class UserDefinedColumnRootData : IProjectData
    {
        public int SubnodeCount { get; set; }
    }
}
