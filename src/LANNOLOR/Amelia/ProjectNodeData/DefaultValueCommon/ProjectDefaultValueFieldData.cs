using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.DefaultValueCommon
{
    /// <summary>
    /// Project file data of one field's default value. The value is kept as text.
    /// </summary>
    [Serializable]
    public class ProjectDefaultValueFieldData : IProjectData
    {
        public string FieldName { get; set; }

        public string DefaultValue { get; set; }
    }
}
