/*
 * Reads and writes rows that exist once per alternative: each entity is a set of rows sharing a
 * MUID, one per AltID, and the Active column marks the row that queries of the current state
 * should see. Changes made in one alternative are copied down the tree of child alternatives,
 * except where a child has its own override recorded in m_ScenarioManagementUpdatedFields;
 * deletions are recorded in m_scenariomanagementdeletedrows. Many queries go through a single
 * shared _reader, which ExecuteSqlReader opens, the Get/Read wrappers consume and CloseSqlReader
 * releases in a finally block, so only one such query can be open at a time. The Ex variants take
 * a caller-owned connection or reader instead, and the Dapper-based Get methods use the type name
 * of T as the table name under _locker. The file also keeps the undo command buffer and creates
 * the empty schema.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Dapper;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Tracing;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// Base data original_data_source
    /// </summary>
    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="tableName">Name of the table to set.</param>
        /// <param name="id">Id of the entry to set</param>
        /// <param name="valuePairs">The column name value pairs.</param>
        /// <param name="altId">The alternative id.</param>
        public virtual void SetValuesOfAlternative(string tableName, string id, Dictionary<string, object> valuePairs, int altId)
        {
            // An empty dictionary issues no SQL at all, so the call does nothing rather than
            // sending an UPDATE with no SET list.
            if (valuePairs.Count > 0)
            {
                using (var command = DbConnection.CreateCommand())
                {
                    var sql = new StringBuilder();
                    sql.Append(string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET ", tableName));

                    var count = 0;
                    foreach (var pair in valuePairs)
                    {
                        // The column name is lowercased in the SQL, while the parameter keeps the
                        // key's original case. For {"Name": "a", "Depth": 2} and altId 3 the
                        // statement becomes "UPDATE t SET name = @Name, depth = @Depth WHERE MUID
                        // = @rowMuid AND AltID=3".
                        var column = pair.Key.ToLower();
                        var param = "@" + pair.Key;
                        sql.Append(column + " = " + param);
                        count++;
                        // A comma is written only before the last pair is reached, so the SET list
                        // never ends in a trailing comma.
                        if (count < valuePairs.Count)
                        {
                            sql.Append(", ");
                        }

                        command.AddParameterWithValue(param, pair.Value);
                    }

                    sql.Append(" WHERE MUID = @rowMuid");
                    // Limiting the update to this AltID leaves the rows of the same MUID in other
                    // alternatives untouched.
                    sql.Append(" AND AltID=" + altId);
                    // A null id becomes an empty string, which matches no real MUID instead of
                    // binding a null parameter.
                    command.AddParameterWithValue("@rowMuid", id ?? string.Empty);
                    command.CommandText = sql.ToString();
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sets the value of a column of an entry in a given table
        /// </summary>
        protected virtual void SetValueOfAlternative(string tableName, string muid, string column, object value, int altID, IDbCommand command = null)
        {
            // Without a caller command a fresh one is created and disposed here. A caller can
            // instead pass one command to reuse across many updates.
            if (command == null)
            {
                // Assigning to the parameter inside using means the command created here is
                // disposed when the block ends.
                using (command = DbConnection.CreateCommand())
                {
                    // Table, column and altID are formatted straight into the SQL text; only the
                    // MUID and the new value travel as parameters.
                    var sqlExpression = string.Format(CultureInfo.InvariantCulture,
                        "UPDATE {0} SET {1} = @value WHERE (MUID = @MUID AND AltID = {2})",
                        tableName, column, altID);

                    command.CommandText = sqlExpression;
                    command.AddParameterWithValue("@MUID", muid);
                    command.AddParameterWithValue("@value", value);

                    command.ExecuteNonQuery();
                }
            }
            else
            {
                var sqlExpression = string.Format(CultureInfo.InvariantCulture,
                    "UPDATE {0} SET {1} = @value WHERE (MUID = @MUID AND AltID = {2})",
                    tableName, column, altID);
                command.CommandText = sqlExpression;
                // A reused command still holds the parameters of its previous use, so they are
                // cleared before the same names are added again.
                command.Parameters.Clear();
                command.AddParameterWithValue("@MUID", muid);
                command.AddParameterWithValue("@value", value);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the row of an entity of an alternative ID.
        /// </summary>
        /// <remarks>
        /// Only the entity for the selected alternative is deleted.
        /// </remarks>
        protected virtual void DeleteOfAlternative(string tableName, string muid, int altID, IDbCommand command = null)
        {
            // Removes only the row of this MUID in the given alternative. Rows of the same MUID
            // under other AltIDs stay in the table.
            if (command == null)
            {
                using (command = DbConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE MUID = @MUID AND AltID = @AltID", tableName);
                    command.AddParameterWithValue("@MUID", muid);
                    command.AddParameterWithValue("@AltID", altID);
                    command.ExecuteNonQuery();
                }
            }
            else
            {
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE MUID = @MUID AND AltID = @AltID", tableName);
                // Cleared for the same reason as in SetValueOfAlternative: a passed-in command may
                // carry earlier parameters.
                command.Parameters.Clear();
                command.AddParameterWithValue("@MUID", muid);
                command.AddParameterWithValue("@AltID", altID);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the override markers of one MUID in one table and alternative, so that later
        /// values set in a parent can flow into this alternative again.
        /// </summary>
        internal void DeleteInUpdateTable(string tableName, string muid, int altID)
        {
            using (IDbCommand command = DbConnection.CreateCommand())
            {
                command.AddParameterWithValue("@TableName", tableName);
                command.AddParameterWithValue("@MUID", muid);
                command.AddParameterWithValue("@AltID", altID);
                command.CommandText = "DELETE FROM m_ScenarioManagementUpdatedFields WHERE TableName = @TableName AND MUID = @MUID AND AltID = @AltID";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes all changes in an items history... For instance if the enitity has multiple alternatives.
        /// </summary>
        internal void DeleteInChildAlternatives(IAlternative currentAlternative, string tableName, string muid)
        {
            // Leaf alternatives end the recursion here.
            if (currentAlternative.Children.Count == 0)
            {
                return;
            }

            foreach (var childAlternative in currentAlternative.Children)
            {
                // The cast requires every child to be an Alternative, because AltID is read from
                // that type.
                var alternative = (Alternative)childAlternative;

                // One command is used for all three deletes. The @MUID and @AltID parameters keep
                // their values while only the command text changes.
                using (IDbCommand command = DbConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE MUID = @MUID AND AltID = @AltID", tableName);
                    command.AddParameterWithValue("@MUID", muid);
                    command.AddParameterWithValue("@AltID", alternative.AltID);
                    command.ExecuteNonQuery();


                    // This delete and the next one filter by MUID and AltID only, so they match
                    // tracking rows of that MUID in this alternative for any table name.
                    command.CommandText = "DELETE FROM m_ScenarioManagementUpdatedFields WHERE MUID = @MUID AND AltID = @AltID";
                    command.ExecuteNonQuery();

                    command.CommandText = "DELETE FROM m_scenariomanagementdeletedrows WHERE DeletedMUID = @MUID AND AltID = @AltID";
                    command.ExecuteNonQuery();
                }
                // Propagate deletion to all alternatives belowe the current alternative
                DeleteInChildAlternatives(alternative, tableName, muid);
            }
        }

        /// <summary>
        /// Sets the value in child alternatives for a given column unless the value has been updated in the specific alternative.
        /// </summary>
        internal void SetValueInChildAlternatives(IAlternative currentAlternative, string tableName, string muid, string column, object value)
        {
            // Leaf alternatives end the recursion here.
            if (currentAlternative.Children.Count == 0)
            {
                return;
            }

            foreach (var childAlternative in currentAlternative.Children)
            {
                var alternative = (Alternative)childAlternative;

                // When a child has its own override for this field, neither that child nor
                // anything below it is visited, so the override shadows its whole subtree.
                if (FieldHasBeenUpdatedInAlternative(alternative.AltID, tableName, column, muid))
                {
                    // Do nothing, this field has been updated in this alternative
                    // and should therefore not be shared with this one, nor with any of its children.
                }
                else
                {
                    // The geometry column is matched by exact case and routed to
                    // SetGeometryOfAlternative with the value cast to byte[]. A non-byte[] value
                    // for that column makes the cast throw.
                    if (column == "geometry")
                        SetGeometryOfAlternative(tableName, muid, (byte[])value, alternative.AltID, null);
                    else
                        SetValueOfAlternative(tableName, muid, column, value, alternative.AltID, null);
                    // Recursing only after a successful set means each descendant receives the
                    // value unless an override sits on its path from this alternative.
                    SetValueInChildAlternatives(alternative, tableName, muid, column, value);
                }
            }
        }

        /// <summary>
        /// Creates a new copy of an entity with the current alternative.
        /// </summary>
        /// <remarks>This is used if a column is updated in an alternative to make sure the original
        /// data isn't altered.</remarks>
        private void InsertCopy(string tableName, string muid, int newAltID)
        {
            // Copies the active row through a temporary table so that every column is duplicated
            // without listing it; only AltID is changed before the copy is inserted back.
            const string sqlCommandTemplate = @"CREATE TEMPORARY TABLE temp_table AS SELECT * FROM {0} WHERE MUID='{1}' AND Active = 1;
UPDATE temp_table SET AltID={2};
INSERT INTO {0} SELECT * FROM temp_table;
DROP TABLE temp_table;
";
            // The MUID is written into the SQL as a quoted literal, so single quotes are doubled.
            // For example, O'Hara becomes O''Hara. A null MUID formats as an empty string.
            var sqlCommand = string.Format(CultureInfo.InvariantCulture, sqlCommandTemplate, tableName, muid?.Replace("'", "''"), newAltID);
            // All four statements run in one Execute call. The fixed name temp_table is dropped at
            // the end so the next call can create it again.
            DbConnection.Execute(sqlCommand);
        }

        /// <summary>
        /// Checks if a specific table and column has been updated in a specific alternative.
        /// </summary>
        internal bool FieldHasBeenUpdatedInAlternative(int altID, string tableName, string fieldName, string MUID)
        {
            // Runs on the shared reader, which must not already be open for another query.
            try
            {
                ExecuteSqlReader(
                    "SELECT MUID FROM m_ScenarioManagementUpdatedFields WHERE MUID = @MUID AND AltID = @AltID"
                    + " AND TableName = @TableName AND FieldName = @FieldName",
                    new Dictionary<string, object>
                    {
                        {"@MUID", MUID ?? string.Empty},
                        {"@AltID", altID},
                        {"@TableName", tableName ?? string.Empty},
                        {"@FieldName", fieldName ?? string.Empty},
                    });
                // The answer is true as soon as one matching tracking row exists; duplicate rows
                // for the same field do not change the result.
                return Read();
            }
            finally
            {
                // The reader is closed even when the query throws, so the shared _reader is free
                // for the next call.
                CloseSqlReader();
            }
        }

        /// <summary>
        /// Reads all the commands from the undo buffer.
        /// </summary>
        /// <returns>returns a sorted dictionary with stream command pairs as key, value</returns>
        internal SortedDictionary<int, string> ReadUndoBuffer()
        {
            var undoBuf = new SortedDictionary<int, string>();

            // A data source without the undo table yields an empty buffer instead of an error.
            if (!TableExists("m_UndoCommands"))
            {
                return undoBuf;
            }
            try
            {
                ExecuteSqlReader("SELECT id,command FROM m_UndoCommands");

                while (Read())
                {
                    // Ids are read from the primary-key column created in CreateUndoRedoTables.
                    // The SortedDictionary returns them in ascending id order whatever order the
                    // rows arrive in.
                    var id = GetInt(0);
                    var commandStream = GetString(1);
                    // A null id would be stored under key 0.
                    undoBuf.Add(id.GetValueOrDefault(), commandStream);
                }
            }
            finally
            {
                CloseSqlReader();
            }

            return undoBuf;
        }

        /// <summary>
        /// Removes the command(stream) with the specified id from the undo buffer
        /// </summary>        
        internal void RemoveCommandFromUndoBuffer(int id)
        {
            using (var command = DbConnection.CreateCommand())
            {
                // The id is an int, so only digits are interpolated into the statement.
                command.CommandText = $"DELETE FROM m_UndoCommands WHERE id={id}";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Clears the undo buffer
        /// </summary>        
        internal void ClearUndoBuffer()
        {
            // A missing table is treated as an already empty buffer.
            if (TableExists("m_UndoCommands"))
            {
                using (var command = DbConnection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM m_UndoCommands";
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Saves a undo buffer command to the original_data_source
        /// </summary>        
        internal void SaveUndoBufferCommand(int id, string commandStream)
        {
            using (var command = DbConnection.CreateCommand())
            {
                command.AddParameterWithValue("@id", id);
                command.AddParameterWithValue("@command", commandStream);
                // id is the primary key of m_UndoCommands, so saving a second command under an id
                // that already exists fails in the database.
                command.CommandText = "INSERT INTO m_UndoCommands (id, command) VALUES (@id, @command)";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Marks a field as overridden in one alternative so that SetValueInChildAlternatives stops
        /// propagating parent values into it. Nothing here checks for an existing marker, so
        /// repeated calls add duplicate rows.
        /// </summary>
        internal void InsertIntoUpdatedFieldsTable(int altID, string tableName, string fieldName, string muid)
        {
            using (var command = DbConnection.CreateCommand())
            {
                command.CommandText = @"INSERT INTO m_ScenarioManagementUpdatedFields (
AltID,
TableName,
FieldName,
MUID
) VALUES (
@AltID,
@TableName,
@FieldName,
@MUID);";
                // Parameters are created empty and filled afterwards by name. Because they are
                // named, the order they are added in does not have to follow the SQL.
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID";
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TableName";
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FieldName";
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID";
                command.Parameters.Add(parameter);

                ((IDataParameter)command.Parameters["@TableName"]).Value = tableName;
                ((IDataParameter)command.Parameters["@AltID"]).Value = altID;
                ((IDataParameter)command.Parameters["@FieldName"]).Value = fieldName;
                ((IDataParameter)command.Parameters["@MUID"]).Value = muid;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Records that a MUID was deleted in an alternative; DeleteInChildAlternatives removes
        /// these records by DeletedMUID and AltID.
        /// </summary>
        internal void InsertIntoDeletedRowsTable(int altID, string tableName, string MUID)
        {
            using (var command = DbConnection.CreateCommand())
            {
                command.CommandText = @"INSERT INTO m_scenariomanagementdeletedrows (
AltID,
TableName,
DeletedMUID
) VALUES (
@AltID,
@TableName,
@DeletedMUID);";
                // Same create-then-fill pattern as InsertIntoUpdatedFieldsTable.
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID";
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TableName";
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DeletedMUID";
                command.Parameters.Add(parameter);

                ((IDataParameter)command.Parameters["@TableName"]).Value = tableName;
                ((IDataParameter)command.Parameters["@AltID"]).Value = altID;
                ((IDataParameter)command.Parameters["@DeletedMUID"]).Value = MUID;

                command.ExecuteNonQuery();
            }
        }

        public int GetAlternativeIDForActiveRow(string tableName, string muid)
        {
            // _locker serialises this read against the other locked queries. The finally block
            // closes the reader before releasing the lock.
            Monitor.Enter(_locker);
            try
            {
                ExecuteSqlReader("SELECT AltID FROM " + tableName + " WHERE MUID = @MUID AND Active = 1",
                    new Dictionary<string, object> { { "@MUID", muid ?? string.Empty } });
                // Only the first active row is read. A NULL AltID comes back as 0.
                Read();
                return GetInt(0).GetValueOrDefault();
            }
            finally
            {
                CloseSqlReader();
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Rows are returned for every alternative, whether Active or not. Each NULL AltID is added
        /// as 0.
        /// </summary>
        public List<int> GetAllAlternativeIDsByMuid(string tableName, string muid)
        {
            Monitor.Enter(_locker);
            try
            {
                List<int> allAlts = new List<int>();
                ExecuteSqlReader("SELECT AltID FROM " + tableName + " WHERE MUID = @MUID",
                    new Dictionary<string, object> { { "@MUID", muid ?? string.Empty } });
                while (Read())
                {
                    allAlts.Add(GetInt(0).GetValueOrDefault());
                }

                return allAlts;
            }
            finally
            {
                CloseSqlReader();
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Gets all entities of generic type T.
        /// </summary>
        public IEnumerable<T> Get<T>()
        {
            Monitor.Enter(_locker);
            try
            {
                // The type name of T is used as the table name, so T must be named exactly like
                // its table.
                var sql = "SELECT * FROM " + typeof(T).Name;
                // Dapper buffers results by default, so the rows are read before the lock is
                // released.
                return DbConnection.Query<T>(sql);
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Gets the entity for a specific MUID. The returned entity is simply the data with the greatest alternative ID found for the MUID.
        /// </summary>
        public T Get<T>(string MUID)
        {
            Monitor.Enter(_locker);
            T returnVal;
            try
            {
                // Only the Active row is queried, and the first one returned is used. default(T)
                // is returned when no active row exists.
                var sql = "SELECT * FROM " + typeof(T).Name + " WHERE MUID = @MUID AND Active = 1";
                var items = DbConnection.Query<T>(sql, new { MUID });
                returnVal = items.FirstOrDefault();
            }
            finally
            {
                Monitor.Exit(_locker);
            }
            return returnVal;
        }

        /// <summary>
        /// Gets the entity for a specific MUID and altId.
        /// </summary>
        internal T Get<T>(string MUID, int altId)
        {
            Monitor.Enter(_locker);
            T returnVal;
            try
            {
                // Selects by MUID and AltID regardless of Active, so inactive versions can be
                // fetched too.
                var sql = "SELECT * FROM " + typeof(T).Name + " WHERE MUID = @MUID AND altid = @altid";
                var items = DbConnection.Query<T>(sql, new { MUID, altid = altId });
                returnVal = items.FirstOrDefault();
            }
            finally
            {
                Monitor.Exit(_locker);
            }
            return returnVal;
        }


        /// <summary>
        /// Gets all entities of type by passing in a where clause
        /// </summary>
        public IEnumerable<T> GetRowsWhere<T>(string whereContent)
        {
            // A missing filter returns null rather than an empty sequence, so callers must check
            // for null.
            if (string.IsNullOrEmpty(whereContent))
            {
                return null;
            }

            var sql = "SELECT * FROM " + typeof(T).Name + " WHERE Active = 1";
            // The caller's clause is wrapped in parentheses so an OR inside it stays under the
            // Active filter. For example, "A=1 OR B=2" becomes "WHERE Active = 1 AND (A=1 OR
            // B=2)".
            sql += " AND (" + whereContent + ")";

            Monitor.Enter(_locker);
            try
            {
                var items = DbConnection.Query<T>(sql);
                return items;
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Reads the Geometry field from a data reader into a WKB byte array.
        /// </summary>         
        /// <param name="ordinal">The column to be retrieved.</param>
        public byte[] GetGeometryReadWKB(int ordinal)
        {
            // Reads the blob in chunks into _buffer and appends each chunk to a memory stream,
            // because the column's length is not known in advance.
            long totalBytesRead = 0;
            var ms = new MemoryStream();
            var binaryWriter = new BinaryWriter(ms);
            try
            {
                long readBytes;
                do
                {
                    // A NULL column leaves the total at 0, which returns null below.
                    if (IsDBNull(ordinal))
                        break;

                    // Each call continues at the offset already read and copies at most
                    // GeometryBufferSize bytes.
                    readBytes = GetBytes(ordinal, totalBytesRead, _buffer, 0, GeometryBufferSize);
                    // GetBytes returns 0 once the end of the value has been passed, which ends the
                    // loop normally.
                    if (readBytes == 0)
                        break;

                    binaryWriter.Write(_buffer, 0, (int)readBytes);
                    totalBytesRead += readBytes;
                } while (totalBytesRead <= 1000 * 1000); // not more than 1MB

                // Oversized geometries raise an exception instead of being returned cut short.
                if (totalBytesRead > 1000 * 1000)
                    throw new Exception(Resources.Geometry_larger_than_1M_bytes);

                if (totalBytesRead == 0)
                    return null;

                return ms.ToArray();
            }
            finally
            {
                binaryWriter.Dispose();
                ms.Dispose();
            }
        }

        /// <summary>
        /// Deletes all data from the original_data_source.
        /// </summary>
        public void DeleteAllData(string tableName)
        {
            // Every row is removed, in all alternatives and with no tracking-table updates.
            using (var command = DbConnection.CreateCommand())
            {
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0}", tableName);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the specified Entity
        /// </summary>
        /// <param name="tableName">Name of the original_data_source table.</param>
        /// <param name="entityToDelete">Enititu that must be deleted.</param>        
        /// <exception cref="System.Data.SQLite.SQLiteException"/>
        public bool Delete(string tableName, IMUData entityToDelete)
        {
            if (entityToDelete == null)
            {
                var message = Resources.Cannot_delete_null_object;
                throw new ArgumentException(message, nameof(entityToDelete));
            }
            // The row is physically removed only when it belongs to the table's current
            // alternative. A row of another alternative is instead hidden by setting Active to 0
            // in that row's own alternative.
            var currentAlt = _scenarioManager.GetCurrentAlternative(tableName);
            var entityToDeleteAltId = entityToDelete.AltID;
            if (currentAlt.AltID == entityToDeleteAltId)
            {
                DeleteOfAlternative(tableName, entityToDelete.MUID, currentAlt.AltID);
            }
            else
            {
                SetValueOfAlternative(tableName, entityToDelete.MUID, "Active", 0, entityToDeleteAltId);
            }
            // The result is true whenever no exception occurs.
            return true;
        }

        /// <summary>
        /// Deletes all entities based on the array of IMsmData[] IF null all the changes are deleted.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="msmData">The msm data.</param>
        /// <param name="dbParams">The database parameters.</param>
        public bool MultiDelete(string tableName, IList<IMUData> msmData, Dictionary<string, object> dbParams = null)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                var message = Resources.Cannot_delete_null_object;
                throw new ArgumentException(message, nameof(tableName));
            }
            if (msmData == null)
            {
                // With no list given, every MUID/AltID pair returned for the table is deleted
                // through Delete, so each one follows the same current-alternative rule. A NULL
                // AltID is treated as 0.
                var muidAltIds = GetMuidIntFieldsWhereAndOrdered(tableName, "AltID");
                foreach (var muidAltId in muidAltIds)
                {
                    var tempMsm = new mu_Base { MUID = muidAltId.Key, AltID = muidAltId.Value ?? default(int) };
                    Delete(tableName, tempMsm);
                }
            }
            else
            {
                foreach (var itemToDelete in msmData)
                {
                    Delete(tableName, itemToDelete);
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the muids intersecting with a bounding box.
        /// </summary>
        /// <param name="tableName">The table to look for information.</param>
        /// <param name="boundingBox">The bounding box.</param>
        /// <returns>Returns list of muids of intersecting entries</returns>
        public virtual List<string> GetBoxIntersectingMuids(String tableName, Rectangle boundingBox)
        {
            var intersectingMuids = new List<string>();

            // The spatial condition comes from the data source's own SQL builder, and the Active
            // filter is appended after it.
            var whereSql = GetWhereSqlForFeaturesIntersectingBoundingBox(tableName, boundingBox);

            var sqlExpression = "SELECT MUID FROM " + tableName + " WHERE " + whereSql + " AND Active = 1";
            try
            {
                ExecuteSqlReader(sqlExpression);
                while (Read())
                {
                    // A NULL MUID is added to the list as null.
                    intersectingMuids.Add(GetString(0));
                }

                return intersectingMuids;
            }
            finally
            {
                CloseSqlReader();
            }
        }

        /// <summary>
        /// Gets intersecting muids
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="polygon"></param>
        /// <returns>Returns list of muids of intersecting entries</returns>
        public virtual List<string> GetIntersectingMuids(string tableName, byte[] polygon)
        {
            var intersectingMuids = new List<string>();
            // The where clause refers to the placeholder @wkb, which is bound to the polygon bytes
            // below instead of being written into the SQL.
            var whereSql = GetWhereSqlForFeaturesIntersecting(tableName, "@wkb");
            var sqlExpression = "SELECT MUID FROM " + tableName + " WHERE " + whereSql + " AND Active = 1";
            var parameters = new Dictionary<string, object>
            {
                {"@wkb", polygon},
            };

            try
            {
                ExecuteSqlReader(sqlExpression, parameters);
                while (Read())
                {
                    intersectingMuids.Add(GetString(0));
                }

                return intersectingMuids;
            }
            finally
            {
                CloseSqlReader();
            }
        }

        public Type TableNameToType(string tableName)
        {
            // The table name is mapped to a class of the DataTypes namespace. Type.GetType returns
            // null when no such type is found.
            return Type.GetType("LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes." + tableName);
        }


        /// <summary>
        /// Gets all rows that are actived
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetAllRows<T>()
        {
            Monitor.Enter(_locker);
            try
            {
                // Only rows with Active = 1 are read, giving the current state of each entity.
                string sql = "SELECT * FROM " + typeof(T).Name + " WHERE Active = 1";
                return DbConnection.Query<T>(sql);
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Gets all rows including alternatives which are not active
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetAllRowsForAllAlternatives<T>()
        {
            Monitor.Enter(_locker);
            try
            {
                // Every version of every row is read, active or not.
                string sql = "SELECT * FROM " + typeof(T).Name;
                return DbConnection.Query<T>(sql);
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Gets a dictionary with field name and type of the given table
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public Dictionary<string, Type> GetFieldInfo(string tableName)
        {
            Dictionary<string, Type> fieldInfo = new Dictionary<string, Type>();
            try
            {
                // The condition 1=2 returns no rows but still exposes the column names and types
                // through the reader.
                ExecuteSqlReader("SELECT * FROM " + tableName + " WHERE 1=2");
                for (int i = 0; i < _reader.FieldCount; i++)
                {
                    // Column names are dictionary keys, so two columns with the same name would
                    // make Add throw.
                    fieldInfo.Add(GetName(i), GetFieldType(i));
                }
                return fieldInfo;
            }
            finally
            {
                CloseSqlReader();
            }
        }

        public string OverviewGeometryTableName => _overviewGeometryTableName;
        public string MapExtentQuadTreeTableName => _mapExtentQuadTreeTableName;

        public void InsertMapQuadTreeTableEntry(string splitID)
        {
            // The quad tree is pointed at this data source before each call so that its insert or
            // delete runs against this instance.
            MapExtentQuadTree.BaseDataSource = this;
            MapExtentQuadTree.Insert(splitID);
        }

        public void DeleteMapQuadTreeTableEntry(string splitID)
        {
            MapExtentQuadTree.BaseDataSource = this;
            MapExtentQuadTree.Delete(splitID);
        }

        public bool AllowRenameMuidInCurrentAlternative(string tableName, string muid)
        {
            // Renaming is allowed in the base alternative (0), or when no row of this MUID has an
            // AltID lower than the current one. For example, with current AltID 3, rows at {3, 5}
            // allow it but rows at {1, 3} do not.
            var currentAltId = _scenarioManager.GetCurrentAlternative(tableName).AltID;
            var usedAltIds = GetAllAlternativeIDsByMuid(tableName, muid);
            return (currentAltId == 0 || !usedAltIds.Exists(s => s < currentAltId));
        }

        public long GetNumberOfRowsEx(string tableName, string whereExpression = null)
        {
            // Unlike GetNumberOfRows, no Active filter is added, so every version of every row is
            // counted.
            var sqlExpression = string.Format(CultureInfo.InvariantCulture, "SELECT Count(*) FROM {0}", tableName);

            // Add where part to sql
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sqlExpression = string.Format(CultureInfo.InvariantCulture, "{0} WHERE {1}", sqlExpression, whereExpression);
            }

            long returnVal = 0;
            try
            {
                ExecuteSqlReader(sqlExpression);
                if (_reader.Read())
                {
                    // A NULL count leaves the result at 0.
                    if (!_reader.IsDBNull(0))
                        returnVal = _reader.GetInt64(0);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return returnVal;
        }

        /// <summary>
        /// Gets the number of rows intersecting a certain area in map.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="boundingBox">The bounding box.</param>
        public long GetNumberOfRowsIntersecting(String tableName, Rectangle boundingBox)
        {
            long returnVal = 0;
            var whereSql = GetWhereSqlForFeaturesIntersectingBoundingBox(tableName, boundingBox);

            // Only active rows inside the box are counted.
            var sqlExpression = "SELECT Count(*) FROM " + tableName + " WHERE " + whereSql + " AND Active = 1";
            try
            {
                ExecuteSqlReader(sqlExpression);
                if (_reader.Read())
                {
                    if (!_reader.IsDBNull(0))
                        returnVal = _reader.GetInt64(0);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return returnVal;
        }

        /// <summary>
        /// Uses its own reader on the given connection instead of the shared _reader, so it can run
        /// while another shared-reader query is open.
        /// </summary>
        public long GetNumberOfRowsIntersectingEx(object connection, string tableName, Rectangle boundingBox)
        {
            long returnVal = 0;
            var whereSql = GetWhereSqlForFeaturesIntersectingBoundingBox(tableName, boundingBox);

            var sqlExpression = "SELECT Count(*) FROM " + tableName + " WHERE " + whereSql + " AND Active = 1";
            DbDataReader reader = null;
            try
            {
                // The cast requires ExecuteSqlReaderEx to return a DbDataReader.
                reader = (DbDataReader)ExecuteSqlReaderEx(connection, sqlExpression);
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        returnVal = reader.GetInt64(0);
                }
            }
            finally
            {
                CloseSqlReaderEx(reader);
            }
            return returnVal;
        }

        /// <summary>
        /// Gets the number of rows in table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereExpression"></param>
        public long GetNumberOfRows(string tableName, string whereExpression = null)
        {
            var sqlExpression = string.Format(CultureInfo.InvariantCulture, "SELECT Count(*) FROM {0}", tableName);

            // Add where part to sql
            if (!string.IsNullOrEmpty(whereExpression))
            {
                // The Active filter is appended after the caller's expression, or used alone when
                // no expression is given.
                sqlExpression = string.Format(CultureInfo.InvariantCulture, "{0} WHERE {1} AND Active = 1", sqlExpression, whereExpression);
            }
            else
            {
                sqlExpression = string.Format(CultureInfo.InvariantCulture, "{0} WHERE Active = 1", sqlExpression);
            }

            long returnVal = 0;
            try
            {
                ExecuteSqlReader(sqlExpression);
                if (_reader.Read())
                {
                    if (!_reader.IsDBNull(0))
                        returnVal = _reader.GetInt64(0);
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return returnVal;
        }

        /// <summary>
        /// Same count as GetNumberOfRows, but on a caller-supplied connection with a reader that is
        /// closed through CloseSqlReaderEx.
        /// </summary>
        public long GetNumberOfRowsEx(object connection, string tableName, string whereExpression = null)
        {
            var sqlExpression = string.Format(CultureInfo.InvariantCulture, "SELECT Count(*) FROM {0}", tableName);

            // Add where part to sql
            if (!string.IsNullOrEmpty(whereExpression))
            {
                sqlExpression = string.Format(CultureInfo.InvariantCulture, "{0} WHERE {1} AND Active = 1", sqlExpression, whereExpression);
            }
            else
            {
                sqlExpression = string.Format(CultureInfo.InvariantCulture, "{0} WHERE Active = 1", sqlExpression);
            }

            long returnVal = 0;
            DbDataReader reader = null;
            try
            {
                reader = (DbDataReader)ExecuteSqlReaderEx(connection, sqlExpression);
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        returnVal = reader.GetInt64(0);
                }
            }
            finally
            {
                CloseSqlReaderEx(reader);
            }
            return returnVal;
        }

        /// <summary>
        /// This wrapper and the others below that use _reader need an ExecuteSqlReader call
        /// beforehand and must run before CloseSqlReader.
        /// </summary>
        public bool Read()
        {
            return _reader.Read();
        }

        public bool HasRows()
        {
            return _reader.HasRows;
        }

        /// <summary>
        /// Any object that is not a DbDataReader reads as having no rows.
        /// </summary>
        public bool ReadEx(object reader)
        {
            var dbdr = reader as DbDataReader;
            if (dbdr != null)
                return dbdr.Read();
            else
                return false;
        }

        public string GetString(int i)
        {
            // A database NULL is returned as null instead of letting GetString throw.
            if (_reader.IsDBNull(i))
                return null;

            return _reader.GetString(i);
        }

        public string GetStringEx(object reader, int i)
        {
            var dbdr = reader as DbDataReader;
            if (dbdr == null || dbdr.IsDBNull(i))
                return null;
            else
                return dbdr.GetString(i);
        }

        /// <summary>
        /// Looking up by column name returns DBNull.Value for NULL, whose ToString is an empty
        /// string, so unlike GetString(int) this overload gives "" for NULL.
        /// </summary>
        public string GetString(string column)
        {
            if (_reader[column] != null)
                return _reader[column].ToString();
            return null;
        }

        public string GetStringEx(object reader, string column)
        {
            var dbdr = reader as DbDataReader;
            if (dbdr == null)
                return null;

            // As with GetString(string), a NULL value comes back as an empty string rather than
            // null.
            if (dbdr[column] == null)
                return null;
            return dbdr[column].ToString();
        }

        public double? GetDouble(int i)
        {
            if (_reader.IsDBNull(i))
                return null;
            return _reader.GetDouble(i);
        }

        public DateTime? GetDateTime(int i)
        {
            if (_reader.IsDBNull(i))
                return null;
            return _reader.GetDateTime(i);
        }

        public int? GetInt(int i)
        {
            if (_reader.IsDBNull(i))
                return null;
            // Requires the column to be readable as a 32-bit integer. Use GetInt64 for wider
            // values.
            return _reader.GetInt32(i);
        }

        public long? GetInt64(int i)
        {
            if (_reader.IsDBNull(i))
                return null;
            return _reader.GetInt64(i);
        }

        public string GetName(int i)
        {
            return _reader.GetName(i);
        }

        public virtual Type GetFieldType(int i)
        {
            return _reader.GetFieldType(i);
        }

        /// <summary>
        /// Passes straight through to the reader's chunked read; GetGeometryReadWKB relies on it
        /// returning 0 after the end of the value.
        /// </summary>
        public long GetBytes(int i, long startIndex, byte[] buffer, int bufferOffset, int bufferSize)
        {
            return _reader.GetBytes(i, startIndex, buffer, bufferOffset, bufferSize);
        }

        public long GetBytesEx(object reader, int i, long startIndex, byte[] buffer, int bufferOffset, int bufferSize)
        {
            var dbdr = reader as DbDataReader;
            // A missing or foreign reader reports zero bytes read.
            if (dbdr == null)
                return 0;

            return dbdr.GetBytes(i, startIndex, buffer, bufferOffset, bufferSize);
        }

        public bool IsDBNull(int i)
        {
            return _reader.IsDBNull(i);
        }

        public bool IsDBNullEx(object reader, int i)
        {
            var dbdr = reader as DbDataReader;
            // A missing or foreign reader is treated as NULL.
            if (dbdr == null || dbdr.IsDBNull(i))
                return true;
            else
                return false;
        }

        #region Speedoptions
        /// <summary>
        /// Empty hooks that derived data sources can override to switch write tuning on and off.
        /// </summary>
        public virtual void DisableFastWriteOptmizations() { }
        public virtual void EnableFastWriteOptmizations() { }
        #endregion


        public void ReCreateSpatialIndices()
        {
            // Rebuilds the index for every table registered in _tablesWithSpatialIndex.
            foreach (var tableName in _tablesWithSpatialIndex.Keys)
            {
                CreateSpatialIndex(tableName);
            }
        }

        #region DataSource Creation And Access
        public bool HasWriteAccess
        {
            get
            {
                // Test for write access.
                try
                {
                    // Write access is probed by dropping, creating and dropping a scratch table.
                    // The first drop clears any leftover from an earlier probe, and any failure
                    // along the way means no access.
                    ExecuteSqlNonQuery("DROP TABLE IF EXISTS WriteAccessTest");
                    ExecuteSqlNonQuery("CREATE TABLE WriteAccessTest (MUID TEXT)");
                    ExecuteSqlNonQuery("DROP TABLE IF EXISTS WriteAccessTest");
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Enables the write access. 
        /// </summary>
        public bool EnableWriteAccess()
        {
            // Returns the result of probing after the enable attempt, so it reports whether
            // writing actually works now.
            DoEnableWriteAccess();
            return HasWriteAccess;
        }

        private void CreateUndoRedoTables()
        {
            // Dropping first means any existing undo buffer is discarded.
            ExecuteSqlNonQuery("DROP TABLE IF EXISTS m_UndoCommands; CREATE TABLE m_UndoCommands (id INTEGER PRIMARY KEY, command TEXT)");
        }

        private void CreateScenarioManagementTables()
        {
            // Each table is dropped before it is created, which clears any existing scenario
            // tracking data.
            ExecuteSqlNonQuery("DROP TABLE IF EXISTS m_ScenarioManagementDeletedRows; CREATE TABLE m_ScenarioManagementDeletedRows (AltID INT, TableName TEXT, DeletedMUID TEXT)");
            ExecuteSqlNonQuery("DROP TABLE IF EXISTS m_ScenarioManagementUpdatedFields; CREATE TABLE m_ScenarioManagementUpdatedFields (MUID TEXT, TableName TEXT, AltID INT, FieldName TEXT)");
            ExecuteSqlNonQuery("DROP TABLE IF EXISTS m_ScenarioManagementActivationTime; CREATE TABLE m_ScenarioManagementActivationTime (ScenarioMUID TEXT, ActivationTime TIMESTAMP NOT NULL)");
        }

        /// <summary>
        /// Creates a new and empty original_data_source. This saves time, since tables are 
        /// only created when a datamodell loads a original_data_source and finds the table missing.
        /// </summary>
        public void CreateAllTablesEmpty()
        {
            // Running all table creation in one transaction commits the whole schema together.
            ExecuteSqlNonQuery("BEGIN TRANSACTION;");

            SetupFactory.CreateTables(DbConnection);

            CreateScenarioManagementTables();
            CreateUndoRedoTables();

            foreach (var tableName in _tablesWithSpatialIndex)
            {
                // Each registered table gets its geometry column, with the dictionary value passed
                // along as the column's setting.
                AddGeometryColumn(tableName.Key, tableName.Value);
            }
            ExecuteSqlNonQuery("COMMIT;");
        }

        #endregion
    }
}
