/*
 * Runs model database lifecycles end to end through the example shell, most of them once per
 * backend through theories on SpatiaLite and PostGIS. The lifecycles are: create, reopen with the
 * active scenario kept, clone, read-only clone, write access, upgrade of a damaged database,
 * refused settings, and a copy from SpatiaLite to PostGIS and back. A database comes from
 * ModelDatabase inside a using block. Tests that reopen it keep its Settings from inside the block
 * and open them again through Shell.Start afterwards. Scalar runs raw count queries, and
 * AssertSameModel checks a copy against its source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.SharedComponents;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Model databases (J1 create, J2 open/upgrade/clone, J19 copy) on SpatiaLite and PostGIS.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Tables a new model has besides the SetupFactory.Tables keys. The creation test requires
        /// each to exist, and the copy checks compare row counts of the scenario history tables
        /// among them.
        /// </summary>
        private static readonly string[] ScenarioAndUndoTables =
            { "m_ScenarioManagementUpdatedFields", "m_ScenarioManagementDeletedRows", "m_ScenarioManagementActivationTime", "m_UndoCommands", "overviewGeometry" };

        /// <summary>
        /// A fresh database must hold every expected table, DBVersion 0, the ModelDatabase SRID,
        /// fixed row counts in two seeded tables and spatially indexed geometry columns.
        /// </summary>
        [Theory]
        [InlineData(DBTypes.SpatiaLite)]
        [InlineData(DBTypes.PostGIS)]
        public void ShellCreatesAModelDatabase(DBTypes type)
        {
            using (var db = Open(type))
            {
                var ds = db.DataSource;
                // The table name is the assertion message, so a failure names the missing table.
                foreach (var table in SetupFactory.Tables.Keys.Concat(ScenarioAndUndoTables))
                    Assert.True(ds.TableExists(table), table);
                Assert.Equal(0, ds.Get<m_Configuration>("DBVersion").ValueInt);
                Assert.Equal(ModelDatabase.Srid, ds.Get<m_Configuration>("SRID").ValueInt);
                Assert.Equal(81, ds.GetNumberOfRows("m_StatusCode"));
                Assert.Equal(5, ds.GetNumberOfRows("msm_LossPar"));
                // 14 model tables and overviewGeometry have a geometry column in the SRID, indexed.
                string sql = type == DBTypes.SpatiaLite
                    ? "SELECT count(*) FROM geometry_columns WHERE srid = @srid AND spatial_index_enabled = 1"
                    : "SELECT count(*) FROM geometry_columns g JOIN pg_indexes i ON i.indexname = g.f_table_name || '_geometry_idx' WHERE g.srid = @srid";
                // SpatiaLite records the index flag in geometry_columns. On PostGIS a column
                // counts only if pg_indexes holds an index named after its table plus
                // _geometry_idx, so an index under any other name lowers the count.
                Assert.Equal(15, Scalar(ds, sql, ModelDatabase.Srid));
            }
        }

        /// <summary>
        /// A database is closed, reopened by a new shell, cloned while another connection is open,
        /// copied read-only, made writable and closed. The active scenario must survive both the
        /// reopen and the clone.
        /// </summary>
        [Theory]
        [InlineData(DBTypes.SpatiaLite)]
        [InlineData(DBTypes.PostGIS)]
        public void ShellReopensClonesAndClosesAModelDatabase(DBTypes type)
        {
            // The settings and the scenario id outlive the using block, so the reopen below can
            // use and check them.
            ProjectModuleSelectionData settings;
            string scenarioId;
            using (var db = Open(type))
            {
                settings = db.Settings;
                var sm = db.DataSource.ScenarioManager;
                scenarioId = sm.CreateChildScenario(null).Id;
                // A child scenario is made active before the close, so the reopen can show that
                // the active scenario is kept with the database.
                sm.ActivateScenario(scenarioId);
                db.DataSource.CloseDatabase();
                Assert.False(db.DataSource.IsDBOpen());
            }

            var shell = Shell.Start();
            var ds = shell.OpenDatabase(settings);
            // The shell hands back the same data source its DataTables work on.
            Assert.Same(ds, shell.DataTables.DataSource);
            Assert.Equal(ModelDatabase.Srid, ds.SRID);
            Assert.Equal(scenarioId, ds.ScenarioManagerNotInterface.ActiveScenario.Id);

            // The clone target mirrors the source: on SpatiaLite a file path with .clone.sqlite
            // appended, on PostGIS the same server and credentials with _clone added to the name.
            // CloneDatabase takes the path or the name accordingly.
            var clone = type == DBTypes.SpatiaLite
                ? new ProjectModuleSelectionData { DBType = type, DBFilePath = settings.DBFilePath + ".clone.sqlite" }
                : new ProjectModuleSelectionData { DBType = type, ServerName = settings.ServerName, Port = settings.Port, DBName = settings.DBName + "_clone", UserName = settings.UserName, Password = settings.Password };
            // An extra connection is opened before cloning; the checks after the clone show that
            // neither it nor the source data source was closed by the clone.
            var extra = (IDbConnection)ds.CreateOpenDBConnection();
            Assert.Equal(ConnectionState.Open, extra.State);
            Assert.True(ds.CloneDatabase(type == DBTypes.SpatiaLite ? clone.DBFilePath : clone.DBName));
            Assert.True(ds.IsDBOpen());
            Assert.Equal(ConnectionState.Open, extra.State);
            ds.CloseDBConnection(extra);
            // Create only builds a data source from the settings. DbExists and OpenDatabase then
            // find and open the clone, which must carry the SRID and active scenario of the
            // source.
            var cloned = BaseDataSource.Create(clone);
            Assert.True(cloned.DbExists());
            Assert.True(cloned.OpenDatabase());
            Assert.Equal(ModelDatabase.Srid, cloned.SRID);
            Assert.Equal(scenarioId, cloned.ScenarioManagerNotInterface.ActiveScenario.Id);
            if (type == DBTypes.PostGIS)
            {
                // The open clone cannot be dropped; the source stays the one that is reopened.
                Assert.ThrowsAny<Exception>(() => ds.CloneDatabase(clone.DBName));
                Assert.Equal(settings.DBName, ((DataSourcePostGIS)ds).DbName);
            }
            cloned.CloseDatabase();

            // The read-only clone sees the same SRID and seeded rows and is closed on its own.
            var readOnly = (BaseDataSource)ds.ReadOnlyClone();
            Assert.Equal(ModelDatabase.Srid, readOnly.SRID);
            Assert.Equal(81, readOnly.GetNumberOfRows("m_StatusCode"));
            readOnly.CloseDatabase();

            // On SpatiaLite the file is first marked read-only, so EnableWriteAccess has that flag
            // to clear. Masking with ReadOnly afterwards ignores any other file attributes.
            if (type == DBTypes.SpatiaLite)
                File.SetAttributes(settings.DBFilePath, FileAttributes.ReadOnly);
            Assert.True(ds.EnableWriteAccess());
            Assert.True(ds.IsDBOpen());
            if (type == DBTypes.SpatiaLite)
                Assert.Equal((FileAttributes)0, File.GetAttributes(settings.DBFilePath) & FileAttributes.ReadOnly);
            else
            {
                // On PostGIS, write access is checked by connecting both to the model database and
                // to the default database.
                var postgis = (DataSourcePostGIS)ds;
                Assert.True(postgis.TestConnectionDatabase());
                Assert.True(postgis.TestConnectionDefaultDatabase());
            }
            Assert.True(ds.CloseDatabase());
            Assert.False(ds.IsDBOpen());
        }

        /// <summary>
        /// The version row and projection string are deleted, and a table and a column are dropped.
        /// Opening the database in a new shell must restore all of them and write DBVersion 0
        /// again.
        /// </summary>
        [Theory]
        [InlineData(DBTypes.SpatiaLite)]
        [InlineData(DBTypes.PostGIS)]
        public void OpeningADatabaseWithoutDBVersionUpgradesIt(DBTypes type)
        {
            ProjectModuleSelectionData settings;
            using (var db = Open(type))
            {
                settings = db.Settings;
                var ds = db.DataSource;
                // Each row is deleted through the @muid parameter rather than text built into the
                // SQL.
                foreach (var muid in new[] { "DBVersion", "PROJSTR" })
                    ds.ExecuteSqlNonQuery("DELETE FROM m_Configuration WHERE muid = @muid", new Dictionary<string, object> { { "@muid", muid } });
                ds.ExecuteSqlNonQuery("DROP TABLE msm_HParA");
                ds.ExecuteSqlNonQuery("ALTER TABLE msm_ADComponent DROP COLUMN decayconst");
            }

            var upgraded = Shell.Start().OpenDatabase(settings);
            Assert.Equal(0, upgraded.Get<m_Configuration>("DBVersion").ValueInt);
            Assert.True(upgraded.TableExists("msm_HParA"));
            Assert.Contains("decayconst", upgraded.GetFieldInfo("msm_ADComponent").Keys);
            // An SRID without a projection string gets the projection of its EPSG code.
            Assert.Contains("ETRS89", upgraded.ProjectionString);
            // Only SpatiaLite is checked for a backup, a file named like the database with
            // _backup.sqlite appended.
            if (type == DBTypes.SpatiaLite)
                Assert.True(File.Exists(settings.DBFilePath + "_backup.sqlite"));
            upgraded.CloseDatabase();
        }

        /// <summary>
        /// Inserting one node makes SaveProjectionSRID refuse; the count in its message, 1, is that
        /// single node.
        /// </summary>
        [Fact]
        public void TheProjectionIsRefusedOnceNodesOrLinksExist()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                string muid = null;
                db.Tables["msm_Node"].InsertByCommand(ref muid, new List<Point2D> { new Point2D(0, 0) });

                // SaveProjectionSRID is non-public, so it is found by reflection. Invoke wraps
                // what it throws in a TargetInvocationException, which is why the message is read
                // from InnerException.
                var save = typeof(BaseDataSource).GetMethod("SaveProjectionSRID", BindingFlags.Instance | BindingFlags.NonPublic);
                var error = Assert.Throws<TargetInvocationException>(() => save.Invoke(db.DataSource, null));
                Assert.Equal("SRID can only be set if the model has no nodes or links (1 found)", error.InnerException.Message);
            }
        }

        /// <summary>
        /// Each case removes one setting before CreateDatabase, which must return false; only the
        /// DBFilePath case uses SpatiaLite settings.
        /// </summary>
        [Theory]
        [InlineData("DBFilePath")]
        [InlineData("DBName")]
        [InlineData("ServerName")]
        [InlineData("Port")]
        [InlineData("UserName")]
        [InlineData("Password")]
        public void CreateDatabaseRefusesIncompleteSettings(string missing)
        {
            var settings = missing == "DBFilePath" ? ModelDatabase.SpatiaLiteSettings() : ModelDatabase.PostGISSettings();
            // The name is kept before the property is cleared, since the DBName case clears it.
            string name = settings.DBName;
            // Port is set to -1 as its missing value; the other properties are set to null.
            typeof(ProjectModuleSelectionData).GetProperty(missing).SetValue(settings, missing == "Port" ? (object)(-1) : null);

            Assert.False(BaseDataSource.Create(settings).CreateDatabase());
            // On PostGIS, complete settings with the kept name must find no database, so a refused
            // create leaves nothing behind.
            if (settings.DBType == DBTypes.PostGIS)
            {
                var complete = ModelDatabase.PostGISSettings();
                complete.DBName = name;
                Assert.False(BaseDataSource.Create(complete).DbExists());
            }
        }

        /// <summary>
        /// A SpatiaLite model is built with two nodes and an alternative in a child scenario, where
        /// N1 is changed and N2 deleted. It is copied, together with the history this writes, to
        /// PostGIS and from there to a new SpatiaLite database, and each copy must match its
        /// source.
        /// </summary>
        [Fact]
        public void CopyDatabaseCopiesAlternativesGeometryAndHistoryToPostGISAndBack()
        {
            using (var source = ModelDatabase.SpatiaLite())
            using (var postgis = ModelDatabase.PostGIS())
            using (var back = ModelDatabase.SpatiaLite())
            {
                var sm = source.DataSource.ScenarioManager;
                var nodes = (BaseMuTable)source.Tables["msm_Node"];
                string n1 = "N1", n2 = "N2";
                nodes.InsertByCommand(ref n1, new List<Point2D> { new Point2D(100, 200) });
                nodes.InsertByCommand(ref n2, new List<Point2D> { new Point2D(300, 400) });
                var scenario = sm.CreateChildScenario(null);
                // The alternative is made under the base alternative of the group msm_Node
                // currently uses. It is added to the child scenario before that scenario becomes
                // active.
                var alternative = sm.CreateAlternative(sm.GetCurrentAlternative("msm_Node").Group.BaseAlternative, "Alt1");
                sm.AddAlternative(scenario, alternative);
                sm.ActivateScenario(scenario.Id);
                nodes.SetValueByCommand("N1", "Description", "changed");
                nodes.DeleteByCommand("N2");
                // Switching scenarios clears the undo history, which writes the scenario history.
                sm.ActivateScenario(sm.BaseScenario.Id);
                // One updated field for N1 and one deleted row for N2 are the history the copy
                // must carry over.
                Assert.Equal(1, source.DataSource.GetNumberOfRowsEx("m_ScenarioManagementUpdatedFields"));
                Assert.Equal(1, source.DataSource.GetNumberOfRowsEx("m_ScenarioManagementDeletedRows"));

                var progress = new List<int>();
                // progress.Add collects every reported value; only the last one, 100, is checked.
                CopyDatabase.Copy(source.DataSource, postgis.DataSource, progress.Add);
                Assert.Equal(100, progress.Last());
                AssertSameModel(source.DataSource, postgis.DataSource, scenario.Id, alternative.AltID);

                progress.Clear();
                CopyDatabase.Copy(postgis.DataSource, back.DataSource, progress.Add);
                Assert.Equal(100, progress.Last());
                AssertSameModel(postgis.DataSource, back.DataSource, scenario.Id, alternative.AltID);
            }
        }

        private static ModelDatabase Open(DBTypes type)
        {
            return type == DBTypes.SpatiaLite ? ModelDatabase.SpatiaLite() : ModelDatabase.PostGIS();
        }

        private static long Scalar(BaseDataSource ds, string sql, int srid)
        {
            using (IDbCommand command = ds.DbConnection.CreateCommand())
            {
                command.CommandText = sql;
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@srid";
                parameter.Value = srid;
                command.Parameters.Add(parameter);
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// After a copy, the target must be back in its base scenario and know the child scenario.
        /// It must hold the changed N1 in the copied alternative with the same geometry and match
        /// the source's row counts in the listed tables.
        /// </summary>
        private static void AssertSameModel(BaseDataSource expected, BaseDataSource actual, string scenarioId, int altId)
        {
            // Assert.Same requires the active scenario to be the base scenario object itself, not
            // an equal one.
            Assert.Same(actual.ScenarioManager.BaseScenario, actual.ScenarioManagerNotInterface.ActiveScenario);
            Assert.NotNull(actual.ScenarioManager.FindScenario(scenarioId));
            var rows = actual.GetAllRowsForAllAlternatives<msm_Node>().ToList();
            Assert.Contains(rows, r => r.MUID == "N1" && r.AltID == altId && r.Description == "changed");
            Assert.Equal(expected.GetGeometry("msm_Node", "N1", 0), actual.GetGeometry("msm_Node", "N1", 0));
            foreach (var table in new[] { "m_ScenarioManagementUpdatedFields", "m_ScenarioManagementDeletedRows", "msm_Node", "m_StatusCode" })
                Assert.True(expected.GetNumberOfRowsEx(table) == actual.GetNumberOfRowsEx(table), table);
            // The copied activations and the base scenario's, activated at the end of the copy.
            Assert.Equal(expected.GetNumberOfRowsEx("m_ScenarioManagementActivationTime") + 1, actual.GetNumberOfRowsEx("m_ScenarioManagementActivationTime"));
        }
    }
}
