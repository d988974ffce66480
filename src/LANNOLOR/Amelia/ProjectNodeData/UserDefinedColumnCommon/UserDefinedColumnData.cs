using System;
using System.Data;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.UserDefinedColumnCommon
{
    /// <summary>
    /// Project file data of one user-defined column of a model table.
    /// </summary>
    [Serializable]
    public class UserDefinedColumnData : IProjectData
    {
        public string TableName { get; set; }

        /// <summary>Column name in the database table.</summary>
        public string Field { get; set; }

        /// <summary>Caption shown in the table views.</summary>
        public string HeaderText { get; set; }

        public DbType DataType { get; set; }

        /// <summary>True when the column is computed from <see cref="Expression"/>.</summary>
        public bool IsDerived { get; set; }

        public string Expression { get; set; }
    }
}
