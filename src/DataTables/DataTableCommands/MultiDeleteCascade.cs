/*
 * Extends the multi-row delete so that rows in other tables that refer to the deleted MUIDs are
 * deleted with them and restored on undo. The first Execute runs the base delete and then
 * _BackupDeletion. For each related table, that method looks up the rows whose listed fields hold
 * one of the deleted MUIDs, optionally narrowed by a constraint field. It stores both their MUIDs
 * and their full records, and _DeleteCascadingRows then removes those records. The backups are
 * data members and are only gathered while missing, so a redo deletes the same rows again.
 * UndoCore reinserts them, and TableActionMuids reports them as Delete entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "MultiDeleteCascade", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class MultiDeleteCascade : MultiDelete
    {
        /// <summary>
        /// Per related table, the MUIDs of the rows found to cascade. An entry is null only between
        /// its placeholder and the end of that table's field loop.
        /// </summary>
        [DataMember]
        private IDictionary<string, List<string>> _relevantTableMuidsToDelete;

        /// <summary>
        /// Per related table, the full records of the cascaded rows. Execute deletes from this list
        /// and UndoCore reinserts from it.
        /// </summary>
        [DataMember]
        private IDictionary<string, IList<IMUData>> _msmRelevantTableDeletedDataBackup;

        /// <summary>
        /// Maps a related table name to its fields that may hold a deleted MUID. Each field is
        /// queried on its own.
        /// </summary>
        [DataMember]
        private IDictionary<string, IEnumerable<string>> _relevantTableFieldsToCheckForDeletion;

        /// <summary>
        /// Optional per related table: a field name and the values that field must equal for a
        /// matching row to cascade.
        /// </summary>
        [DataMember]
        private IDictionary<string, KeyValuePair<string, int[]>> _relevantTableConstraintFieldForDeletion; 
        
        /// <summary>
        /// Creates a new instance of the <see cref="MultiDeleteCascade"/> class.
        /// </summary>
        public MultiDeleteCascade(IMUTable table, List<string> muids, IDictionary<string, IEnumerable<string>> relevantTableFieldsToCheckForDeletion, IDictionary<string, KeyValuePair<string, int[]>> relevantTableConstraintFieldForDeletion = null, Dictionary<string, IEnumerable<string>> relevantTableFieldsToValidate = null)
            : base(table, muids, relevantTableFieldsToValidate)
            {
                _relevantTableFieldsToCheckForDeletion = relevantTableFieldsToCheckForDeletion;
                _relevantTableConstraintFieldForDeletion = relevantTableConstraintFieldForDeletion;
            }

        private void _BackupDeletion()
        {
            // With nothing to check, both dictionaries stay null, so the cascade and undo steps do
            // nothing.
            if (_muids == null || _muids.Count == 0 || _relevantTableFieldsToCheckForDeletion == null || _relevantTableFieldsToCheckForDeletion.Count == 0)
                return;
            _relevantTableMuidsToDelete = new Dictionary<string, List<string>>();
            _msmRelevantTableDeletedDataBackup = new Dictionary<string, IList<IMUData>>();
            foreach (var tableRelationShip in _relevantTableFieldsToCheckForDeletion)
            {
                var refTableName = tableRelationShip.Key;
                var refTable = _dataTables[refTableName];

                // The table must exists inside the current project for the db cleanup to occur, 
                // otherwise the MUTable.Get operation will always be unsuccessful
                if (refTable == null) continue;
                var relevantFields = tableRelationShip.Value;
                // Reserves the table's key before its queries run; the real list replaces the null
                // below.
                _relevantTableMuidsToDelete.Add(refTableName, null);
                _msmRelevantTableDeletedDataBackup.Add(refTableName, new List<IMUData>());

                var tempMuidsToDelete = new List<string>();
                foreach (var relevantField in relevantFields)
                {
                    // The IN clause lists every deleted MUID against this field of the related
                    // table.
                    var whereClause = new StringBuilder(_table.BuildWhereInContent(relevantField, _muids, false));

                    if (_relevantTableConstraintFieldForDeletion != null && _relevantTableConstraintFieldForDeletion.ContainsKey(refTableName))
                    {
                        var relevantTableConstraints = _relevantTableConstraintFieldForDeletion[refTableName];
                        var constraintField = relevantTableConstraints.Key;
                        var constraintArray = _relevantTableConstraintFieldForDeletion[refTableName].Value;
                        // The constraint is only appended when a field name is given and the IN
                        // clause is not empty.
                        if (!String.IsNullOrEmpty(constraintField) && whereClause.Length > 0)
                        {
                            whereClause.Append(" AND (");
                            foreach (var constraint in constraintArray)
                            {
                                // Each allowed value adds an equality and a trailing " OR ". For
                                // field Kind with values {1, 3}, the clause gains " AND (Kind = 1
                                // OR Kind = 3)" once the last " OR " is removed.
                                whereClause.AppendFormat(CultureInfo.InvariantCulture, "{0} = {1}", constraintField, constraint);
                                whereClause.Append(" OR ");
                            }
                            whereClause.Remove(whereClause.Length - 4, 4);
                            whereClause.Append(")");
                        }
                    }

                    // Reads the related table's MUID column for rows matching this field's clause.
                    // Results from all fields are appended to one list.
                    tempMuidsToDelete.AddRange(_dataTables.DataSourceBase.GetStringsWhereAndOrdered(refTableName, "MUID", whereClause.ToString(), null));
                }
                _relevantTableMuidsToDelete[refTableName] = tempMuidsToDelete;

                // A table without matches keeps an empty MUID list and an empty backup; the delete
                // step skips such entries.
                if (tempMuidsToDelete.Count == 0) continue;
                var whereMuidSqlClause = _table.BuildWhereInContent("MUID", tempMuidsToDelete, false);
                ((List<IMUData>)_msmRelevantTableDeletedDataBackup[refTableName]).AddRange(refTable.GetWhereWithoutUnitConversion(whereMuidSqlClause));
            }
        }

        private void _DeleteCascadingRows()
        {
            // Both dictionaries are null when no backup was made, for example when there were no
            // MUIDs or no relationships.
            if (_relevantTableMuidsToDelete != null && _msmRelevantTableDeletedDataBackup != null)
            {
                foreach (var refTableNameCascadingDataPair in _msmRelevantTableDeletedDataBackup)
                {
                    if (refTableNameCascadingDataPair.Value != null && refTableNameCascadingDataPair.Value.Any())
                        _dataTables[refTableNameCascadingDataPair.Key].MultiDelete(refTableNameCascadingDataPair.Value);
                }
            }
        }

        private void _UndoDeleteCascadingRows()
        {
            // Rows go back without unit conversion, matching how the backup read them.
            if (_msmRelevantTableDeletedDataBackup != null)
                foreach (var refTableNameCascadingDataPair in _msmRelevantTableDeletedDataBackup)
                    _dataTables[refTableNameCascadingDataPair.Key].MultiInsertWithoutUnitConversion(refTableNameCascadingDataPair.Value, false);
        }

        /// <summary>
        /// Executes a database command with arbitrary mike unit data.
        /// </summary>
        public override void Execute()
        {
            // The base command deletes the main rows first. When it holds no data, the cascade is
            // skipped entirely.
            base.Execute();

            if (_msm_data == null || !_msm_data.Any()) return;

            _status = UndoCommandStatus.EXECUTING;

            // Only the first run gathers backups. A later run after an undo reuses the stored
            // rows, which also survive serialization.
            if (_relevantTableMuidsToDelete == null || _msmRelevantTableDeletedDataBackup == null)
                _BackupDeletion();

            _DeleteCascadingRows();

            _status = UndoCommandStatus.DONE;
        }

        /// <summary>
        /// Undoes this command by inserting the deleted records.
        /// </summary>
        public override void UndoCore()
        {
            // The main rows are restored by the base class before the related rows are reinserted.
            base.UndoCore();

            if (_msm_data == null || !_msm_data.Any()) return;

            _status = UndoCommandStatus.EXECUTING;
            _UndoDeleteCascadingRows();
            _status = UndoCommandStatus.UNDONE;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Cascaded entries are only added when the base result is not null.
                muidsDictionary = base.TableActionMuids;

                // Adding the cascading muids of other tables if any
                if(muidsDictionary != null && _relevantTableMuidsToDelete != null && _relevantTableMuidsToDelete.Count > 0)
                    foreach (var cascadingDataPair in _relevantTableMuidsToDelete)
                    {
                        // Each cascaded MUID becomes a Delete entry for its related table.
                        var valuesList = cascadingDataPair.Value.Select(theConnected => new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.Delete, theConnected)).ToList();
                        // Merged with the base result's entry when it already holds this table
                        // name.
                        if (muidsDictionary.ContainsKey(cascadingDataPair.Key))
                            muidsDictionary[cascadingDataPair.Key].AddRange(valuesList);
                        else
                            muidsDictionary.Add(cascadingDataPair.Key, valuesList);
                    }

                return muidsDictionary;
            }
        }
    }
}
