using System;
using System.IO;
using Host;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using Xunit;

// The module keeps static state (default values, project data of the controller), as a desktop
// program with one shell does; tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A model database opened by the example shell the way the program opens one: a new
    /// SpatiaLite file in a folder of its own, or a new database on the PostgreSQL cluster that
    /// the test command starts (DATAMODULE_PGHOST / DATAMODULE_PGPORT).
    /// </summary>
    public sealed class ModelDatabase : IDisposable
    {
        public const int Srid = 25832;

        private ModelDatabase(ProjectModuleSelectionData settings)
        {
            Settings = settings;
            Shell = Shell.Start();
            DataSource = Shell.OpenDatabase(settings, Srid);
        }

        public ProjectModuleSelectionData Settings { get; private set; }
        public Shell Shell { get; private set; }
        public BaseDataSource DataSource { get; private set; }
        public IDataTableContainer Tables { get { return Shell.DataTables; } }
        public IAmlUndoRedoManager UndoRedo { get { return Shell.UndoRedoManager; } }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "datamodule-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static ProjectModuleSelectionData SpatiaLiteSettings()
        {
            return new ProjectModuleSelectionData { DBType = DBTypes.SpatiaLite, DBFilePath = Path.Combine(NewFolder(), "model.sqlite") };
        }

        public static ProjectModuleSelectionData PostGISSettings()
        {
            return new ProjectModuleSelectionData
            {
                DBType = DBTypes.PostGIS,
                ServerName = Environment.GetEnvironmentVariable("DATAMODULE_PGHOST") ?? "127.0.0.1",
                Port = int.Parse(Environment.GetEnvironmentVariable("DATAMODULE_PGPORT") ?? "54329"),
                DBName = "model_" + Guid.NewGuid().ToString("N"),
                UserName = "postgres",
                Password = "postgres",
            };
        }

        public static ModelDatabase SpatiaLite()
        {
            return new ModelDatabase(SpatiaLiteSettings());
        }

        public static ModelDatabase PostGIS()
        {
            return new ModelDatabase(PostGISSettings());
        }

        public void Dispose()
        {
            if (DataSource.IsDBOpen())
                DataSource.CloseDatabase();
        }
    }
}
