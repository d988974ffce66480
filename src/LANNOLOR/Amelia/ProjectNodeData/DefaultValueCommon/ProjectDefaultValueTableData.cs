using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.DefaultValueCommon
{
    /// <summary>
    /// Project file data of one table's default values: the table and the number of field nodes
    /// under it.
    /// </summary>
    [Serializable]
    public class ProjectDefaultValueTableData : IProjectData
    {
        public string TableName { get; set; }

        public int Count { get; set; }
    }
}
