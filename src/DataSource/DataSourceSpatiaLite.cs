/*
 * Opens a SQLite database file with the mod_spatialite extension loaded, then builds and runs
 * spatial SQL for it: nearest-feature searches, bounding boxes, R-tree index filters and geometry
 * columns. One connection is kept in _dbConnection. OpenDatabaseCore creates or reuses it, and
 * CloseDatabaseCore disposes it. ExecuteSqlReader leaves its result in the shared _reader while
 * holding _locker, so each reader query here is followed by CloseSqlReader in a finally block. The
 * Ex methods run on extra connections from CreateOpenDBConnection, without that lock. Geometry
 * literals use the SRID that is read after the database opens.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using Infrastructure.Interface;
    using Microsoft.Practices.CompositeUI;
    using LANNOLOR.Amelia.SharedComponents;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Registered as the IDataSourceSpatiaLite service and created on demand; the connection and
    /// file name are excluded from serialization.
    /// </summary>
    [ Serializable ]
    [ Service ( typeof(IDataSourceSpatiaLite), AddOnDemand = true ) ]
    public class DataSourceSpatiaLite : BaseDataSource, IDataSourceSpatiaLite
    {
        #region Fields

        /// <summary>
        /// Null until OpenDatabaseCore runs, after deserialization, and after CloseDatabaseCore,
        /// which sets it back to null so that the next open builds a new connection.
        /// </summary>
        [ NonSerialized ] private SQLiteConnection _dbConnection;

        /// <summary>
        /// When this is null or empty, CreateDatabase and OpenDatabaseCore return false without
        /// touching the disk.
        /// </summary>
        [ NonSerialized ] private string _dbFileName;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// ReadOnlyClone passes true here.
        /// </summary>
        public DataSourceSpatiaLite ( bool readOnlyClone = false ) : base(readOnlyClone)
        {
        }

        #endregion Constructors

        #region Properties

        public string DbFileName
        {
            get
            {
                return this._dbFileName;
            }
            set
            {
                this._dbFileName = value;
            }
        }

        #endregion Properties

        #region IDataSource Members

        /// <summary>
        /// Any existing file at the path is deleted first, so its data is lost. The new empty file
        /// is opened and InitSpatialMetaData(1) creates the SpatiaLite metadata tables, then the
        /// file is closed again. The method returns false only when no file name is set.
        /// </summary>
        public override bool CreateDatabase ( )
        {
            if ( string.IsNullOrEmpty(this._dbFileName) )
            {
                return false;
            }
            if ( this.DbExists() )
            {
                File.Delete(this._dbFileName);
            }
            SQLiteConnection.CreateFile(this._dbFileName);
            this.OpenDatabase();
            this.ExecuteSqlNonQuery("SELECT InitSpatialMetaData(1);");
            this.CloseDatabase();
            return true;
        }

        /// <summary>
        /// Copies the current database file to the new path, replacing any file already there. The
        /// open connection is not closed before the copy.
        /// </summary>
        public override bool CloneDatabase ( string newDbNameOrPath )
        {
            if ( string.IsNullOrEmpty(newDbNameOrPath) )
            {
                return false;
            }
            if ( File.Exists(newDbNameOrPath) )
            {
                File.Delete(newDbNameOrPath);
            }
            File.Copy(this._dbFileName, newDbNameOrPath);
            return true;
        }

        /// <summary>
        /// Uses a bound parameter rather than text substitution. The finally block runs
        /// CloseSqlReader even when HasRows throws.
        /// </summary>
        public override bool TableExists ( string tableName )
        {
            try
            {
                string q = "SELECT name FROM sqlite_master WHERE type='table' AND name=@tableName;";

                this.ExecuteSqlReader(q, new Dictionary<string, object> { { "@tableName", tableName } });
                return this.HasRows();
            }
            finally
            {
                this.CloseSqlReader();
            }
        }

        public override bool DbExists ( )
        {
            return File.Exists(this._dbFileName);
        }

        /// <summary>
        /// Restores a rollback journal on disk and normal syncing, undoing
        /// EnableFastWriteOptmizations. The connection must be open.
        /// </summary>
        public override void DisableFastWriteOptmizations ( )
        {
            using ( var cmd = this._dbConnection.CreateCommand() )
            {
                cmd.CommandText = "PRAGMA journal_mode = delete; PRAGMA synchronous = 1;";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Keeps the journal in memory and stops waiting for disk syncs, which speeds up bulk
        /// writes at the cost of durability if the process or machine fails.
        /// </summary>
        public override void EnableFastWriteOptmizations ( )
        {
            using ( var cmd = this._dbConnection.CreateCommand() )
            {
                cmd.CommandText = "PRAGMA journal_mode = memory; PRAGMA synchronous = 0;";
                cmd.ExecuteNonQuery();
            }
        }

        #endregion IDataSource Members

        #region Methods

        /// <summary>
        /// The connection is closed before the read-only attribute is cleared and reopened
        /// afterwards, so the new connection is opened against the writable file.
        /// </summary>
        protected override void DoEnableWriteAccess ( )
        {
            //Close and reopen database connection
            this.CloseDatabase();
            //Remove read-only from attributes
            File.SetAttributes(this._dbFileName, FileAttributes.Normal);
            this.OpenDatabase();
        }

        /// <summary>
        /// An 8-byte pointer means a 64-bit process. The result is added to the message shown when
        /// mod_spatialite fails to load.
        /// </summary>
        public bool Is64bit ( )
        {
            return Marshal.SizeOf(typeof(IntPtr)) == 8;
        }

        /// <summary>
        /// Reuses an existing connection object and opens it only when it is closed. The extension
        /// is loaded on every call, and the SRID is read last.
        /// </summary>
        protected override bool OpenDatabaseCore ( )
        {
            if ( string.IsNullOrEmpty(this._dbFileName) )
            {
                return false;
            }
            //Construct connectionString
            string connectionString = string.Format(CultureInfo.InvariantCulture, "Data Source='{0}';",
                                                    this._dbFileName);

            if ( this._dbConnection == null )
            {
                this._dbConnection = new SQLiteConnection(connectionString);
            }

            //Open database
            try
            {
                if ( this._dbConnection.State == ConnectionState.Closed )
                {
                    this._dbConnection.Open();
                }
                this._dbConnection.EnableExtensions(true);
                this._dbConnection.LoadExtension("mod_spatialite");

            }
            catch ( Exception ex )
            {
                // The message shows the error and the process bitness, and the rethrow still
                // passes the failure to the caller.
                MessageBox.Show(ex.Message + "\r\nx64 is " + this.Is64bit());
                throw;
            }

            //read from DB
            this.ReadprojectionSRID();

            return true;
        }

        /// <summary>
        /// For example, "net.sqlite" gives "net.sqlite_backup.sqlite" in the same folder, because
        /// GetFileName keeps the extension. File.Copy does not overwrite, so if that backup already
        /// exists the copy throws, the catch ignores it, and the earlier backup stays.
        /// </summary>
        protected override void CreateDatabaseBackup ( )
        {
            //to create backup in same folder as Flexible file (with a flexible file name +"_backup" )

            try
            {
                string foldername, filename, finalname;
                foldername = Path.GetDirectoryName(this._dbFileName);
                filename = Path.GetFileName(this._dbFileName) + "_backup" + Path.GetExtension(this._dbFileName);
                finalname = Path.Combine(foldername, filename);

                File.Copy(this._dbFileName, finalname);
            }
            catch ( Exception )
            {
                //do nothing.
            }
        }

        #endregion Methods

        #region IDataSource Members

        /// <summary>
        /// Null while the database is closed.
        /// </summary>
        public override IDbConnection DbConnection
        {
            get
            {
                return this._dbConnection;
            }
        }

        /// <summary>
        /// Returns false when there is no connection. Otherwise the connection is closed if open,
        /// disposed and set to null.
        /// </summary>
        protected override bool CloseDatabaseCore ( )
        {
            if ( this._dbConnection == null )
            {
                return false;
            }
            if ( this._dbConnection.State == ConnectionState.Open )
            {
                this._dbConnection.Close();
            }
            this._dbConnection.Dispose();
            this._dbConnection = null;
            return true;
        }

        public override string GetAsBinary ( )
        {
            return "AsBinary";
        }

        public override string GetWKBColumnName ( )
        {
            return "AsBinary(geometry)";
        }

        public override string GetLIKEStatment ( )
        {
            return "LIKE";
        }

        /// <summary>
        /// The WKT is placed inside quotes as given, and the current SRID follows. For example,
        /// "POINT(1 2)" with SRID 1234 gives GeomFromText('POINT(1 2)', 1234).
        /// </summary>
        public override string GetGeometryFromWKT ( string wkt )
        {
            return string.Format("GeomFromText('{0}', {1})", wkt, this.SRID);
        }

        public override string GetGeomFromWKBFunction ( )
        {
            return "ST_GeomFromWKB";
        }

        /// <summary>
        /// A square of half-width withinDist around (x, y) narrows the candidates through the
        /// R-tree. Distance then keeps only features within withinDist and sorts them, and LIMIT 1
        /// leaves the nearest active one. For example, x=100, y=50, withinDist=5 gives the box
        /// (95,45)-(105,55). The result is null when no feature matches.
        /// </summary>
        public override string GetNearestMUID ( string tableName, double x, double y, double withinDist,
                                                string excludeMuid = null )
        {
            string res = null;

            var p1 = new Point2D(x - withinDist, y - withinDist);
            var p2 = new Point2D(x + withinDist, y + withinDist);
            string exclude = null;
            Dictionary<string, object> cmdParams = null;

            if (!string.IsNullOrEmpty(excludeMuid))
            {
                // The excluded MUID is bound as a parameter and passed to ExecuteSqlReader only in
                // this case.
                exclude = " AND MUID <> @excludeMuid";
                cmdParams = new Dictionary<string, object> { { "@excludeMuid", excludeMuid } };
            }
            string intersects = this.GetWhereSqlForFeaturesIntersectingBoundingBox(tableName, new Rectangle(p1, p2)) +
                                exclude;
            //Let database do the work
            string q =
                string.Format(
                    CultureInfo.InvariantCulture,
                    "SELECT MUID FROM {0} WHERE Active=1 AND ({1}) AND Distance(geometry,GeomFromText('POINT({2} {3})', {4}))<={5} ORDER BY Distance(geometry,GeomFromText('POINT({2} {3})', {4})) LIMIT 1",
                    tableName, intersects, x, y, this._SRID, withinDist);

            try
            {
                this.ExecuteSqlReader(q, cmdParams);
                while ( this.Read() )
                {
                    res = this.GetString(0);
                }
            }
            finally
            {
                this.CloseSqlReader();
            }

            return res;
        }

        /// <summary>
        /// Like GetNearestMUID, but it can restrict the search to the MUIDs in selectionSet and to
        /// an extra WHERE clause. Distances are searched in growing rings, so a close hit is found
        /// without sorting every candidate in the full radius.
        /// </summary>
        public override string GetNearestConditionalMUID ( string tableName, double x, double y, double withinDist,
                                                           int netWorkType,
                                                           List<string> selectionSet = null, string sqlWhere = null,
                                                           int initStepDivisor = 1 )
        {
            string res = null;

            var p1 = new Point2D(x - withinDist, y - withinDist);
            var p2 = new Point2D(x + withinDist, y + withinDist);
            string muids = null;
            if ( selectionSet != null && selectionSet.Count > 0 )
            {
                muids = " AND (" + BuildWhereInContent("MUID", selectionSet, false) + ")";
            }
            string intersects = this.GetWhereSqlForFeaturesIntersectingBoundingBox(tableName, new Rectangle(p1, p2)) +
                                muids;

            //Additional SQL query provided
            if ( !string.IsNullOrEmpty(sqlWhere) )
            {
                // sqlWhere is wrapped in parentheses so that its OR terms cannot escape the AND
                // chain.
                intersects += " AND (" + sqlWhere + ")";
            }

            string distanceFunction = string.Format(CultureInfo.InvariantCulture,
                                                    "Distance(geometry,GeomFromText('POINT({0} {1})', {2}))", x, y,
                                                    this._SRID);
            string sqlBase = string.Format(
                CultureInfo.InvariantCulture,
                "SELECT MUID FROM {0} WHERE Active=1 AND ({1}) AND ", tableName, intersects);


            // The radius starts at withinDist/initStepDivisor and doubles until it reaches
            // 2*withinDist, and each value is capped at withinDist. For withinDist=9 and divisor
            // 3, the radii tried are 3, 6, then min(12,9)=9. A divisor of 1 gives one pass at
            // withinDist. With withinDist 0, or divisor 0 (an infinite first radius), no query
            // runs and null is returned. The bounding box always stays the full withinDist.
            try
            {
                //Try successively increasing search distances, the last one cut to withinDist
                for ( double r = withinDist / initStepDivisor; r < withinDist * 2; r *= 2 )
                {
                    //Let database do the work
                    string q = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}({1}<={2}) ORDER BY {1} LIMIT 1", sqlBase, distanceFunction, Math.Min(r, withinDist));

                    this.ExecuteSqlReader(q);

                    if ( this.Read() )
                    {
                        //Nearest MUID found
                        res = this.GetString(0);
                        // The reader is left open on a hit, and the finally block closes it.
                        break;
                    }
                    // Closed before the next pass, because ExecuteSqlReader replaces _reader.
                    this.CloseSqlReader();
                }
            }
            finally
            {
                this.CloseSqlReader();
            }

            return res;
        }

        /// <summary>
        /// Extent aggregates the geometry of all active rows into one envelope, which AsBinary
        /// returns as WKB bytes. The result is null when the query returns no row.
        /// </summary>
        public override byte[] GetBoundingBox ( string tableName )
        {
            byte[] res = null;

            string q =
                string.Format(CultureInfo.InvariantCulture, "SELECT AsBinary(Extent(geometry)) FROM {0} WHERE Active=1",
                              tableName);

            try
            {
                this.ExecuteSqlReader(q);
                if ( this.Read() )
                {
                    res = this.GetGeometryReadWKB(0);
                }
            }
            finally
            {
                this.CloseSqlReader();
            }

            return res;
        }

        /// <summary>
        /// Runs on the main connection without taking _locker. Parameters are bound by name, and
        /// the result is the affected-row count from ExecuteNonQuery.
        /// </summary>
        public override int ExecuteSqlNonQuery ( string sql, Dictionary<string, object> cmdParams = null )
        {
            int result;
            using ( var cmd = this._dbConnection.CreateCommand() )
            {
                cmd.CommandText = sql;
                if ( cmdParams != null )
                {
                    foreach ( var p in cmdParams )
                    {
                        var par = cmd.CreateParameter();
                        par.ParameterName = p.Key;
                        par.Value = p.Value;
                        cmd.Parameters.Add(par);
                    }
                }

                result = cmd.ExecuteNonQuery();
            }
            return result;
        }

        /// <summary>
        /// Same as ExecuteSqlNonQuery but on the given connection. If that is not a
        /// SQLiteConnection, including null, nothing runs and 0 is returned.
        /// </summary>
        public override int ExecuteSqlNonQueryEx ( object connection, string sql,
                                                   Dictionary<string, object> cmdParams = null )
        {
            var c = connection as SQLiteConnection;
            int result;
            if ( c != null )
            {
                using ( var cmd = c.CreateCommand() )
                {
                    cmd.CommandText = sql;
                    if ( cmdParams != null )
                    {
                        foreach ( var p in cmdParams )
                        {
                            var par = cmd.CreateParameter();
                            par.ParameterName = p.Key;
                            par.Value = p.Value;
                            cmd.Parameters.Add(par);
                        }
                    }

                    result = cmd.ExecuteNonQuery();
                }
            }
            else
                return 0;
            return result;
        }

        /// <summary>
        /// The monitor is still held when this returns. It is released only through the closing
        /// path, so a reader call without a matching CloseSqlReader blocks other threads. The
        /// thread id is recorded alongside the lock. The method always returns true, and failures
        /// surface as exceptions.
        /// </summary>
        public override bool ExecuteSqlReader ( string sql, Dictionary<string, object> cmdParams = null )
        {
            //Multithreaded acccess not possible on a single connection - use a mutex as guard
            Monitor.Enter(this._locker);
            Interlocked.Exchange(ref this._threadOwnLocker, Thread.CurrentThread.ManagedThreadId);

            using ( var cmd = this._dbConnection.CreateCommand() )
            {
                cmd.CommandText = sql;
                if ( cmdParams != null )
                {
                    foreach ( var p in cmdParams )
                    {
                        var par = cmd.CreateParameter();
                        par.ParameterName = p.Key;
                        par.Value = p.Value;
                        cmd.Parameters.Add(par);
                    }
                }

                this._reader = cmd.ExecuteReader();
            }

            return true;
        }

        /// <summary>
        /// When the reader reports object, the declared column type from the schema table is
        /// checked, and "DOUBLE PRECISION" columns are reported as double. Any other declared type
        /// keeps object.
        /// </summary>
        public override Type GetFieldType ( int i )
        {
            var type = this._reader.GetFieldType(i);
            if ( type == typeof(object) )
            {
                //SQLite delivers incorrect information for doubles in some situations
                DataTable dataTable = this._reader.GetSchemaTable();
                var dataTypeNameColumn = dataTable.Columns["DataTypeName"];
                var dataRow = dataTable.Rows[i];
                var dataTypeName = dataRow[dataTypeNameColumn].ToString();
                if ( dataTypeName == "DOUBLE PRECISION" )
                {
                    type = typeof(double);
                }
            }
            return type;
        }

        /// <summary>
        /// Returns null when no main connection exists. Otherwise it returns a clone with
        /// mod_spatialite loaded, registered in DbConnectionPool, for use with the Ex methods.
        /// </summary>
        public override object CreateOpenDBConnection ( )
        {
            SQLiteConnection conn = null;
            if ( this._dbConnection != null )
            {
                conn = (SQLiteConnection)this._dbConnection.Clone();
                try
                {
                    conn.EnableExtensions(true);
                    conn.LoadExtension("mod_spatialite");
                }
                catch ( Exception ex )
                {
                    MessageBox.Show(ex.Message + "\r\nx64 is " + this.Is64bit());
                    throw;
                }
                DbConnectionPool.Add(conn);
            }
            return conn;
        }

        /// <summary>
        /// Takes no lock and does not store the reader in _reader, so the caller must close what is
        /// returned. It returns null when the connection is not a SQLiteConnection.
        /// </summary>
        public override object ExecuteSqlReaderEx ( object connection, string sql,
                                                    Dictionary<string, object> cmdParams = null )
        {
            DbDataReader reader = null;
            var c = connection as SQLiteConnection;
            if ( c != null )
            {
                using ( var cmd = c.CreateCommand() )
                {
                    cmd.CommandText = sql;
                    if ( cmdParams != null )
                    {
                        foreach ( var p in cmdParams )
                        {
                            var par = cmd.CreateParameter();
                            par.ParameterName = p.Key;
                            par.Value = p.Value;
                            cmd.Parameters.Add(par);
                        }
                    }

                    reader = cmd.ExecuteReader();
                }
            }

            return reader;
        }

        /// <summary>
        /// Rebuilds the index from scratch: the index is disabled, its R-tree table is dropped (IF
        /// EXISTS lets this run when none exists), then it is created again.
        /// </summary>
        public override void CreateSpatialIndex ( string table )
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT DisableSpatialIndex('{0}', 'geometry')",
                                       table);
            this.ExecuteSqlNonQuery(sql);

            sql = string.Format(CultureInfo.InvariantCulture, "DROP table IF EXISTS 'idx_{0}_geometry' ", table);
            this.ExecuteSqlNonQuery(sql);
            sql = string.Format(CultureInfo.InvariantCulture, "SELECT CreateSpatialIndex('{0}', 'geometry')", table);
            this.ExecuteSqlNonQuery(sql);
        }

        /// <summary>
        /// The R-tree subquery keeps rows whose stored extents overlap the box, and Intersects with
        /// BuildMBR then does the exact test. For the box (0,0)-(10,5) this gives xmin&lt;=10,
        /// xmax&gt;=0, ymin&lt;=5, ymax&gt;=0 and BuildMBR(0, 0, 10, 5). The R format keeps full
        /// double precision in the text, and the table must have its idx_&lt;table&gt;_geometry
        /// index.
        /// </summary>
        public override string GetWhereSqlForFeaturesIntersectingBoundingBox ( string tableName, Rectangle boundingBox )
        {
            //Solution inspired by: http://gis.stackexchange.com/questions/115099/use-of-rtree-index-in-spatialite
            string sql =
                string.Format(CultureInfo.InvariantCulture,
                              "ROWID IN (SELECT pkid FROM idx_{4}_geometry WHERE xmin <= {0:R} AND xmax >= {1:R} AND ymin <= {2:R} AND ymax >= {3:R}) AND Intersects(BuildMBR({1:R}, {3:R}, {0:R}, {2:R}), geometry)",
                              boundingBox.UpperRightPoint.X, boundingBox.LowerLeftPoint.X, boundingBox.UpperRightPoint.Y,
                              boundingBox.LowerLeftPoint.Y, tableName);

            return sql;
        }

        /// <summary>
        /// Same filter as the bounding-box version, but the shape comes from a WKB value bound to
        /// paramName and read with the current SRID. The MBR of that shape gives the R-tree limits.
        /// </summary>
        public override string GetWhereSqlForFeaturesIntersecting ( string tableName, string paramName )
        {
            //Solution inspired by: http://gis.stackexchange.com/questions/115099/use-of-rtree-index-in-spatialite
            string sql =
                string.Format(CultureInfo.InvariantCulture,
                              "ROWID IN (SELECT pkid FROM idx_{0}_geometry WHERE xmin <= MbrMaxX(ST_GeomFromWKB({1}, {2})) AND xmax >= MbrMinX(ST_GeomFromWKB({1}, {2})) AND ymin <= MbrMaxY(ST_GeomFromWKB({1}, {2})) AND ymax >= MbrMinY(ST_GeomFromWKB({1}, {2}))) AND Intersects(ST_GeomFromWKB({1}, {2}), geometry)",
                              tableName, paramName, this._SRID);
            return sql;
        }

        /// <summary>
        /// The clone receives the file name and SRID. It gets its own copy of the connection with
        /// mod_spatialite loaded, or no connection when this instance has none.
        /// </summary>
        public override IDataSource ReadOnlyClone ( )
        {
            var clone = new DataSourceSpatiaLite(true)
            {
                _dbFileName = this._dbFileName,
                _SRID = this._SRID
            };
            if ( this._dbConnection != null )
            {
                clone._dbConnection = (SQLiteConnection)this._dbConnection.Clone();

                try
                {
                    clone._dbConnection.EnableExtensions(true);
                    clone._dbConnection.LoadExtension("mod_spatialite");
                }
                catch ( Exception ex )
                {
                    MessageBox.Show(ex.Message + "\r\nx64 is " + this.Is64bit());
                    throw;
                }
            }
            return clone;
        }

        /// <summary>
        /// The 2 makes the column two-dimensional (XY), and the column takes the current SRID. The
        /// spatial index is built right after, so the R-tree filters can be used on this table.
        /// </summary>
        public override void AddGeometryColumn ( string tableName, string type )
        {
            using ( var cmdAddGeometry = new SQLiteCommand(this._dbConnection) )
            {
                cmdAddGeometry.CommandText =
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "SELECT AddGeometryColumn('{0}', 'geometry', {1}, '{2}', 2);",
                        tableName, this._SRID, type);
                cmdAddGeometry.ExecuteNonQuery();
            }
            this.CreateSpatialIndex(tableName);
        }

        /// <summary>
        /// Needs an open connection, because the SpatiaLite version is queried live.
        /// </summary>
        public override string Info
        {
            get
            {
                string sql = string.Format(CultureInfo.InvariantCulture, "SELECT spatialite_version()");
                using ( var cmdVersionInfo = new SQLiteCommand(sql, this._dbConnection) )
                {
                    var versionInfo = cmdVersionInfo.ExecuteScalar();
                    return string.Format("\n  SpatiaLite version {0}\n  {1}",
                                         versionInfo, Path.GetFullPath(this._dbFileName));
                }
            }
        }

        /// <summary>
        /// Performs the first two steps of CreateSpatialIndex and stops there, so the table has no
        /// R-tree index afterwards.
        /// </summary>
        public override void DisableSpatialIndex ( string tableName )
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT DisableSpatialIndex('{0}', 'geometry')",
                                       tableName);
            this.ExecuteSqlNonQuery(sql);

            sql = string.Format(CultureInfo.InvariantCulture, "DROP table IF EXISTS 'idx_{0}_geometry' ", tableName);
            this.ExecuteSqlNonQuery(sql);
        }

        #endregion IDataSource Members
    }
}
