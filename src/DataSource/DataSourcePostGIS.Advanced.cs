using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.SharedComponents;
using Microsoft.Practices.CompositeUI;
using Npgsql;
using DbType = System.Data.DbType;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// Data source PostGIS.
    /// </summary>
    [Serializable]
    [Service(typeof(IDataSourcePostGIS), AddOnDemand = true)]
    public class DataSourcePostGIS : BaseDataSource, IDataSourcePostGIS
    {
        NpgsqlConnection _dbConnection;

        private string _dbName, _dbServer, _dbUsername, _dbPasswd;
        /// <summary>
        /// -1 marks the port as not yet configured; every setup check treats it as missing.
        /// </summary>
        private int _dbPort = -1;
        /// <summary>
        /// Database creation, cloning and the existence check log in as the postgres role with this
        /// password, the application setting PostgresPassword, not with the configured user.
        /// </summary>
        private string _postgresPasswd = ConfigurationManager.AppSettings["PostgresPassword"];

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourcePostGIS" /> class.
        /// </summary>
        /// <param name="readOnlyClone">True is a read only clone should be instantite, false otherwise.</param>
        public DataSourcePostGIS(bool readOnlyClone = false) : base(readOnlyClone) { }

        /// <summary>
        /// Npgsql 8 reads no PostGIS geometry column (not even its field type, which Dapper and
        /// GetFieldInfo ask for) without a mapping for the type.
        /// </summary>
        static DataSourcePostGIS()
        {
            NpgsqlConnection.GlobalTypeMapper.UseNetTopologySuite();
        }

        /// <summary>
        /// Determines whether the connection details from the xml file has been setup.
        /// </summary>
        /// <returns>True if setup; false otherwise</returns>
        public bool HasConnectionString()
        {
            if (string.IsNullOrEmpty(_dbName))
                return false;
            if (string.IsNullOrEmpty(_dbServer))
                return false;
            if (_dbPort == -1)
                return false;
            if (string.IsNullOrEmpty(_dbUsername))
                return false;
            if (string.IsNullOrEmpty(_dbPasswd))
                return false;
            return true;
        }

        /// <summary>
        /// Creates datasource
        /// </summary>
        /// <returns></returns>
        public override bool CreateDatabase()
        {
            // All five connection settings must be present, otherwise nothing is touched and false
            // is returned.
            if (string.IsNullOrEmpty(_dbName))
                return false;
            if (string.IsNullOrEmpty(_dbServer))
                return false;
            if (_dbPort == -1)
                return false;
            if (string.IsNullOrEmpty(_dbUsername))
                return false;
            if (string.IsNullOrEmpty(_dbPasswd))
                return false;
                
            try
            {
                // Connects to the postgres maintenance database, because a database cannot be
                // dropped or created while connected to it.
                var connectionString = string.Format(CultureInfo.InvariantCulture, "Server={0};Port={1};User Id=postgres;Password={2};Database=postgres;", _dbServer, _dbPort, _postgresPasswd);

                _dbConnection = new NpgsqlConnection(connectionString);
                _dbConnection.Open();

                // An existing database with the same name is dropped, so creation always starts
                // from an empty database and its data is lost.
                if (DbExists())
                {
                        using (var cmd = _dbConnection.CreateCommand())
                        {
                            cmd.CommandText = string.Format(CultureInfo.InvariantCulture, "DROP DATABASE \"{0}\"", EscapeIdentifier(_dbName));
                            cmd.ExecuteNonQuery();
                        }
                    
                }

                // create with username.
                    using (var cmd = _dbConnection.CreateCommand())
                    {
                        // The configured user becomes owner so that later connections opened with
                        // that user's credentials can manage its tables.
                        cmd.CommandText = string.Format(CultureInfo.InvariantCulture,
                            "CREATE DATABASE \"{0}\" WITH OWNER = \"{1}\" ENCODING = 'UTF8' CONNECTION LIMIT = -1;", EscapeIdentifier(_dbName), EscapeIdentifier(_dbUsername));
                        cmd.ExecuteNonQuery();
                    }

                // A second connection goes to the new database itself, since CREATE EXTENSION
                // applies only to the database it runs in; pooling is off so the connection is
                // really released afterwards.
                var connectionString2 = string.Format(CultureInfo.InvariantCulture, "Server={0};Port={1};User Id={2};Password={3};Database={4};Pooling=False;", _dbServer, _dbPort, "postgres", _postgresPasswd, _dbName);

                var connection = new NpgsqlConnection(connectionString2);
                try
                {
                    connection.Open();
                    var cmd = connection.CreateCommand();
                    // add post gis
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, "CREATE EXTENSION IF NOT EXISTS postgis SCHEMA public");
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            finally
            {
                // The maintenance connection is cleared to null so that OpenDatabaseCore later
                // builds a fresh connection to the project database.
                _dbConnection.Close();
                _dbConnection.Dispose();
                _dbConnection = null;
            }

            // Forces finalizers of released connection objects to run before the new database is
            // used.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return true;
        }

        /// <summary>
        /// Clones the database.
        /// </summary>
        /// <param name="newDbNameOrPath">The new database name or path.</param>
        /// <returns></returns>
        public override bool CloneDatabase(string newDbNameOrPath)
        {
            // PostgreSQL refuses to use a database as a TEMPLATE while other sessions are
            // connected to it, so every connection held on the source is closed first.
            CloseDatabaseCore();

            foreach (IDbConnection idbConnection in DbConnectionPool)
            {
                if (idbConnection.State == ConnectionState.Open)
                    idbConnection.Close();
            }

            var backupName = _dbName;
            try
            {
                var connectionString = string.Format(CultureInfo.InvariantCulture, "Server={0};Port={1};User Id=postgres;Password={2};Database=postgres;", _dbServer, _dbPort, _postgresPasswd);
                _dbConnection = new NpgsqlConnection(connectionString);
                _dbConnection.Open();

                // DbExists reads _dbName, so the target name is swapped in temporarily to test the
                // clone target and then restored, here or, if the drop fails, in finally.
                _dbName = newDbNameOrPath;
                if (DbExists())
                {
                    using (var command = _dbConnection.CreateCommand())
                    {
                        command.CommandText = string.Format(CultureInfo.InvariantCulture, "DROP DATABASE \"{0}\"", EscapeIdentifier(newDbNameOrPath));
                        command.ExecuteNonQuery();
                    }
                }

                // Restored before CREATE so that the template is the source database and later
                // reopening goes back to the source.
                _dbName = backupName;

                using (var command = _dbConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "CREATE DATABASE \"{0}\" WITH OWNER = \"{1}\" ENCODING = 'UTF8' CONNECTION LIMIT = -1 TEMPLATE \"{2}\";", EscapeIdentifier(newDbNameOrPath), EscapeIdentifier(_dbUsername), EscapeIdentifier(_dbName));
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                // The source database is reopened and the pooled connections are reopened even if
                // cloning failed, so the caller keeps a working data source.
                _dbName = backupName;
                CloseDatabaseCore();
                OpenDatabaseCore();
                foreach (IDbConnection idbConnection in DbConnectionPool)
                {
                    if (idbConnection.State == ConnectionState.Closed)
                        idbConnection.Open();
                }
            }
            return true;
        }

        /// <summary>
        /// Escapes double quotes in a quoted SQL identifier.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            // Doubling embedded quotes keeps a name inside its quoted identifier; a null name
            // becomes empty.
            return (name ?? string.Empty).Replace("\"", "\"\"");
        }

        /// <summary>
        /// Help create faster
        /// </summary>
        public override void EnableFastWriteOptmizations()
        {
            using (NpgsqlCommand cm = _dbConnection.CreateCommand())
            {
                // Commits return without waiting for the WAL flush; a crash can lose the latest
                // commits but does not corrupt the database.
                cm.CommandText = "SET synchronous_commit TO OFF;";
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reverse changes made by EnableFastWriteOptmizations
        /// </summary>
        public override void DisableFastWriteOptmizations()
        {
            using (NpgsqlCommand cm = _dbConnection.CreateCommand())
            {
                cm.CommandText = "SET synchronous_commit TO ON;";
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Tests the connection to the database.
        /// </summary>
        public bool TestConnectionDatabase()
        {
            bool dbConnectioOk;
            var connectionString = string.Format(CultureInfo.InvariantCulture, 
                "Server={0};Port={1};User Id={2};Password={3};Database={4};", _dbServer, _dbPort, _dbUsername, _dbPasswd, _dbName);    
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                // Open throws on failure, so a false result is unlikely; callers should expect
                // exceptions as well.
                dbConnectioOk = (connection.State == ConnectionState.Open);
                connection.Close();
            }
            return dbConnectioOk;
        }

        /// <summary>
        /// Tests the connection to the default database.
        /// </summary>
        public bool TestConnectionDefaultDatabase()
        {
            bool dbConnectioOk;
            var connectionString = string.Format(CultureInfo.InvariantCulture, 
                "Server={0};Port={1};User Id={2};Password={3};Database=postgres;", _dbServer, _dbPort, _dbUsername, _dbPasswd);
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                dbConnectioOk = (connection.State == ConnectionState.Open);
                connection.Close();
            }
            return dbConnectioOk;
        }

        /// <summary>
        /// Counts number of rows found in the database (SELECT COUNT(*) FROM pg_catalog.pg_database WHERE datname='DATABASE_NAME' Use) to find out or a database exists
        /// </summary>
        /// <returns>true if a database is found</returns>
        public override bool DbExists()
        {
            bool dbExists;
            var connectionString = string.Format(CultureInfo.InvariantCulture, "Server={0};Port={1};User Id=postgres;Password={2};Database=postgres;", _dbServer, _dbPort, _postgresPasswd);
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                using (var cmd = new NpgsqlCommand())
                {
                    cmd.Connection = connection;
                    cmd.CommandText = @"SELECT COUNT(*) FROM pg_catalog.pg_database WHERE datname = :database_name";
                    // The name is passed as a parameter rather than concatenated, so quotes in the
                    // name cannot alter the query.
                    cmd.Parameters.Add(new NpgsqlParameter(":database_name", _dbName));
                    dbExists = (long)cmd.ExecuteScalar() > 0;
                }
                connection.Close();
            }
            return dbExists;
        }

        /// <summary>
        /// Opens the database.
        /// </summary>
        protected override bool OpenDatabaseCore()
        {
            if (string.IsNullOrEmpty(_dbName))
                return false;
            if (string.IsNullOrEmpty(_dbServer))
                return false;
            if (_dbPort == -1)
                return false;
            if (string.IsNullOrEmpty(_dbUsername))
                return false;
            if (string.IsNullOrEmpty(_dbPasswd))
                return false;

            var connectionString = string.Format(CultureInfo.InvariantCulture, "Server={0};Port={1};User Id={2};Password={3};Database={4};CommandTimeout=20000;Pooling=False;", _dbServer, _dbPort, _dbUsername, _dbPasswd, _dbName);
            // An existing connection object is reused even if the settings have changed since it
            // was made; only a null one gets the new settings.
            if (_dbConnection == null)
                _dbConnection = new NpgsqlConnection(connectionString);
            if (_dbConnection.State == ConnectionState.Closed)
                _dbConnection.Open();

            // The projection SRID is read on every open because the geometry SQL built below
            // embeds _SRID.
            ReadprojectionSRID();
            return true;
        }

        /// <summary>
        /// Check for existance of a table
        /// </summary>
        /// <param name="tableName">The table name.</param>
        public override bool TableExists(string tableName)
        {
            bool tableExists;
            try
            {
                var query = "SELECT * FROM information_schema.tables WHERE table_name = :table_name";
                // Lower-cased because unquoted PostgreSQL identifiers are stored in lower case.
                ExecuteSqlReader(query, new Dictionary<string, object> { { ":table_name", tableName.ToLower() } });
                tableExists = HasRows();
            }
            finally
            {
                // The reader, and with it the lock taken in ExecuteSqlReader, is always released
                // here, even if the query throws.
                CloseSqlReader();
            }
            return tableExists;
        }

        protected override void CreateDatabaseBackup()
        {
        }

        /// <summary>
        /// A server database has no file attribute to clear; write access is the login's right on
        /// the server, which HasWriteAccess probes.
        /// </summary>
        protected override void DoEnableWriteAccess()
        {
        }

        public override IDbConnection DbConnection
        {
            get { return _dbConnection == null ? null : new NpgsqlNullAsDbNullConnection(_dbConnection); }
        }

        public string DbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }

        public string DbServer
        {
            get { return _dbServer; }
            set { _dbServer = value; }
        }

        public int DbPort
        {
            get { return _dbPort; }
            set { _dbPort = value; }
        }

        public string DbUsername
        {
            get { return _dbUsername; }
            set { _dbUsername = value; }
        }

        public string DbPasswd
        {
            get { return _dbPasswd; }
            set { _dbPasswd = value; }
        }

        protected override bool CloseDatabaseCore()
        {
            // Returns false when nothing was open; in either case the field ends up null.
            if (_dbConnection == null)
                return false;
            if (_dbConnection.State == ConnectionState.Open)
                _dbConnection.Close();
            _dbConnection.Dispose();
            _dbConnection = null;
            return true;
        }

        /// <summary>
        /// Gets the case insensitive like statment token, e.g. in mdbs LIKE and in sdbs ILIKE
        /// </summary>
        public override string GetLIKEStatment()
        {
            return "ILIKE";
        }

        /// <summary>
        /// Gets the nearest network muids
        /// </summary>
        /// <param name="tableName">name of the network table which should be searched / filtered</param>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="withinDist">Maximum search distance around the start point (x,y)</param>
        /// <param name="excludeMuid"> muid to exclude (mostly set to the muid of the feature which position should be changed)</param>
        public override string GetNearestMUID(string tableName, double x, double y, double withinDist, string excludeMuid = null)
        {
            string muid = null;
            // Invariant culture keeps a '.' decimal separator in the WKT, whatever the machine
            // locale.
            string strPoint = string.Format(CultureInfo.InvariantCulture, "ST_GeomFromText('POINT({0} {1})', {2})",
                x, y, _SRID);
            string excludeWhere = null;
            Dictionary<string, object> cmdParams = null;
            if (!string.IsNullOrEmpty(excludeMuid))
            {
                excludeWhere = " AND MUID <> :exclude_muid";
                cmdParams = new Dictionary<string, object> { { ":exclude_muid", excludeMuid } };
            }

            // ST_DWithin limits the candidates to withinDist, in SRID units, before sorting by
            // distance; only active features are considered.
            var generalWhere = string.Format(CultureInfo.InvariantCulture, " WHERE Active=1 AND ST_DWithin(geometry, " + strPoint + ", {0}){1}", withinDist, excludeWhere);
            // tableName is concatenated into the SQL unquoted, so it must be a plain table name.
            var query = "SELECT MUID FROM " + tableName + generalWhere +
                        " ORDER BY ST_Distance(geometry, " + strPoint + ") LIMIT 1";
            try
            {
                ExecuteSqlReader(query, cmdParams);
                // With LIMIT 1 at most one row is returned; if nothing lies within range the
                // result is null.
                while (Read())
                {
                    muid = GetString(0);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return muid;
        }

        /// <summary>
        /// Gets the nearest muid while alsp taking the specified conditions into account
        /// </summary>
        /// <param name="tableName">name of the network table which should be searched / filtered</param>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="withinDist">Maximum search distance around the start point (x,y)</param>
        /// <param name="netWorkType">Filter to only include certain network types</param>
        /// <param name="selectionSet">Filter to only include nodes and connections in this selection.</param>
        /// <param name="sqlWhere">Custom SQL where</param>
        /// <param name="initStepDivisor">Constant which is used for the first step of divides to decrease the search are, reduces the number of features to search and is required because the PostGIS has slower performents when the iterest value is not the first feature</param>
        public override string GetNearestConditionalMUID(string tableName, double x, double y, double withinDist, int netWorkType, List<string> selectionSet = null, string sqlWhere = null, int initStepDivisor = 1)
        {
            string nearestMuid = null;
            string strPoint = string.Format(CultureInfo.InvariantCulture, "ST_GeomFromText('POINT({0} {1})', {2})",
                x, y, _SRID);
            string selectionSetWhere = null;

            if (selectionSet != null && selectionSet.Count > 0)
                selectionSetWhere = " AND (" + BaseDataSource.BuildWhereInContent("MUID", selectionSet, false) + ")";

            string generalWhere = string.Format(CultureInfo.InvariantCulture, " WHERE Active=1 AND ST_DWithin(geometry, " + strPoint + ", ");

            string nodeTypeWhere = selectionSetWhere;
            // For msm_Node only rows with TypeNo 1 are searched.
            if (string.Compare(tableName, "msm_Node", StringComparison.Ordinal) == 0)
                nodeTypeWhere += " AND TypeNo = 1";
            // filter on NetworkType?
            if (netWorkType > 0)
                nodeTypeWhere += " AND NetTypeNo='" + netWorkType + "'";

            if (!string.IsNullOrEmpty(sqlWhere))
                nodeTypeWhere += " AND (" + sqlWhere + ")";

            // (initStepDivisor)*q, q=1,2,4,8,... up to withinDist to have a successively growth
            string continueQueryWhere = nodeTypeWhere +
                       " ORDER BY ST_Distance(geometry, " + strPoint + ") LIMIT 1";
            string query;

            try
            {
                // The radius starts at withinDist/initStepDivisor and doubles, e.g. 100 with
                // divisor 8 gives 12.5, 25, 50, 100; the last ring is cut to withinDist, so 3
                // gives 33.3, 66.7, 100. A divisor of 1 runs one query, and one of 0 or less gives
                // no valid search.
                for (double q = withinDist/initStepDivisor; q < withinDist * 2; q *= 2)
                {
                    query = "SELECT MUID FROM " + tableName + generalWhere + string.Format(CultureInfo.InvariantCulture, "{0})", System.Math.Min(q, withinDist)) + continueQueryWhere;
                    ExecuteSqlReader(query);
                    // The first ring that contains any match gives the answer, so later rings are
                    // never queried.
                    if (Read())
                    {
                        nearestMuid = GetString(0);
                        break;
                    }
                    CloseSqlReader();
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return nearestMuid;
        }

        /// <summary>
        /// Gets the st as binary string token
        /// </summary>
        public override string GetAsBinary()
        {
            return "ST_AsBinary";
        }

        /// <summary>
        /// Gets the wk b column name.
        /// </summary>
        public override string GetWKBColumnName()
        {
            return "ST_AsBinary(geometry)";
        }

        /// <summary>
        /// Gets the geometry from WKT (Well known text) function
        /// </summary>
        /// <param name="wkt"></param>
        public override string GetGeometryFromWKT(string wkt)
        {
            // Single quotes in the WKT are doubled so that the text stays one SQL string literal.
            return string.Format("ST_GeomFromText('{0}', {1})", (wkt ?? string.Empty).Replace("'", "''"), SRID);
        }

        /// <summary>
        /// Gets the geometry from WKB (Well known binary) function
        /// </summary>
        public override string GetGeomFromWKBFunction()
        {
            return "ST_GeomFromWKB";
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        public override byte[] GetBoundingBox(string tableName)
        {
            byte[] returnGeometry = null;
            // ST_Extent returns NULL on an empty table, so the reader yields a null value rather
            // than no row.
            string sqlQuery = string.Format(CultureInfo.InvariantCulture, "SELECT ST_AsBinary(ST_Extent(geometry)) FROM {0} WHERE Active=1" , tableName);

            try
            {
                ExecuteSqlReader(sqlQuery);
                if (Read())
                    returnGeometry = GetGeometryReadWKB(0);
            }
            finally
            {
                CloseSqlReader();
            }
            return returnGeometry;
        }

        /// <summary>
        /// Executes the sql non query.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <param name="cmdParams">The command params.</param>
        public override int ExecuteSqlNonQuery(string sql, Dictionary<string, object> cmdParams = null)
        {
            int records;
            using (var command = new NpgsqlCommand(sql, _dbConnection))
            {
                if (cmdParams != null)
                {
                    foreach (var pair in cmdParams)
                    {
                        var param = command.CreateParameter();
                        param.ParameterName = pair.Key;
                        param.Value = pair.Value;
                        command.Parameters.Add(param);
                    }
                }

                records = command.ExecuteNonQuery();
            }
            return records;
        }

        /// <summary>
        /// Executes the sql non query example.
        /// Must be used when multi threading in conjunction with ':' mark parameters.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="cmdParams">The command params.</param>
        public override int ExecuteSqlNonQueryEx(object connection, string sql, Dictionary<string, object> cmdParams = null)
        {
            int records = 0;
            var sqlConnection = AsNpgsqlConnection(connection);
            if (sqlConnection != null)
            {
                using (var command = new NpgsqlCommand(sql, sqlConnection))
                {
                    if (cmdParams != null)
                    {
                        foreach (var pair in cmdParams)
                        {
                            var param = command.CreateParameter();
                            param.ParameterName = pair.Key; 
                            param.Value = pair.Value;
                            command.Parameters.Add(param);
                        }
                    }

                    records = command.ExecuteNonQuery();
                }
            }
            return records;
        }

        /// <summary>
        /// Executes the SQL reader.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <param name="cmdParams">The command params.</param>
        public override bool ExecuteSqlReader(string sql, Dictionary<string, object> cmdParams = null)
        {
            // The lock stays held after return, because _reader is shared; CloseSqlReader must be
            // called to release it, from this same thread.
            System.Threading.Monitor.Enter(_locker);
            System.Threading.Interlocked.Exchange(ref _threadOwnLocker, System.Threading.Thread.CurrentThread.ManagedThreadId);

            using (var command = new NpgsqlCommand(sql, _dbConnection))
            {
                if (cmdParams != null)
                {
                    foreach (var pair in cmdParams)
                    {
                        var param = command.CreateParameter();
                        param.ParameterName = pair.Key;
                        param.Value = pair.Value;
                        command.Parameters.Add(param);
                    }
                }

                // Disposing the command does not close the reader, which stays open for Read and
                // GetString until CloseSqlReader.
                _reader = command.ExecuteReader();
            }
            return true;
        }

        /// <summary>
        /// Create a open database connection
        /// </summary>
        /// <returns>Open database connection</returns>
        public override object CreateOpenDBConnection()
        {
            NpgsqlConnection connection = _dbConnection;
            if (connection != null)
            {
                // A clone gets its own session for use on other threads; it is added to the pool
                // so that cloning the database can close and reopen it.
                var clone = (NpgsqlConnection)((ICloneable)_dbConnection).Clone();
                // Npgsql's clone, unlike SQLite's, starts closed.
                clone.Open();
                DbConnectionPool.Add(clone);
                return clone;
            }
            return null;
        }

        /// <summary>
        /// Executes the sql reader example.
        /// Must be used when multi threading in conjunction with ':' mark parameters.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="sql">The SQL.</param>
        /// <param name="cmdParams">The command params.</param>
        public override object ExecuteSqlReaderEx(object connection, string sql, Dictionary<string, object> cmdParams = null)
        {
            System.Data.Common.DbDataReader reader = null;
            var sqlConnection = AsNpgsqlConnection(connection);
            if (sqlConnection != null)
            {
                using (var command = new NpgsqlCommand(sql, sqlConnection))
                {
                    if (cmdParams != null)
                    {
                        foreach (var pair in cmdParams)
                        {
                            var param = command.CreateParameter();
                            param.ParameterName = pair.Key; 
                            param.Value = pair.Value;
                            command.Parameters.Add(param);
                        }
                    }

                    // The caller must dispose the reader; null is returned if the connection is
                    // not an Npgsql connection.
                    reader = command.ExecuteReader();
                }
            }
            return reader;
        }

        // The Ex methods take a connection from CreateOpenDBConnection or the DbConnection
        // property, which hands out the Npgsql connection inside NpgsqlNullAsDbNullConnection.
        private static NpgsqlConnection AsNpgsqlConnection(object connection)
        {
            return connection as NpgsqlConnection ?? (connection as NpgsqlNullAsDbNullConnection)?.InnerConnection;
        }

        public override void AddGeometryColumn(string tableName, string type)
        {
            var sqlQuery = string.Format(CultureInfo.InvariantCulture,
                "SELECT AddGeometryColumn('{0}', 'geometry', {1}, '{2}', 2)", tableName.ToLower(), _SRID, type);
            using (NpgsqlCommand command = new NpgsqlCommand(sqlQuery, _dbConnection))
                command.ExecuteNonQuery();

            CreateSpatialIndex(tableName);
        }

        public override string Info
        {
            get
            {
                return string.Format("\n  PostGIS\n  {1} @ {0}", _dbServer, _dbName);
            }
        }

        /// <summary>
        /// Creates a spatial index for the specified table.
        /// </summary>
        /// <param name="table">The table name</param>
        public override void CreateSpatialIndex(string table)
        {
            var sqlQuery = string.Format(CultureInfo.InvariantCulture, 
                "DROP INDEX IF EXISTS {0}_geometry_idx; CREATE INDEX {0}_geometry_idx ON {0} USING GIST (geometry);", table);
            using (NpgsqlCommand command = new NpgsqlCommand(sqlQuery, _dbConnection))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Gets where SQL for geometry intersecting bounding box.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <param name="boundingBox">The bounding box</param>
        /// <returns>Where SQL statement (without the WHERE keyworf)</returns>
        public override string GetWhereSqlForFeaturesIntersectingBoundingBox(string tableName, Rectangle boundingBox)
        {
            // The R format round-trips the doubles, so the envelope keeps full precision in the
            // SQL text.
            var sqlQuery = string.Format(CultureInfo.InvariantCulture,
                 "ST_Intersects(geometry, ST_MakeEnvelope({0:R}, {1:R}, {2:R}, {3:R}, {4}))", 
                 boundingBox.LowerLeftPoint.X, boundingBox.LowerLeftPoint.Y, boundingBox.UpperRightPoint.X, boundingBox.UpperRightPoint.Y,
                 _SRID);
            return sqlQuery;
        }

        /// <summary>
        /// Gets where SQL for geometry intersecting another geometry.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <param name="paramName">The parameter name</param>
        /// <returns>Where SQL statement (without the WHERE keyworf)</returns>
        public override string GetWhereSqlForFeaturesIntersecting(string tableName, string paramName)
        {
            // paramName must be a parameter the caller binds with WKB bytes; the geometry is given
            // this data source's SRID.
            var sqlQuery = string.Format(CultureInfo.InvariantCulture, "ST_Intersects(geometry, ST_GeomFromWKB({0}, {1}))", paramName, _SRID);
            return sqlQuery;
        }

        /// <summary>
        /// Creates a read only clone
        /// </summary>
        /// <returns>An clone which is set to read only.</returns>
        public override IDataSource ReadOnlyClone()
        {
            // The clone gets its own cloned connection; _postgresPasswd is not copied and stays at
            // its default value.
            var clone = new DataSourcePostGIS(true)
            {
                _dbConnection = _dbConnection == null ? null : (NpgsqlConnection)((ICloneable)_dbConnection).Clone(),
                _dbName = _dbName,
                _dbServer = _dbServer,
                _dbPort = _dbPort,
                _dbUsername = _dbUsername,
                _dbPasswd = _dbPasswd,
                _SRID = _SRID
            };
            // Npgsql's clone, unlike SQLite's, starts closed.
            if (clone._dbConnection != null && _dbConnection.State == ConnectionState.Open)
                clone._dbConnection.Open();
            return clone;
        }

        /// <summary>
        /// Disables the spatial index for the specified table.
        /// </summary>
        /// <param name="tableName">The table name</param>
        public override void DisableSpatialIndex(string tableName)
        {
            // Used before bulk loading; CreateSpatialIndex restores the index.
            var sqlQuery = string.Format(CultureInfo.InvariantCulture, "DROP INDEX IF EXISTS {0}_geometry_idx;", tableName);
            using (NpgsqlCommand command = new NpgsqlCommand(sqlQuery, _dbConnection))
                command.ExecuteNonQuery();
        }

    }
}
