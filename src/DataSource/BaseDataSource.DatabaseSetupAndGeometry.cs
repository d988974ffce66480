/*
 * Builds, opens, upgrades and queries the spatial SQL database behind the data source, and reads
 * and writes geometries as WKB. CreateAllTables lays down the schema, configuration rows, indices
 * and the overview table, and OpenDatabase loads the scenario structure and upgrades an older
 * schema by adding the tables and columns it lacks. Reads go through ExecuteSqlReader/Read/Get*
 * and must end with CloseSqlReader in a finally block, because that call releases the _locker
 * monitor held by the reading thread; other members take _locker directly around Dapper or command
 * calls. Writes to m_Configuration either insert into the current alternative or reactivate the
 * row in another alternative.
 */
using System.Globalization;
using LANNOLOR.Amelia.DataModule.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using Dapper;
using LANNOLOR.Amelia.DataModule.Interface.DataSource;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.ProjectLoaderPFS.ProjectLoader;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.Services.ResourceManager;
using LANNOLOR.Generic.MikeZero.DFS;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
	/// <summary>
	/// Abstract class of a datasource that handles all the specifics of the sql-datasource
	/// </summary>
	public abstract partial class BaseDataSource : IDataSource
	{
        /// <summary>
        /// Creates all the empty tables
        /// </summary>
        public void CreateAllTables(int projectionSRID, string projectionString = null, bool createDefaultRows = true)
        {
            // These fields must be set before the transaction below, because SaveProjectionSRID
            // writes them into m_Configuration.
            _SRID = projectionSRID;
            _projectionString = projectionString;

            // Create all tables
            CreateAllTablesEmpty();

            // The transaction is opened with plain SQL on the shared connection, so every
            // statement up to COMMIT runs inside it. The empty tables created above are outside it
            // and survive a rollback.
            ExecuteSqlNonQuery("BEGIN TRANSACTION;");
            try
            {
                // General information
                SaveDatabaseVersionNumber();
                SaveProjectionSRID();
            
                // Indices
                DropIndices();
                AddIndices();
                RecreateOverviewTable();
            
                ExecuteSqlNonQuery("COMMIT;");
            }
            catch
            {
                // Any failure in the configuration or index steps undoes them, and the exception
                // is rethrown so the caller still sees it.
                ExecuteSqlNonQuery("ROLLBACK;");
                throw;
            }
            // Default records are created after the commit, so a failure here leaves the committed
            // schema, configuration and indices in place.
            var container = new DataTableContainer { DataSource = this };
            if (createDefaultRows)
            {
                container.CreateDefaultRecords();
            }
        }

        /// <summary>
        /// Create the tables with default values
        /// </summary>
        /// <param name="tableNames"></param>
        public void CreateTableDefaultRecords(string[] tableNames)
        {
            // Each name is looked up through the container's indexer, and that table's default
            // records are created in the order the names are given.
            var container = new DataTableContainer { DataSource = this };
            foreach (var tableName in tableNames)
            {
                container[tableName].CreateDefaultRecords();
            }
        }

        /// <summary>
        /// Saves the projection SRID in the database
        /// </summary>
        private void SaveProjectionSRID()
        {
            // The projection can only change on an empty network. For example, 3 links and 2 nodes
            // give nn = 5, and the exception message is formatted with that count.
            var nn = GetNumberOfRows("msm_Link") + GetNumberOfRows("msm_Node");
            if (nn > 0)
            {
                var msg = string.Format(Resources.SRID_can_only_be_set_if, nn);
                throw new Exception(msg);
            }

            // Deleting the old SRID row and then inserting gives one row per key. The same pattern
            // is used for PROJSTR below.
            var config = new m_Configuration { MUID = "SRID", ValueInt = _SRID };
            // Prepare insert
            Delete("m_Configuration", config);
            // The command starts as null, so the first Insert builds it. The PROJSTR insert then
            // reuses it through the ref argument and only sets new parameter values.
            IDbCommand command = null;
            Insert(config, ref command);

            config = new m_Configuration { MUID = "PROJSTR", ValueText = _projectionString };
            // Prepare insert
            Delete("m_Configuration", config);
            Insert(config, ref command);
        }

        /// <summary>
        /// Saves the database version number in the database
        /// </summary>
        private void SaveDatabaseVersionNumber()
        {
            // The version written here is 0. OpenDatabase upgrades only databases whose stored
            // version is below 0.
            var config = new m_Configuration { MUID = "DBVersion", ValueInt = 0 };
            // Prepare insert
            Delete("m_Configuration", config);
            IDbCommand command = null;
            Insert(config, ref command);
        }

        /// <summary>
        /// Drops the same fifteen indices that AddIndices creates. IF EXISTS makes this harmless on
        /// a database that lacks some or all of them.
        /// </summary>
        public void DropIndices()
        {
            ExecuteSqlNonQuery("DROP INDEX IF EXISTS msm_Link_toNodeIDIndex; " +
                            "DROP INDEX IF EXISTS msm_Link_fromNodeIDIndex; " +
                            "DROP INDEX IF EXISTS msm_Link_ControlNodeAIDIndex; " +
                            "DROP INDEX IF EXISTS msm_Link_ControlNodeBIDIndex; " +
                            "DROP INDEX IF EXISTS msm_catchcon_NodeIDIndex; " +
                            "DROP INDEX IF EXISTS msm_catchcon_LinkIDIndex; " +
                            "DROP INDEX IF EXISTS msm_catchcon_CatchIDIndex; " +
                            "DROP INDEX IF EXISTS msm_loadpoint_NodeIDIndex; " +
                            "DROP INDEX IF EXISTS msm_loadpoint_LinkIDIndex; " +
                            "DROP INDEX IF EXISTS m_Selection_selectionIDIndex; " +
                            "DROP INDEX IF EXISTS m_Selection_tableNameIndex; " +
                            "DROP INDEX IF EXISTS m_Selection_itemMUIDIndex; " +
                            "DROP INDEX IF EXISTS m_Status_fieldNameIndex; " +
                            "DROP INDEX IF EXISTS m_Status_tableNameIndex; " +
                            "DROP INDEX IF EXISTS m_Status_itemMUIDIndex;");
        }

        /// <summary>
        /// Uses plain CREATE INDEX without IF NOT EXISTS, so it fails if an index already exists.
        /// Both callers in this class call DropIndices first for that reason.
        /// </summary>
        public void AddIndices()
        {
            ExecuteSqlNonQuery("CREATE INDEX msm_Link_toNodeIDIndex ON msm_Link (_toNodeID); " +
                            "CREATE INDEX msm_Link_fromNodeIDIndex ON msm_Link (_fromNodeID); " +
                            "CREATE INDEX msm_Link_ControlNodeAIDIndex ON msm_Link (ControlNodeAID); " +
                            "CREATE INDEX msm_Link_ControlNodeBIDIndex ON msm_Link (ControlNodeBID); " +
                            "CREATE INDEX msm_catchcon_NodeIDIndex ON msm_catchcon (NodeID); " +
                            "CREATE INDEX msm_catchcon_LinkIDIndex ON msm_catchcon (LinkID); " +
                            "CREATE INDEX msm_catchcon_CatchIDIndex ON msm_catchcon (CatchID); " +
                            "CREATE INDEX msm_loadpoint_NodeIDIndex ON msm_loadpoint (NodeID); " +
                            "CREATE INDEX msm_loadpoint_LinkIDIndex ON msm_loadpoint (LinkID); " +
                            "CREATE INDEX m_Selection_selectionIDIndex ON m_Selection (SelectionID); " +
                            "CREATE INDEX m_Selection_tableNameIndex ON m_Selection (TableName); " +
                            "CREATE INDEX m_Selection_itemMUIDIndex ON m_Selection (ItemMUID); " +
                            "CREATE INDEX m_Status_fieldNameIndex ON m_Status (FieldName); " +
                            "CREATE INDEX m_Status_tableNameIndex ON m_Status (TableName); " +
                            "CREATE INDEX m_Status_itemMUIDIndex ON m_Status (ItemMUID);");
        }

        /// <summary>
        /// Dropping and recreating discards every row in the overview table. The geometry column is
        /// added afterwards as LINESTRING through the data source's own AddGeometryColumn.
        /// </summary>
        public void RecreateOverviewTable()
        {
            string sql = "DROP TABLE IF EXISTS " + _overviewGeometryTableName;
            ExecuteSqlNonQuery(sql);

            sql = "CREATE TABLE " + _overviewGeometryTableName + "(MUID TEXT, Active INT)";
            ExecuteSqlNonQuery(sql);

            AddGeometryColumn(_overviewGeometryTableName, "LINESTRING");
        }

        /// <summary>
        /// Holds MUID and Active only, with MUID unique and no geometry column added. Like the
        /// overview table, it is emptied each time it is rebuilt.
        /// </summary>
        public void ReCreateMapExtentQuadTreeTable()
        {
            string sql = "DROP TABLE IF EXISTS mapExtentQuadTreeTable";
            ExecuteSqlNonQuery(sql);

            sql = "CREATE TABLE mapExtentQuadTreeTable(MUID TEXT UNIQUE, Active INT)";
            ExecuteSqlNonQuery(sql);
        }

        /// <summary>
        /// When using the SqlReader, it must be closed using this method (to unlock the reader object)
        /// The method is virtual, so an inherited datasource can close an inherited reader
        /// </summary>
        public virtual void CloseSqlReader()
        {
            // The active reader is closed and cleared first, so a later ExecuteSqlReader starts
            // with no open reader.
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }
            // The owner id is reset to -1 only if it holds this thread's managed id, and the old
            // value comes back. The monitor is exited only in that case, so a second call, or a
            // call from another thread, does not exit a lock it does not hold.
            int val = Interlocked.CompareExchange(ref _threadOwnLocker, -1, Thread.CurrentThread.ManagedThreadId);
            if (Thread.CurrentThread.ManagedThreadId == val)
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Closes the given reader if it is a database reader
        /// </summary>
        public virtual void CloseSqlReaderEx(object reader)
        {
            // Only DbDataReader instances are closed. Any other object, including null, is
            // ignored, and the shared lock is not touched.
            var dataReader = reader as DbDataReader;
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }

        /// <summary>
        /// A bare file name always gives a SpatiaLite data source. The constructor argument is
        /// false here, as in the project-based overload.
        /// </summary>
        public static BaseDataSource Create(string sqlLiteFileName)
        {
            BaseDataSource ds = new DataSourceSpatiaLite(false) { DbFileName = sqlLiteFileName };
            return ds;
        }

        /// <summary>
        /// Chooses the database backend from the project settings. PostGIS takes the server
        /// connection fields and SpatiaLite takes the file path.
        /// </summary>
        public static BaseDataSource Create(ProjectModuleSelectionData projectFile)
        {
            BaseDataSource ds;
            switch (projectFile.DBType)
            {
                case DBTypes.PostGIS:
                    ds = new DataSourcePostGIS(false)
                    {
                        DbServer = projectFile.ServerName,
                        DbUsername = projectFile.UserName,
                        DbPasswd = projectFile.Password,
                        DbPort = projectFile.Port,
                        DbName = projectFile.DBName,
                    };
                    break;
                case DBTypes.SpatiaLite:
                    ds = new DataSourceSpatiaLite(false) { DbFileName = projectFile.DBFilePath };
                    break;
                default:
                    // Any other DBType value is rejected with NotImplementedException.
                    throw new NotImplementedException();
            }
            return ds;
        }

        public void DisableSpatialIndices()
        {
            // Walks the keys of _tablesWithSpatialIndex, the same map UpgradeDatabase uses to pick
            // the geometry type of a newly created table.
            foreach (string tableName in _tablesWithSpatialIndex.Keys)
            {
                DisableSpatialIndex(tableName);
            }
        }

        /// <summary>
        /// Returns every row of the table, whatever its Active flag or alternative, as an (MUID,
        /// AltID) key paired with its WKB geometry.
        /// </summary>
        public virtual IList<KeyValuePair<IMUData, byte[]>> GetAllGeomsForAllAlternatives(string tableName)
		{
			var retVal = new List<KeyValuePair<IMUData, byte[]>>();
            // The column order MUID, AltID, geometry matches the ordinals 0, 1 and 2 read in the
            // loop below.
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT MUID, AltID, {1} FROM {0}", tableName, GetWKBColumnName());
            try
            {
                ExecuteSqlReader(sql);
                while (Read())
                {
                    // A NULL AltID becomes 0 through GetValueOrDefault.
                    var data = new mu_Base { MUID = GetString(0), AltID = GetInt(1).GetValueOrDefault() };
                    var geom = GetGeometryReadWKB(2);
                    retVal.Add(new KeyValuePair<IMUData, byte[]>(data, geom));
                }
            }
            finally
            {
                // Always runs, so the reader lock is released even when a read throws.
                CloseSqlReader();
            }
            return retVal;
		}


        /// <summary>
        /// Unlike the reader-based methods, this one queries through Dapper on DbConnection and
        /// takes _locker itself.
        /// </summary>
        public IEnumerable<byte[]> GetGeometriesWhere(string tableName, string whereContent)
        {
            var retVal = new List<byte[]>();
            // Only active rows are returned. The caller's condition is ANDed on in parentheses, so
            // "a=1 OR b=2" becomes "Active = 1 AND (a=1 OR b=2)" and cannot bypass the Active
            // filter.
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {1} FROM {0} WHERE Active = 1", tableName, GetWKBColumnName());
            if (!String.IsNullOrEmpty(whereContent))
            {
                sql += string.Format(CultureInfo.InvariantCulture, " AND ({0})", whereContent);
            }
            Monitor.Enter(_locker);
            try
            {
	            var strings = DbConnection.Query(sql).Cast<IDictionary<string, object>>();
	            foreach (var rows in strings)
	            {
		            // Only one column is selected, so the first value of each row is the WKB blob.
		            retVal.Add((byte[])rows.Values.First());
	            }
            }
            finally
            {
                Monitor.Exit(_locker);
            }
            return retVal;
        }

        /// <summary>
        /// Opens the datasource and checks version number
        /// </summary>
        /// <returns>False value returned if open was not possible</returns>
        public bool OpenDatabase()
        {
            // If the core open fails, false is returned and no scenario or version work is done.
            if (OpenDatabaseCore())
            {
                // An existing scenario table means the scenario and alternative tree is loaded for
                // the most recently activated scenario. Otherwise the manager starts with empty
                // structures.
                if (TableExists("m_ScenarioManagementUpdatedFields"))
                {
                    var activeScenarioMuid = LoadActiveScenario();
                    _scenarioManager.LoadScenarioAndAlternativeStructure(activeScenarioMuid);
                }
                else
                {
                    _scenarioManager.InitializeDataStructures();
                }
                if (TableExists("m_Configuration"))
                {
                    // Only a stored version below 0 triggers the upgrade. The current version
                    // printed in the message is 0.
                    var ver = ReadDatabaseVersionNumber();
                    if (ver < 0)
                    {
                        Console.Out.WriteLine("Database is version {0} which is older than current version {1}. Updating database...", ver, 0);

                        UpgradeDatabase();
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Brings an older database up to the schema that SetupFactory.Tables describes. It works
        /// in two passes and then rebuilds the overview table and indices and stores the current
        /// version.
        /// </summary>
        private void UpgradeDatabase()
        {
            // Backup first, just for safety.
            // Refactoringin does not always work out as expected.
            CreateDatabaseBackup();

            // One container serves the whole first pass, so default records can be created for
            // every table it creates.
            var container = new DataTableContainer { DataSource = this };
            // First go through the versioned tables
            foreach (var kvp in SetupFactory.Tables)
            {
                string table = kvp.Key;
                if (!TableExists(table))
                {
                    Console.Out.WriteLine("Missing table {0}. Creating it...", table);
                    // A newly created table gets a geometry column only if it is listed in
                    // _tablesWithSpatialIndex, with the geometry type stored there.
                    SetupFactory.CreateTable(DbConnection, table);

                    // Add spatial index
                    if (_tablesWithSpatialIndex.ContainsKey(table))
                    {
                        AddGeometryColumn(table, _tablesWithSpatialIndex[table]);
                    }

                    // Create default records in the new table
                    var ti = container[table];
                    // The container may return null for a table it does not know. Such tables are
                    // created without default records.
                    if (ti != null)
                    {
                        ti.CreateDefaultRecords();
                    }
                }
            }

            // Check individual tables
            foreach (var kvp in SetupFactory.Tables)
            {
                string table = kvp.Key;
                var fields = kvp.Value;

                // Field info is read after the first pass, so tables created just now are also
                // checked here.
                var fieldInfo = GetFieldInfo(table);
                foreach (var fieldInfoString in fields)
                {
                    // Split to fieldName;fieldType
                    var newFieldInfo = fieldInfoString.Split(';');
                    string fieldName = newFieldInfo[0];
                    string fieldType = newFieldInfo[1];
                    if (!fieldInfo.ContainsKey(fieldName))
                    {
                        Console.Out.WriteLine(@"Missing columns {0} in table {1}. Creating it (type {2})...", fieldName, table, fieldType);
                        // Only missing columns are added. Existing columns are not altered, even
                        // when their types differ from the spec.
                        ExecuteSqlNonQuery(string.Format(@"ALTER TABLE {0} ADD {1} {2}", table, fieldName, fieldType));
                    }
                }
            }

            // Add indices
            RecreateOverviewTable();
            // DropIndices must come before AddIndices, because the CREATE INDEX statements do not
            // tolerate existing indices.
            DropIndices();
            AddIndices();

            // Writing version 0 last means an upgrade that fails part-way leaves the old version,
            // so the next open tries again.
            SaveDatabaseVersionNumber();
        }

        public bool CloseDatabase()
        {
            // The scenario structures are cleared before the connection closes, so no alternative
            // state survives into the next database.
            if (_scenarioManager != null)
            {
                _scenarioManager.InitializeDataStructures();
            }
            return CloseDatabaseCore();
        }

        /// <summary>
        /// Checks if the database is open
        /// </summary>
        /// <returns>Boolean indicating if the database is open</returns>
        public bool IsDBOpen()
        {
            if (DbConnection == null) return false;
            // Any state other than Closed, such as Connecting or Broken, counts as open.
            return !(DbConnection.State == ConnectionState.Closed);
        }

        public void CloseDBConnection(object connection)
        {
            // Objects that are not DbConnection instances, including null, are ignored.
            var c = connection as DbConnection;
            if (c == null) return;
            if (c.State == ConnectionState.Open)
            {
                c.Close();
            }
            c.Dispose();
            // The connection is disposed and then removed from DbConnectionPool, so the pool does
            // not hand out a disposed connection.
            DbConnectionPool.Remove(c);
        }


		/// <summary>
		/// Select geometry as WKB from a specific table
		/// Uses the muid instead of the objID
		/// </summary>
		/// <param name="tableName">Table to get geometry from</param>
		/// <param name="muid">Node muid</param>
		/// <returns></returns>
		public byte[] GetGeometry(string tableName, string muid)
        {
            // Stays null when no active row has this MUID. Only the first matching row is read.
            byte[] retVal = null;

            var sqlParam = new Dictionary<string, object> { { "@MUID", muid } };
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {1} FROM {0} WHERE MUID = @MUID AND Active=1", tableName, GetWKBColumnName());
            try
            {
                ExecuteSqlReader(sql, sqlParam);
                if (Read())
                {
                    retVal = GetGeometryReadWKB(0);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return retVal;
        }

        /// <summary>
        /// Unlike the two-argument overload, this one does not filter on Active. It matches the
        /// MUID only within the given alternative.
        /// </summary>
        public byte[] GetGeometry(string tableName, string muid, int altId)
        {
            byte[] retVal = null;

            var sqlParam = new Dictionary<string, object> { { "@MUID", muid }, { "@altid", altId } };
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {1} FROM {0} WHERE MUID = @MUID AND altid = @altid", tableName, GetWKBColumnName());
            try
            {
                ExecuteSqlReader(sql, sqlParam);
                if (Read())
                {
                    retVal = GetGeometryReadWKB(0);
                }
            }
            finally
            {
                // Releases the reader and its lock on every path, including when no row is found.
                CloseSqlReader();
            }
            return retVal;
        }

        /// <summary>
        /// Holds the value last passed to CreateAllTables.
        /// </summary>
        public int SRID
        {
            get { return _SRID; }
        }

        /// <summary>
        /// Holds the projection text last passed to CreateAllTables. It may be null.
        /// </summary>
        public string ProjectionString
        {
            get { return _projectionString; }
        }

        public void RemoveAlternative(Alternative alternative, string tableName)
        {
            // An alternative with child alternatives cannot be removed, so the children have to be
            // removed first.
            if (alternative.Children.Count > 0)
            {
                string childMsg = string.Format(Resources.Cannot_remove_alternative, alternative.Name);
                throw new Exception(childMsg);
            }

            // AltID 0 is the base alternative and is always refused.
            if (alternative.AltID == 0)
            {
                string msg = Resources.Cannot_remove_base_alternative;
                throw new Exception(msg);
            }
            using (IDbCommand cmd = DbConnection.CreateCommand())
            {
                // Deletes every row of that alternative in the one named table. The caller must
                // call this for each table, and the shared _locker is not taken.
                cmd.CommandText = $"DELETE FROM {tableName} WHERE AltID = @AltID";
                cmd.AddParameterWithValue("@AltID", alternative.AltID);
                cmd.ExecuteNonQuery();
            }
        }

        public void RemoveAlternativeAuxilaryData(Alternative alternative)
        {
            using (IDbCommand cmd = DbConnection.CreateCommand())
            {
                // The same command object is reused. The @AltID parameter stays bound, so the
                // second DELETE only needs new text.
                cmd.CommandText = @"DELETE FROM m_ScenarioManagementUpdatedFields WHERE AltID = @AltID";
                cmd.AddParameterWithValue("@AltID", alternative.AltID);
                cmd.ExecuteNonQuery();

                cmd.CommandText = @"DELETE FROM m_ScenarioManagementDeletedRows WHERE AltID = @AltID";
                cmd.ExecuteNonQuery();
            }
        }

        public void SaveActiveScenario(Scenario activeScenario)
        {
            using (IDbCommand cmd = DbConnection.CreateCommand())
            {
                // Each activation adds a timestamped row instead of updating one.
                // LoadActiveScenario picks the row with the latest ActivationTime.
                cmd.CommandText = @"INSERT INTO m_ScenarioManagementActivationTime (ScenarioMUID,ActivationTime) VALUES (@ScenarioMUID,@currentTime)";
                cmd.AddParameterWithValue("@ScenarioMUID", activeScenario.Id);
                cmd.AddParameterWithValue("@currentTime", DateTime.Now);
                cmd.ExecuteNonQuery();
            }
        }

        internal string LoadActiveScenario()
        {
            // If several rows share the latest ActivationTime, the first row the reader returns
            // wins.
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT ScenarioMUID FROM m_ScenarioManagementActivationTime WHERE ActivationTime = (select max(ActivationTime) from m_ScenarioManagementActivationTime)");
            try
            {
                ExecuteSqlReader(sql);
                if (Read()==false)
                {
                    // An empty activation table falls back to the scenario named "Base".
                    return "Base";
                }
                return GetString(0);
            }
            finally
            {
                CloseSqlReader();
            }
        }

        public bool ExecuteDbComand(IDbCommand cmd)
        {
            // A null command returns false without taking the lock. Otherwise the result is true,
            // or the exception from ExecuteNonQuery propagates after the lock is released.
            if (cmd == null)
            {
                return false;
            }
            Monitor.Enter(_locker);
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Shifts the sequence numbers at or after curSqn for one master record. For example,
        /// curSqn 3 and increment 1 turn rows with 3, 4 and 7 into 4, 5 and 8, while rows with 2
        /// are left alone.
        /// </summary>
        public Dictionary<string, int?> UpdateSqnField(string tableName, string masterIDField, string sqnField, string masterID, int curSqn, int increment)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            // Column names are lower-cased and double-quoted, and single quotes in masterID are
            // doubled so they stay inside the string literal. A null masterID formats as an empty
            // string.
            var retVal = GetMuidIntFieldsWhereAndOrdered(tableName, sqnField,
                                          String.Format("\"{0}\" = '{1}' AND \"{2}\" >= {3}", masterIDField.ToLower(), masterID?.Replace("'", "''"), sqnField.ToLower(), curSqn),
                                          sqnField,
                                          true);

            foreach (var v in retVal)
            {
                // A NULL sequence value stays NULL. The returned dictionary still holds the values
                // from before the shift.
                SetValue(tableName, v.Key, sqnField, v.Value == null ? (int?)null : v.Value + increment);
            }

            return retVal;
        }

        public void NewTableField(string tableName, string newfieldName, DbType dataType)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return;
            }

            // Maps a DbType to a column type. Double, Int32, DateTime and Time get their own
            // types, and Decimal and every other type fall back to TEXT.
            const string text = "TEXT";
            string textType = text;

            switch (dataType)
            {
                case DbType.Double:
                    textType = "DOUBLE PRECISION";
                    break;
                case DbType.Int32:
                    textType = "INT";
                    break;
                case DbType.DateTime:
                    textType = "TIMESTAMP";
                    break;
                case DbType.Time:
                    textType = "TIME";
                    break;
                //and then there is this string stuff
                case DbType.Decimal:
                    textType = text;
                    break;
                default:
                    textType = text;
                    break;
            }

            // The column name is lower-cased and quoted, so "Depth" with Int32 becomes ALTER TABLE
            // t ADD COLUMN "depth" INT. DeleteTableField lower-cases in the same way, so a column
            // can be dropped by the name it was added with.
            string sql = String.Format("ALTER TABLE {0} ADD COLUMN \"{1}\" {2}", tableName, newfieldName.ToLower(), textType);
            Monitor.Enter(_locker);
            try
            {
                DbConnection.Execute(sql);
            }
            finally
            {
                Monitor.Exit(_locker);
            }

        }

        public void DeleteTableField(string tableName, string newfieldName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return;
            }

            // Lower-casing matches the column names NewTableField creates.
            var sql = String.Format("ALTER TABLE {0} DROP COLUMN \"{1}\"", tableName, newfieldName.ToLower());

            Monitor.Enter(_locker);
            try
            {
                DbConnection.Execute(sql);
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        public byte[] Split(string tableName, string muid, byte[] blade)
        {

            // shouldn't be needed!?
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            byte[] retVal = null;

            // Splits the stored "geometry" column of the row with this MUID by the blade WKB,
            // using the data source's SRID, and returns the result as WKB. No Active or
            // alternative filter is applied.
            string sql = $"SELECT {GetAsBinary()}(ST_Split({"geometry"}, {GetGeomFromWKBFunction()}(@wkb, {SRID}))) FROM {tableName} WHERE MUID = @muid";

            var sqlParam = new Dictionary<string, object> { { "@wkb", blade }, { "@muid", muid } };
            try
            {
                ExecuteSqlReader(sql, sqlParam);
                // A missing row, or a NULL from ST_Split, leaves the result null.
                if (Read() && IsDBNull(0) == false)
                {
                    retVal = GetGeometryReadWKB(0);
                }
            }
            finally
            {
                CloseSqlReader();
            }

            return retVal;
        }

        public void PersistStatusAndMediaTables()
        {
            // For each table name listed in m_Status and then m_Media, deletes the rows whose
            // itemmuid no longer exists in that table's muid column. One command object is reused
            // for every statement.
            using (IDbCommand cmd = DbConnection.CreateCommand())
            {
                // Cleanout deleted records
                List<string> result = GetStringsWhereAndOrdered(@"m_Status", "tablename", null, null, true, true, null);
                foreach (string s in result)
                {
                    // The table name read from the database is placed into the SQL both as a
                    // string literal and as the table in the subquery.
                    cmd.CommandText = string.Format(@"DELETE FROM {0} WHERE tablename = '{1}' AND ( itemmuid NOT IN (SELECT muid FROM {1})) ", "m_Status", s);
                    cmd.ExecuteNonQuery();
                }

                // Now do the same on m_Media
                result = GetStringsWhereAndOrdered(@"m_Media", "tablename", null, null, true, true, null);
                foreach (string s in result)
                {
                    cmd.CommandText = string.Format(@"DELETE FROM {0} WHERE tablename = '{1}' AND ( itemmuid NOT IN (SELECT muid FROM {1})) ", "m_Media", s);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Prepares the parameterized single-row INSERT with active fixed at 1. The parameters are
        /// left without values, and Insert fills them before each execution so one command can
        /// serve many rows.
        /// </summary>
        public IDbCommand CreateCommand(m_Configuration mym_Configuration)
        {
            IDbCommand cmd = DbConnection.CreateCommand();

            cmd.CommandText = $"INSERT INTO m_Configuration (muid,altid,active,section,comment,valueint,valuedouble,valuetext) VALUES (@MUID,@AltID,1,@Section,@Comment,@ValueInt,@ValueDouble,@ValueText);";
            IDbDataParameter iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@MUID";
            cmd.Parameters.Add(iParam);

            iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@AltID";
            cmd.Parameters.Add(iParam);

            iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@Section";
            cmd.Parameters.Add(iParam);

            iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@Comment";
            cmd.Parameters.Add(iParam);

            iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@ValueInt";
            cmd.Parameters.Add(iParam);

            iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@ValueDouble";
            cmd.Parameters.Add(iParam);

            iParam = cmd.CreateParameter();
            iParam.ParameterName = @"@ValueText";
            cmd.Parameters.Add(iParam);
            return cmd;
        }

        /// <summary>
        /// An empty sequence returns null without creating or running a command.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Configuration, m_Configuration first)
        {
            if (!mym_Configuration.Any()) return null;

            IDbCommand cmd = DbConnection.CreateCommand();
            StringBuilder sb = new StringBuilder();

            // Added for support of alternative copying. Creates a copy from a different alternative
            int altId = -1;

            // Only Base alternative or different Base
            altId = _scenarioManager.GetCurrentAlternative("m_Configuration").AltID;

            string sql = $"INSERT INTO m_Configuration (muid,altid,active,section,comment,valueint,valuedouble,valuetext";
            sb.Append(sql);
            sb.Append(") VALUES ");

            int i = 0;
            foreach (IMUData d in mym_Configuration)
            {
                m_Configuration config = d as m_Configuration;
                if (altId != -1)
                {
                    config.AltID = altId;
                }
                string ic = i.ToString(CultureInfo.InvariantCulture);
                IDbDataParameter aParam;
                // Each row gets parameters with its own index as suffix. Two items give
                // "(@MUID0,@AltID0,1,@Section0,...),(@MUID1,...),", and the trailing comma is
                // removed after the loop.
                sb.Append(@"(@MUID" + ic + ",@AltID" + ic + ",1");
                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@MUID" + ic;
                aParam.Value = config.MUID;
                cmd.Parameters.Add(aParam);

                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@AltID" + ic;
                aParam.Value = config.AltID;
                cmd.Parameters.Add(aParam);

                sb.Append(",@Section" + ic);
                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@Section" + ic;
                aParam.Value = config.Section;
                cmd.Parameters.Add(aParam);

                sb.Append(",@Comment" + ic);
                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@Comment" + ic;
                aParam.Value = config.Comment;
                cmd.Parameters.Add(aParam);

                sb.Append(",@ValueInt" + ic);
                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@ValueInt" + ic;
                aParam.Value = config.ValueInt;
                cmd.Parameters.Add(aParam);

                sb.Append(",@ValueDouble" + ic);
                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@ValueDouble" + ic;
                aParam.Value = config.ValueDouble;
                cmd.Parameters.Add(aParam);

                sb.Append(",@ValueText" + ic);
                aParam = cmd.CreateParameter();
                aParam.ParameterName = @"@ValueText" + ic;
                aParam.Value = config.ValueText;
                cmd.Parameters.Add(aParam);

                sb.Append(@"),");
                i++;
            }
            sb.Remove(sb.Length - 1, 1);
            cmd.CommandText = sb.ToString();
            // The batch runs as one statement. The executed command is returned to the caller, who
            // then owns it.
            cmd.ExecuteNonQuery();
            return cmd;
        }

        /// <summary>
        /// Always returns true. Rows of the current alternative, or any row in copy mode, are
        /// inserted, and rows of another alternative only have Active set to 1 there.
        /// </summary>
        public bool Insert(m_Configuration mym_Configuration, ref IDbCommand command)
        {
            // Added for support of alternative copying. Creates a copy from a different alternative
            int altId = _scenarioManager.GetCurrentAlternative("m_Configuration").AltID;

            if (_dbCopyMode || altId == mym_Configuration.AltID)
            {
                // The command is built on first use and kept through the ref argument, so later
                // calls only reassign parameter values.
                if (command == null)
                {
                    command = CreateCommand(mym_Configuration);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = mym_Configuration.MUID;

                ((IDataParameter)command.Parameters["@AltID"]).Value = mym_Configuration.AltID;

                ((IDataParameter)command.Parameters["@Section"]).Value = mym_Configuration.Section;

                ((IDataParameter)command.Parameters["@Comment"]).Value = mym_Configuration.Comment;

                ((IDataParameter)command.Parameters["@ValueInt"]).Value = mym_Configuration.ValueInt;

                ((IDataParameter)command.Parameters["@ValueDouble"]).Value = mym_Configuration.ValueDouble;

                ((IDataParameter)command.Parameters["@ValueText"]).Value = mym_Configuration.ValueText;

                command.ExecuteNonQuery();
            }
            else
            {
                // Outside copy mode, a row from another alternative is not inserted. The existing
                // row with that MUID is marked active within the row's own AltID.
                SetValueOfAlternative("m_Configuration", mym_Configuration.MUID, "Active", 1, mym_Configuration.AltID, null);
            }
            return true;
        }
	}
}
