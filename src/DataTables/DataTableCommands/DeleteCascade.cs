/*
 * Deletes a row and then the rows in other tables that refer to it, and restores all of them on
 * undo. Before the parent is deleted, _BackupDeletion queries each given table for rows whose
 * listed fields hold the parent MUID, optionally narrowed by an integer constraint field, and
 * keeps those rows. Execute runs the base delete and then deletes the kept rows through each
 * table. UndoCore reinserts the parent and then the dependents. The lookup and backup run only on
 * a first execution, so a redo deletes exactly the rows found then.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using CommandResultInfo = LANNOLOR.Amelia.DataModule.Interface.EventArgs.CommandResultInfo;


namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "DeleteCascade", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    internal class DeleteCascade : Delete
    {
        /// <summary>
        /// Maps a table name to the dependent MUIDs found, joined across all fields checked in that
        /// table.
        /// </summary>
        [DataMember]
        private IDictionary<string, List<string>> _relevantTableMuidsToDelete;
        /// <summary>
        /// Maps a table name to the full records of those dependents, used both to delete them and
        /// to reinsert them.
        /// </summary>
        [DataMember]
        private IDictionary<string, List<IMUData>> _msmRelevantTableDeletedDataBackup;
        /// <summary>
        /// Maps a table name to the fields that may hold the parent MUID.
        /// </summary>
        [DataMember]
        private IDictionary<string, IEnumerable<string>> _relevantTableFieldsToCheckForDeletion;
        /// <summary>
        /// Per table, an optional field name and the integer values that field must match for a row
        /// to be included in the cascade.
        /// </summary>
        [DataMember]
        private IDictionary<string, KeyValuePair<string, int[]>> _relevantTableConstraintFieldForDeletion;

        public DeleteCascade(IMUTable table, string muid, IDictionary<string, IEnumerable<string>> relevantTableFieldsToCheckForDeletion,
            IDictionary<string ,KeyValuePair<string, int[]>> relevantTableConstraintFieldForDeletion = null, Dictionary<string, IEnumerable<string>> relevantTableFieldsToValidate = null)
            : base(table, muid, relevantTableFieldsToValidate)

        {
            _relevantTableFieldsToCheckForDeletion = relevantTableFieldsToCheckForDeletion;
            _relevantTableConstraintFieldForDeletion = relevantTableConstraintFieldForDeletion;
        }

        private void _BackupDeletion()
        {
            // With no MUID or no tables to check, both maps stay null and only the parent is
            // deleted.
            if (string.IsNullOrEmpty(Muid) || _relevantTableFieldsToCheckForDeletion == null ||
                _relevantTableFieldsToCheckForDeletion.Count == 0)
                return;
            _relevantTableMuidsToDelete = new Dictionary<string, List<string>>();
            _msmRelevantTableDeletedDataBackup = new Dictionary<string, List<IMUData>>();

            foreach (var keyValuePair in _relevantTableFieldsToCheckForDeletion)
            {
                var tableName = keyValuePair.Key;
                var t = _dataTables[tableName];
                // Tables the container does not return are skipped and get no entries.
                if (t == null) continue;
                var fieldsCollection = keyValuePair.Value;
                _relevantTableMuidsToDelete.Add(tableName, null);
                _msmRelevantTableDeletedDataBackup.Add(tableName, new List<IMUData>());
                var results = new List<string>();
                foreach (var field in fieldsCollection)
                {
                    // Each field gets its own query, and single quotes in the MUID are doubled.
                    var sb = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", field, Muid.Replace("'", "''")));
                    if (_relevantTableConstraintFieldForDeletion != null &&
                        _relevantTableConstraintFieldForDeletion.ContainsKey(tableName))
                    {
                        var kvp = _relevantTableConstraintFieldForDeletion[tableName];
                        var fieldName = kvp.Key;
                        var integers = _relevantTableConstraintFieldForDeletion[tableName].Value;

                        // Example: field FromNode, MUID N1 and constraint (Type, [1, 2]) give
                        // FromNode = 'N1' AND (Type = 1 OR Type = 2), with the last " OR " removed
                        // before the closing bracket.
                        if (!string.IsNullOrEmpty(fieldName) && sb.Length > 0)
                        {
                            sb.Append(" AND (");
                            foreach (var i in integers)
                            {
                                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} = {1}", fieldName, i);
                                sb.Append(" OR ");
                            }

                            sb.Remove(sb.Length - 4, 4);
                            sb.Append(")");
                        }
                    }
                    results.AddRange(_dataTables.DataSourceBase.GetStringsWhereAndOrdered(tableName, "MUID",
                                                                                          sb.ToString()));
                }
                _relevantTableMuidsToDelete[tableName] = results;
                // Full records are read now, while they still exist, because undo needs them after
                // they are deleted; MUIDs for which Get returns null are not kept.
                foreach (var mUID in _relevantTableMuidsToDelete[tableName])
                {
                    var data = t.Get(mUID);
                    if (data != null)
                    {
                        _msmRelevantTableDeletedDataBackup[tableName].Add(data);
                    }
                }
            }

        }

        private void _DeleteCascadingRows()
        {
            if (_relevantTableMuidsToDelete != null && _msmRelevantTableDeletedDataBackup != null)
            {
                // Delete cascading
                foreach (var keyValuePair in _msmRelevantTableDeletedDataBackup)
                {
                    foreach (var data in keyValuePair.Value)
                    {
                        // Dependents are deleted through each table's own Delete, unlike the
                        // parent, which the base deletes through the data source.
                        _dataTables[keyValuePair.Key].Delete(data);
                    }
                }
            }
        }

        private void _UndoDeleteCascadingRows()
        {
            if (_msmRelevantTableDeletedDataBackup != null)
            {
                foreach (var keyValuePair in _msmRelevantTableDeletedDataBackup)
                {
                    foreach (var data in keyValuePair.Value)
                    {
                        _dataTables[keyValuePair.Key].Insert(data);
                    }
                }
            }
        }

        public override void Execute()
        {
            // True only before the first run; a redo skips the lookup and reuses the kept rows.
            var freshBackup = _relevantTableMuidsToDelete == null && _msmRelevantTableDeletedDataBackup == null;
            if (freshBackup)
            {
                // Runs before base.Execute, so the dependents are found and backed up while the
                // parent still exists.
                _BackupDeletion();
            }
            base.Execute();
            if (MsmData == null)
            {
                // If the parent was not found, a fresh backup is dropped so a later run looks
                // again, and no dependents are deleted.
                if (freshBackup)
                {
                    _relevantTableMuidsToDelete = null;
                    _msmRelevantTableDeletedDataBackup = null;
                }
                return;
            }
            _status = UndoCommandStatus.Executing;

            _DeleteCascadingRows();

            _status = UndoCommandStatus.Success;
        }

        public override void UndoCore()
        {
            // The parent is reinserted first, then the dependents that refer to it.
            base.UndoCore();
            // If the parent was not found, nothing was deleted, so there is nothing more to
            // restore.
            if (MsmData == null) return;
            _status = UndoCommandStatus.Executing;
            _UndoDeleteCascadingRows();
            _status = UndoCommandStatus.Undone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // The base returns null until the command has finished, and then the dependents
                // are not added either.
                muidsDictionary = base.TableActionMuids;
                if (muidsDictionary != null && _relevantTableMuidsToDelete != null && _relevantTableMuidsToDelete.Count > 0)
                {
                    foreach (var keyValuePair in _relevantTableMuidsToDelete)
                    {
                        // Each dependent table is added as its own key; a dependent in the
                        // parent's table is appended to the existing entry.
                        var list = keyValuePair.Value.Select(theConnected => new CommandResultInfo(DbAction.Delete, theConnected)).ToList();
                        if (muidsDictionary.ContainsKey(keyValuePair.Key))
                            muidsDictionary[keyValuePair.Key].AddRange(list);
                        else
                            muidsDictionary.Add(keyValuePair.Key, list);
                    }
                }

                return muidsDictionary;
            }
        }
    }
}
