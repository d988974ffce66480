/*
 * Abstract partial base for a SQL-backed model database. It holds the state shared by its
 * subclasses (a lock, a connection list, a reusable geometry buffer, the SRID, license and
 * scenario managers) and declares the provider-specific operations as abstract members. The
 * concrete methods here follow one pattern: build SQL text from table and field names plus
 * optional where and order clauses, call ExecuteSqlReader, walk rows with Read, IsDBNull and the
 * typed Get methods, and call CloseSqlReader in a finally block. ExecuteSqlReader hands back no
 * reader, so the Read and Get calls that follow work on a reader held by the instance, and one
 * such sequence must finish before the next one starts. The Ex variants instead take a connection
 * object and pass their reader around explicitly. GetMuidGeometriesWhereAndOrdered queries the
 * connection through Dapper while holding _locker.
 */
using System;
using System.Collections.Generic;
using GisSharpBlog.NetTopologySuite.IO;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using System.Data.Common;
using System.Data;
using System.Globalization;
using System.IO;
using Npgsql;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Services.SYS;
using Dapper;
using System.Collections;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Services.LicManager;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Services.MUDataModel;
using System.Dynamic;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    // Base database class
    [Serializable]
    public abstract partial class BaseDataSource : IDataSource
    {
        private const int _databaseVersionNumber = 0;       
        private const string _overviewGeometryTableName = "overviewGeometry";
        /// <summary>
        /// Table queried by IsMapQuadTreeSplitIDExistEx; split IDs are stored in its MUID column.
        /// </summary>
        private const string _mapExtentQuadTreeTableName = "mapExtentQuadTreeTable";
        /// <summary>
        /// Created only when the instance is not a read-only clone, so in a clone both
        /// ScenarioManager and ScenarioManagerNotInterface return null.
        /// </summary>
        private readonly ScenarioManager _scenarioManager;
        private MUModelOption _activeModel;
        /// <summary>
        /// Maps each table that carries a spatial index to the geometry type of its geometry
        /// column: nodes, stations and load points are points, links and connection-type tables are
        /// line strings, and catchments and 2D initial conditions are polygons.
        /// </summary>
        private readonly Dictionary<string, string> _tablesWithSpatialIndex = new Dictionary<string, string>
            {
                { "msm_Node", "POINT" },
                { "m_Station", "POINT" },
                { "msm_LoadPoint", "POINT" },
                { "msm_Link", "LINESTRING" },
                { "msm_Weir", "LINESTRING" },
                { "msm_Pump", "LINESTRING" },
                { "msm_Valve", "LINESTRING" },
                { "msm_Orifice", "LINESTRING" },
                { "msm_CurbInlet", "LINESTRING" },
                { "msm_CatchCon", "LINESTRING" },
                { "msm_LoadPointConnection", "LINESTRING" },
                { "m_StationCon", "LINESTRING" },
                { "msm_Catchment", "POLYGON" },
                { "ms_2DInitialCondition", "POLYGON" }
            };
        /// <summary>
        /// Lock object shared with subclasses; here it keeps Dapper queries on the single
        /// DbConnection from running on several threads at once.
        /// </summary>
        protected readonly object _locker = new object();
        /// <summary>
        /// Starts at -1.
        /// </summary>
        protected int _threadOwnLocker = -1;
        protected int _SRID = -1;
        protected List<IDbConnection> DbConnectionPool = new List<IDbConnection>();
        protected string _projectionString;
        protected bool _dbCopyMode;
        protected DbDataReader _reader;
        /// <summary>
        /// A 1024-byte buffer allocated once per instance for geometry data.
        /// </summary>
        private const int GeometryBufferSize = 1024;
        private readonly byte[] _buffer = new byte[GeometryBufferSize];
        internal Func<bool> HaveLic;
        internal Func<bool> RequestLic;
        private readonly LicenseManager _licManager;

        /// <summary>
        /// A read-only clone gets a license manager but no scenario manager. Copy mode always
        /// starts off, and only the DbCopyMode setter changes it.
        /// </summary>
        protected BaseDataSource(bool readOnlyClone)
        {
            _licManager = new LicenseManager(this);
            if (!readOnlyClone)
            {
                _scenarioManager = new ScenarioManager(this);
            }
            _dbCopyMode = false;
        }

        /// <summary>
        /// Write-only. There is no getter, so subclasses read _dbCopyMode directly.
        /// </summary>
        internal bool DbCopyMode
        {
            set { _dbCopyMode = value; }
        }

        internal LicenseManager LicenseManager
        {
            get { return _licManager; }
        }

        public abstract void CreateSpatialIndex(string table);

        public abstract void DisableSpatialIndex(string tableName);

        public abstract bool CreateDatabase();

        public abstract bool CloneDatabase(string newDbNameOrPath);

        public abstract bool DbExists();

        protected abstract bool OpenDatabaseCore();

        public abstract bool TableExists(string tableName);

        protected abstract void CreateDatabaseBackup();

        public IScenarioManager ScenarioManager
        {
            get { return _scenarioManager; }
        }
        public MUModelOption ActiveModel
        {
            get { return _activeModel; }
            // The model is stored before the license manager is notified, so OnModelTypeChanged
            // sees the new value.
            internal set { _activeModel = value; _licManager.OnModelTypeChanged(); }
        }
        public abstract IDbConnection DbConnection { get; }
        public ScenarioManager ScenarioManagerNotInterface { get { return _scenarioManager; } }
        protected abstract bool CloseDatabaseCore();
        public abstract object CreateOpenDBConnection();
        protected abstract void DoEnableWriteAccess();
        public abstract string GetWhereSqlForFeaturesIntersectingBoundingBox(string tableName, Rectangle boundingBox);
        public abstract string GetWhereSqlForFeaturesIntersecting(string tableName, string paramName);
        public abstract IDataSource ReadOnlyClone();
        public abstract int ExecuteSqlNonQuery(string sql, Dictionary<string, object> cmdParams = null);
        public abstract int ExecuteSqlNonQueryEx(object connection, string sql, Dictionary<string, object> cmdParams = null);
        public abstract bool ExecuteSqlReader(string sql, Dictionary<string, object> cmdParams = null);
        public abstract object ExecuteSqlReaderEx(object connection, string sql, Dictionary<string, object> cmdParams = null);
        public abstract void AddGeometryColumn(string tableName, string type);
        public abstract byte[] GetBoundingBox(string tableName);
        public abstract string GetAsBinary();
        public abstract string GetWKBColumnName();
        public abstract string GetLIKEStatment();
        public abstract string GetGeometryFromWKT(string wkt);
        public abstract string GetGeomFromWKBFunction();
        public abstract string GetNearestMUID(string tableName, double x, double y, double withinDist, string excludeMuid = null);
        public abstract string GetNearestConditionalMUID(string tableName, double x, double y, double withinDist, int netWorkType, List<string> selectionSet = null,string sqlWhere = null, int initStepDivisor = 1);
        public abstract string Info { get; }

        /// <summary>
        /// Build a SQL where content "fieldName In (Value1,Value2,Value3....)" or "fieldName NOT IN (Value1,Value2,Value3....)"
        /// if fieldName is null or empty, return the content in ()
        /// </summary>
        /// <param name="muids"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string BuildWhereInContent(string fieldName, IEnumerable<string> muids, bool notIN = false)
        {
            // A null sequence gives null, and so does an empty one (see below). Callers must check
            // for null before placing the result in a WHERE clause.
            if (muids == null) return null;
            StringBuilder content = new StringBuilder();
            // Each value is wrapped in single quotes and followed by a comma. A single quote
            // inside a value is doubled, so O'B becomes 'O''B'.
            foreach (var muid in muids)
            {
                //support single quote. in SQL, we should use (''single quote'') to express (`single quote`)
                string muidAfterDoubleQuote = muid.Replace("'","''");
                content.Append("'" + muidAfterDoubleQuote + "',");
            }
            // No values were appended, so there is nothing to put in the parentheses.
            if (content.Length == 0) return null;
            // Drops the trailing comma left after the last value.
            content.Remove(content.Length - 1, 1);
            string op = notIN ? "NOT IN" : "IN";
            // The field name is lower-cased and double-quoted. Example: fieldName "MUID", muids
            // {"A","O'B"}, notIN false gives "muid" IN ('A','O''B'). With an empty fieldName the
            // result is IN ('A','O''B').
            if (!string.IsNullOrEmpty(fieldName))
                return string.Format(CultureInfo.InvariantCulture, "\"{0}\" {1} ({2})", fieldName.ToLower(), op, content);
            else
                return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", op, content);
        }
        /// <summary>
        /// Reads a text file of blocks into m_Selection rows that all carry selectionID. Each block
        /// is a table name line, then one MUID per line, ended by a blank line or the end of the
        /// file. A missing file returns silently without inserting anything.
        /// </summary>
        public void ImportSelection(string filePathName, string selectionID)
        {
            if (!File.Exists(filePathName)) return;
            // Counter shared by all blocks in the file, so generated MUIDs keep counting across
            // tables rather than restarting.
            int mUID = 0;
            // Passed by ref to every Insert call, so one command variable is carried from row to
            // row.
            IDbCommand command = null;
            // The using covers the whole while loop, so the file is closed when reading ends or an
            // exception escapes.
            using (StreamReader reader = new StreamReader(File.Open(filePathName, FileMode.Open)))
            while (!reader.EndOfStream)
            {
                string tableName = reader.ReadLine();
                // Blank lines between blocks are skipped, so several blank lines in a row do no
                // harm.
                if(tableName == "")
                    continue;
                // Two table names read from the file are replaced by other table names before they
                // are stored.
                switch (tableName)
                {
                    case "ms_Catchment": tableName = "msm_Catchment"; break;
                    case "msm_CatchConLink": tableName = "msm_CatchCon"; break;
                }
               
                // Reads the MUIDs of the current block. The blank line that ends a block is
                // consumed here, so the next line the outer loop reads is the next table name.
                while (!reader.EndOfStream)
                {
                    string muid = reader.ReadLine();
                    // ReadLine returns null at end of stream, which also ends the block.
                    if (string.IsNullOrEmpty(muid)) break;

                    string selectionMUID;
                    // Probes for the first free name. If Sel_0 and Sel_1 already exist in
                    // m_Selection, the first new row gets Sel_2 and the counter is left at 3.
                    do
                    {
                        selectionMUID = "Sel_" + mUID++;
                    } while (IsMuidExist("m_Selection", selectionMUID));

                    m_Selection data = new m_Selection
                        {
                            MUID = selectionMUID,
                            SelectionID = selectionID,
                            TableName = tableName,
                            ItemMUID = muid
                        };
                    Insert(data, ref command);
                }
            }
        }

        public bool IsMuidExist(string tableName, string muid)
        {
            Dictionary<string, object> cmdParams = new Dictionary<string, object>
            {
                {"@MUID", muid}
            };
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT MUID FROM {0} WHERE MUID = @MUID", tableName);
            try
            {
                ExecuteSqlReader(sql, cmdParams);
                return HasRows();
            }
            finally
            {
                CloseSqlReader();
            }
        }

        public bool IsMuidExistInAlt(string tableName, string muid, int altId)
        {
            Dictionary<string, object> cmdParams = new Dictionary<string, object>
            {
                {"@MUID", muid},
                {"@AltId", altId}
            };
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT MUID FROM {0} WHERE MUID = @MUID AND AltId = @AltId", tableName);
            try
            {
                ExecuteSqlReader(sql, cmdParams);
                return HasRows();
            }
            finally
            {
                CloseSqlReader();
            }
        }

        /// <summary>
        /// Same as IsMuidExist, but only rows with Active = 1 count, so a deactivated MUID returns
        /// false.
        /// </summary>
        public bool IsMuidExistInActive(string tableName, string muid)
        {
            Dictionary<string, object> cmdParams = new Dictionary<string, object>
            {
                {"@MUID", muid}
            };
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT MUID FROM {0} WHERE MUID = @MUID AND Active = 1", tableName);
            try
            {
                ExecuteSqlReader(sql, cmdParams);
                return HasRows();
            }
            finally
            {
                CloseSqlReader();
            }
        }

        /// <summary>
        /// Reads the feature's WKB via GetGeometry and parses it with _wbkReader. The result is
        /// null when there is no geometry, when it is not a line string, or when it has fewer than
        /// two coordinates. Otherwise it is the summed segment length in coordinate units; for
        /// example (0,0) to (3,4) gives 5.
        /// </summary>
        public double? GetGeometricLineLength(string tableName, string MUID)
        {
            byte[] wkbBytes = GetGeometry(tableName, MUID);
            if (wkbBytes == null) return null;

            var geometry = _wbkReader.Read(wkbBytes);
            var linestring = geometry as GeoAPI.Geometries.ILineString;
            if (linestring == null || linestring.Coordinates.Length < 2) return null;
            return linestring.Length;
        }

        /// <summary>
        /// Runs on the caller's connection through the Ex methods and returns ReadEx's result for
        /// the first row. If ExecuteSqlReaderEx throws, reader stays null and null is what goes to
        /// CloseSqlReaderEx.
        /// </summary>
        public bool IsMapQuadTreeSplitIDExistEx(object connection, string splitID)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT MUID FROM {0} WHERE MUID = @MUID AND Active = 1", _mapExtentQuadTreeTableName);
            Dictionary<string, object> cmdParams = new Dictionary<string, object>
            {
                {"@MUID", splitID}
            };
            object reader = null;
            try
            {
                reader = ExecuteSqlReaderEx(connection, sql, cmdParams);
                return ReadEx(reader);
            }
            finally
            {
                CloseSqlReaderEx(reader);
            }
        }

        /// <summary>
        /// Returns the non-null values of one column from active rows. A null or empty table or
        /// field name gives an empty list without querying. whereExpression is inserted into the
        /// SQL as raw text, and dbParams supplies the values for any parameters it names.
        /// </summary>
        public List<string> GetStringsWhereAndOrdered(string table, string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true, bool isDistinct = false, Dictionary<string, object> dbParams = null)
        {
            List<string> values = new List<string>();
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet)) return values;
            
            string distinctString = isDistinct ? "DISTINCT " : string.Empty;
            // When sorting by a column other than the one fetched, that column is added to the
            // select list, which a DISTINCT query needs before it can order by it. Only column 0
            // is read back.
            string orderFieldAppend = !string.IsNullOrEmpty(orderField) && orderField != fieldToGet
                                          ? (",\"" + orderField + "\"")
                                          : string.Empty;
            // Example: table msm_Node, field "Diameter", isDistinct true, orderField "MUID" gives
            // SELECT DISTINCT "diameter" ,"muid" FROM msm_Node WHERE Active = 1 ORDER BY "muid"
            // ASC. Field names are lower-cased and quoted; the table name is not.
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {2} \"{1}\" {3} FROM {0} WHERE Active = 1",
                                       table, fieldToGet.ToLower(), distinctString,orderFieldAppend.ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
            {
                // The parentheses keep an OR inside whereExpression from bypassing the Active = 1
                // filter.
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }
            try
            {
                ExecuteSqlReader(sql, dbParams);
                while (Read())
                {
                    // Null values are skipped, so the list can be shorter than the row count and
                    // its positions do not line up with rows.
                    if (!IsDBNull(0))
                        values.Add(GetString(0));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return values;
        }

        /// <summary>
        /// Integer version of GetStringsWhereAndOrdered. The sort column is not added to the select
        /// list, so combining DISTINCT with a different orderField depends on what the database
        /// accepts. Null values are skipped even though the list type is nullable.
        /// </summary>
        public List<int?> GetIntsWhereAndOrdered(string table, string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true, bool isDistinct = false, Dictionary<string, object> dbParams = null)
        {
            List<int?> values = new List<int?>();
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet)) return values;
            string distinctString = isDistinct ? "DISTINCT " : string.Empty;
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {2} \"{1}\" FROM {0} WHERE Active = 1",
                                       table, fieldToGet.ToLower(), distinctString);
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }
            try
            {
                ExecuteSqlReader(sql, dbParams);
                while (Read())
                {
                    if (!IsDBNull(0))
                        values.Add(GetInt(0));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return values;
        }

        /// <summary>
        /// Double version with the same SQL shape as GetIntsWhereAndOrdered; null values are
        /// skipped.
        /// </summary>
        public List<double?> GetDoublesWhereAndOrdered(string table, string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true, bool isDistinct = false, Dictionary<string, object> dbParams = null)
        {
            List<double?> values = new List<double?>();
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet)) return values;
            string distinctString = isDistinct ? "DISTINCT " : string.Empty;
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {2} \"{1}\" FROM {0} WHERE Active = 1",
                                       table, fieldToGet.ToLower(), distinctString);
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }
            try
            {
                ExecuteSqlReader(sql, dbParams);
                while (Read())
                {
                    if (!IsDBNull(0))
                        values.Add(GetDouble(0));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return values;
        }

        public List<DateTime?> GetDateTimesWhereAndOrdered(string table, string fieldToGet, string whereExpression = null,
                                                    string orderField = null, bool orderAsc = true, bool isDistinct = false, Dictionary<string, object> dbParams = null)
        {
            List<DateTime?> values = new List<DateTime?>();
            // Unlike the other typed readers, a missing table or field name returns null rather
            // than an empty list.
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet)) return null;
            string distinctString = isDistinct ? "DISTINCT " : string.Empty;
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {2} \"{1}\" FROM {0} WHERE Active = 1",
                                       table, fieldToGet.ToLower(), distinctString);
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }
            try
            {
                ExecuteSqlReader(sql, dbParams);
                while (Read())
                {
                    // No IsDBNull check is made here, so every row adds an entry and the list
                    // length equals the row count.
                    values.Add(GetDateTime(0));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return values;
        }

        /// <summary>
        /// Maps each active MUID to its raw WKB bytes, using the provider's geometry column name
        /// from GetWKBColumnName. A MUID that appears in two returned rows makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public Dictionary<string, byte[]> GetMuidGeometriesWhereAndOrdered(string table, string whereExpression = null, string orderField = null, bool orderAsc = true, Dictionary<string, object> dbParams = null)
        {
            Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();
            if (string.IsNullOrEmpty(table)) return data;
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT \"{1}\", {2} FROM {0} WHERE Active = 1",
                                       table, "MUID".ToLower(), GetWKBColumnName().ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }
            // dbParams are copied into Dapper parameters. When dbParams is null, pms stays null
            // and the query runs without parameters.
            DynamicParameters pms = null;
            if (dbParams != null)
            {
                pms = new DynamicParameters();
                foreach (var param in dbParams)
                {
                    pms.Add(param.Key, param.Value);
                }
            }
            // The query runs on the shared DbConnection, so it is serialized with _locker. The
            // results are read inside the lock.
            lock (_locker)
            {
                IEnumerable<dynamic> tempData = DbConnection.Query(sql, pms);
                foreach (dynamic row in tempData)
                {
                    // we do not use dynamic type as value for it cost a lot of time when checking its property with dynamic type
                    IDictionary<string, Object> dicRow = (IDictionary<string, Object>)row;
                    // Dapper rows expose their columns as a dictionary in select order, so First
                    // is the MUID and Last is the geometry column.
                    data.Add((string)dicRow.First().Value, (byte[])dicRow.Last().Value);
                }
            }
            return data;
        }

        /// <summary>
        /// Reads every user-defined field of one active row, selected by MUID, converting each
        /// field by its declared DbType. An empty table name or a table with no user-defined fields
        /// returns an empty dictionary without querying.
        /// </summary>
        public Dictionary<string, object> GetAllUserDefinedFieldsData(IMUTable table, string muid)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // This list fixes both the select-list order and the column index i used when reading,
            // so the two always match.
            List<string> fields = table.UserDefinedDBfields.Keys.ToList();
            if (string.IsNullOrEmpty(table.TableName) || fields.Count == 0)
                return data;
            StringBuilder fieldsBuilder = new StringBuilder();
            foreach (string field in fields)
            {
                if (fieldsBuilder.Length != 0) fieldsBuilder.Append(",");
                fieldsBuilder.Append(string.Format("\"{0}\"", field.ToLower()));
            }
            string sql = string.Format(CultureInfo.InvariantCulture,
                                       "SELECT {1} FROM {0} WHERE Active = 1 AND MUID = @MUID",
                                       table.TableName, fieldsBuilder);
            Dictionary<string, object> pms = new Dictionary<string, object>
            {
                {"@MUID", muid}
            };

            try
            {
                ExecuteSqlReader(sql, pms);

                while (Read())
                {
                    for (int i = 0; i < fields.Count; i++)
                    {
                        var type = table.UserDefinedDBfields[fields[i]];
                        switch (type)
                        {
                            // Decimal fields are selected but not read, and types without a case
                            // are ignored too, so such fields are absent from the result.
                            case DbType.Decimal:
                                break;
                            case DbType.String:
                                // Keys are the field names as stored in UserDefinedDBfields, not
                                // the lower-cased names used in the SQL.
                                data.Add(fields[i], GetString(i));
                                break;
                            case DbType.Double:
                                data.Add(fields[i], GetDouble(i));
                                break;
                            case DbType.Int32:
                                data.Add(fields[i], GetInt(i));
                                break;
                            case DbType.DateTime:
                            case DbType.Time:
                                data.Add(fields[i], GetDateTime(i));
                                break;
                        }
                    }
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return data;
        }

        /// <summary>
        /// Like GetAllUserDefinedFieldsData, but returns one dictionary per matching active row.
        /// The row filter is whereContent, with its parameters supplied by param.
        /// </summary>
        public List<Dictionary<string, object>> GetAllUserDefinedFieldsDataWhere(IMUTable table, string whereContent, Dictionary<string, object> param = null)
        {
            List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();
            List<string> fields = table.UserDefinedDBfields.Keys.ToList();
            if (string.IsNullOrEmpty(table.TableName) || fields.Count == 0)
                return data;
            StringBuilder fieldsBuilder = new StringBuilder();
            foreach (string field in fields)
            {
                if (fieldsBuilder.Length != 0) fieldsBuilder.Append(",");
                fieldsBuilder.Append(string.Format("\"{0}\"", field.ToLower()));
            }
            string sql = string.Format(CultureInfo.InvariantCulture,
                                       "SELECT {1} FROM {0} WHERE Active = 1", table.TableName, fieldsBuilder);
            // The optional filter is wrapped in parentheses so that it is combined with Active = 1
            // as a single AND term.
            if (!string.IsNullOrEmpty(whereContent))
                sql += string.Format(CultureInfo.InvariantCulture, " AND ({0})", whereContent);

            try
            {
                ExecuteSqlReader(sql, param);

                while (Read())
                {
                    Dictionary<string, object> rowData = new Dictionary<string, object>();
                    for (int i = 0; i < fields.Count; i++)
                    {
                        var type = table.UserDefinedDBfields[fields[i]];
                        switch (type)
                        {
                            case DbType.Decimal:
                                break;
                            case DbType.String:
                                rowData.Add(fields[i], GetString(i));
                                break;
                            case DbType.Double:
                                rowData.Add(fields[i], GetDouble(i));
                                break;
                            case DbType.Int32:
                                rowData.Add(fields[i], GetInt(i));
                                break;
                            case DbType.DateTime:
                            case DbType.Time:
                                rowData.Add(fields[i], GetDateTime(i));
                                break;
                        }
                    }
                    data.Add(rowData);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return data;
        }

        /// <summary>
        /// Maps each active MUID to the values of fieldsToGet. Column 0 is MUID and field i is read
        /// at index i + 1. A null or empty field list, or an empty table name, returns an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, List<object>> GetMuidAndFieldsWhereOrder(IMUTable table, IList<string> fieldsToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            Dictionary<string, List<object>> data = new Dictionary<string, List<object>>();
            if (string.IsNullOrEmpty(table.TableName) || fieldsToGet == null || fieldsToGet.Count == 0)
                return data;

            StringBuilder fieldsBuilder = new StringBuilder();
            foreach (string field in fieldsToGet)
            {
                if (fieldsBuilder.Length != 0) fieldsBuilder.Append(",");
                fieldsBuilder.Append(string.Format("\"{0}\"", field.ToLower()));
            }

            // MUID is not quoted or lower-cased here, while the requested fields are quoted and
            // lower-cased.
            string sql = string.Format(CultureInfo.InvariantCulture,
                                       "SELECT {1}, {2} " +
                                       "FROM {0} WHERE Active = 1", table.TableName, "MUID",
                                       fieldsBuilder);
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }
            try
            {
                // No parameters are passed, so whereExpression must be complete SQL text.
                ExecuteSqlReader(sql);
                while (Read())
                {
                    List<object> values = new List<object>();
                    string muid = GetString(0);
                    for (int i = 0; i < fieldsToGet.Count; i++)
                    {
                        // The type comes from table.Columns keyed by the name exactly as given in
                        // fieldsToGet. Decimal and unlisted types add nothing, so a value list can
                        // be shorter than fieldsToGet and later values move to lower positions.
                        DbType type = table.Columns[fieldsToGet[i]].DbType;
                        switch (type)
                        {
                            case DbType.Decimal:
                                break;
                            case DbType.Double:
                                values.Add(GetDouble(i + 1));
                                break;
                            case DbType.Int32:
                                values.Add(GetInt(i + 1));
                                break;
                            case DbType.String:
                                values.Add(GetString(i + 1));
                                break;
                            case DbType.DateTime:
                            case DbType.Time:
                                values.Add(GetDateTime(i + 1));
                                break;
                        }
                    }
                    // A MUID repeated in the result set makes Dictionary.Add throw
                    // ArgumentException.
                    data.Add(muid, values);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return data;
        }


        /// <summary>
        /// Maps each active MUID to one double field. There is no IsDBNull check before GetDouble,
        /// and whereExpression is inserted into the SQL without parameters.
        /// </summary>
        public Dictionary<string, double?> GetMuidDoubleFieldsWhereAndOrderd(string table, string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            Dictionary<string, double?> data = new Dictionary<string, double?>();
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet)) return data;
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {1}, \"{2}\" FROM {0} WHERE Active = 1",
                                       table, "MUID", fieldToGet.ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }

            try
            {
                ExecuteSqlReader(sql, null);
                while (Read())
                {
                    data.Add(GetString(0), GetDouble(1));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return data;
        }

        /// <summary>
        /// Integer counterpart of GetMuidDoubleFieldsWhereAndOrderd, with the same SQL shape.
        /// </summary>
        public Dictionary<string, int?> GetMuidIntFieldsWhereAndOrdered(string table, string fieldToGet,
                                                                string whereExpression = null, string orderField = null,
                                                                bool orderAsc = true)
        {
            Dictionary<string, int?> data = new Dictionary<string, int?>();
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet)) return data;
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {1}, \"{2}\" FROM {0} WHERE Active = 1",
                                       table, "MUID", fieldToGet.ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);
            }
            if (!string.IsNullOrEmpty(orderField))
            {
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(),
                                    orderAsc ? "ASC" : "DESC");
            }

            try
            {
                ExecuteSqlReader(sql, null);
                // The loop stops at the first row whose MUID is null, so rows after it are not
                // read even when they have MUIDs.
                while (Read() && !IsDBNull(0))
                {
                    data.Add(GetString(0), GetInt(1));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return data;
        }
    }
}
