using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// The model database a project uses: a SpatiaLite file, or a PostGIS database and the
    /// account to reach it.
    /// </summary>
    [Serializable]
    public class ProjectModuleSelectionData : IProjectData
    {
        public DBTypes DBType { get; set; }

        /// <summary>Path of the SpatiaLite file.</summary>
        public string DBFilePath { get; set; }

        public string ServerName { get; set; }

        public int Port { get; set; }

        public string DBName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
