/*
 * Deletes one row by MUID and keeps the deleted record so the delete can be undone and redone.
 * Execute reads the row once, can collect rows in other tables that reference it, and deletes it
 * through the data source. UndoCore inserts the kept record back through the table.
 * TableActionMuids and ValidationTableMuids report the deleted MUID and the referencing rows, but
 * only after Execute or UndoCore has finished.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Delete uses the table and muid to look up the specific item and
    /// backs up the data of the item so that the deletion can be undone.
    /// </summary>
    [DataContract(Name = "Delete", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class Delete : BaseDBCommand
    {
        /// <summary>
        /// The muid
        /// </summary>
        [DataMember]
        protected string Muid;
        /// <summary>
        /// The _msm_data
        /// </summary>
        [DataMember]
        protected IMUData MsmData;
        /// <summary>
        /// Maps a table name to the fields in that table that may hold this row's MUID.
        /// </summary>
        [DataMember]
        private IDictionary<string, IEnumerable<string>> _relevantTableFieldsToValidate;
        /// <summary>
        /// Result of that lookup: each table name maps to the MUIDs of rows whose fields point at
        /// the deleted row; tables with no match are left out.
        /// </summary>
        [DataMember]
        private Dictionary<string, List<string>> _relevantTableMuidsToValidate;

        /// <summary>
        /// Initializes a new instance of the <see cref="Delete" /> class.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="muid">The muid.</param>
        public Delete(IMUTable table, string muid, Dictionary<string, IEnumerable<string>> relevantTableFieldsToValidate = null)
            : base(table.DataTables)
        {
            _table = table;
            Muid = muid;
            _relevantTableFieldsToValidate = relevantTableFieldsToValidate;
        }
        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = System.DateTime.Now;
            _status = UndoCommandStatus.Executing;

            // Only the first run reads the row; a redo deletes the record kept from that run.
            if (MsmData == null)
            {
                MsmData = _table.Get(Muid);
            }

            // The dependents to re-validate are computed once, before the delete, while the
            // references can still be queried; a muid that is not found has none.
            if (MsmData != null && _relevantTableFieldsToValidate != null && _relevantTableMuidsToValidate == null)
            {
                _AllMuidsNeedToValidate();
            }

            // If no row has this MUID, nothing is deleted, yet the status below still becomes
            // Success.
            if (MsmData != null)
            {
                // The delete goes through the container's data source, while undo inserts through
                // the table itself.
                _dataTables.DataSource.Delete(_table.TableName, MsmData);
            }

            _status = UndoCommandStatus.Success;
        }

        public override void UndoCore()
        {
            if (MsmData != null)
            {
                // Reinserts the record kept at the first execution; if the row was not found then,
                // nothing is inserted.
                _table.Insert(MsmData);
            }
            _status = UndoCommandStatus.Undone;
        }

        private void _AllMuidsNeedToValidate()
        {
            _relevantTableMuidsToValidate = new Dictionary<string, List<string>>();

            foreach (var keyValuePair in _relevantTableFieldsToValidate)
            {
                var tableName = keyValuePair.Key;
                var fieldsCollection = keyValuePair.Value;
                // Builds one OR filter per table. For example, fields FromNode and ToNode with
                // MUID N'1 give ("fromnode" = 'N''1') OR ("tonode" = 'N''1'); single quotes in the
                // MUID are doubled.
                var sb = new StringBuilder();
                foreach (var field in fieldsCollection)
                {
                    string str = string.Format("(\"{0}\" = '{1}')", field.ToLower(), (MsmData.MUID ?? string.Empty).Replace("'", "''"));
                    if (!string.IsNullOrEmpty(str))
                    {
                        sb.Append(str);
                        sb.Append(" OR ");
                    }
                }
                if (sb.Length > 0)
                {
                    // Removes the trailing " OR " (four characters) after the last condition.
                    sb = sb.Remove(sb.Length - 4, 4);
                    var results = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(tableName, "MUID", sb.ToString());
                    if (results.Count > 0)
                    {
                        _relevantTableMuidsToValidate[tableName] = results;
                    }
                }
            }
        }

        public override Dictionary<string, List<Interface.EventArgs.CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Returns null until the command has finished running or undoing.
                if (Status != UndoCommandStatus.Success && Status != UndoCommandStatus.Undone) return null;
                string mediaName = null;
                var mUID = Muid;

                // For media rows, the reported MUID and args are the media item's ItemMUID and
                // TableName instead of this row's own MUID.
                if (_table.TableName == "m_Media" && MsmData != null)
                {
                    mediaName = ((DataSource.DataTypes.m_Media)MsmData).TableName;
                    mUID = ((DataSource.DataTypes.m_Media)MsmData).ItemMUID;
                }

                muidsDictionary = new Dictionary<string, List<Interface.EventArgs.CommandResultInfo>>();
                // If nothing was deleted, the dictionary is returned empty.
                if (MsmData != null)
                    muidsDictionary.Add(_table.TableName, new List<Interface.EventArgs.CommandResultInfo>()
                                                             {
                                                                 new Interface.EventArgs.CommandResultInfo(
                                                                     Infrastructure.Interface.Enum.DbAction.Delete, mUID,
                                                                     args: mediaName)
                                                             });
                return muidsDictionary;
            }
        }

        public override Dictionary<string, List<string>> ValidationTableMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Success && Status != UndoCommandStatus.Undone) return null;
                // Falls back to the base null when no fields were given or the row was missing.
                return _relevantTableMuidsToValidate ?? base.ValidationTableMuids;
            }
        }
    }
}
