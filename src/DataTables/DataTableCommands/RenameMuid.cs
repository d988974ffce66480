/*
 * Renames a row's MUID and rewrites every listed field in other tables that holds the old MUID, as
 * one undoable command. Execute first renames the row. On a successful run it then queries which
 * rows reference the old value in the caller-supplied table fields and stores their MUIDs.
 * RenameMuidCascadingCore writes the new value into those fields and updates the selection table.
 * UndoCore runs the same cascade with the names swapped, using the stored row list, and
 * TableActionMuids reports the rename and each field update.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Changes the MUID and ensures the whole network generic.
    /// </summary>
    [DataContract(Name = "RenameMuid", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class RenameMuid : BaseDBCommand
    {
        #region Variables
        [DataMember]
        private readonly string _oldName;
        [DataMember]
        private readonly string _newName;
        /// <summary>
        /// Maps table name to field name to the MUIDs of rows whose field held the old name. It is
        /// filled once and reused by redo and undo, because after the cascade no row matches the
        /// old value any more.
        /// </summary>
        [DataMember]
        private IDictionary<string, IDictionary<string, List<string>>> _relevantTableFieldsMuids;

        /// <summary>
        /// Maps table name to the fields that may reference the renamed MUID; null or empty means
        /// only the row itself and the selection are updated.
        /// </summary>
        [DataMember]
        private IDictionary<string, IEnumerable<string>> _relevantTableFieldsToUpdate;
        #endregion Variables

        #region Constructors and destructors

        public RenameMuid(IMUTable table, string oldName, string newName, IDictionary<string, IEnumerable<string>> relevantTableFieldsToUpdate = null)
            : base(table.DataTables)
        {
            _table = table;
            _oldName = oldName;
            _newName = newName;
            _relevantTableFieldsToUpdate = relevantTableFieldsToUpdate;
        }
        #endregion Constructors and destructors

        #region Private Methods

        private void _RecordAllMuidsAffected(string oldValue)
        {
            // Returns without creating the dictionary, so the result stays null and Execute may
            // call this again on a later run.
            if (_relevantTableFieldsToUpdate == null || _relevantTableFieldsToUpdate.Count == 0)
            {
                return;
            }


            _relevantTableFieldsMuids = new Dictionary<string, IDictionary<string, List<string>>>();

            foreach (var keyValue in _relevantTableFieldsToUpdate)
            {
                string tableName = keyValue.Key;
                var fields = keyValue.Value;

                var fieldsMuidDictionary = new Dictionary<string, List<string>>();

                var args = new Dictionary<string, object>
                {
                    {"@MUID", oldValue}
                };

                foreach (string fieldToUpdate in fields)
                {
                    string whereStatement = string.Format(CultureInfo.InvariantCulture, "{0} = @MUID", fieldToUpdate);
                    var fieldMuids = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(tableName, "MUID", whereStatement, null, true, false, args);
                    if (fieldMuids.Count > 0)
                    {
                        fieldsMuidDictionary.Add(fieldToUpdate, fieldMuids);
                    }
                }
                if (fieldsMuidDictionary.Count > 0)
                {
                    _relevantTableFieldsMuids.Add(tableName, fieldsMuidDictionary);
                }
            }
        }

        /// <summary>
        /// The direction comes from the arguments: Execute passes new then old, and UndoCore passes
        /// old then new, so the same recorded rows are rewritten both ways.
        /// </summary>
        protected void RenameMuidCascadingCore(string newValue, string oldValue)
        {
            // With nothing recorded, only the selection table is told about the rename.
            if (_relevantTableFieldsMuids == null || _relevantTableFieldsMuids.Count == 0)
            {
                ((IMSSelectionTable) _dataTables["m_Selection"]).UpdateMuid(oldValue, newValue, _table.TableName);
                return;
            }

            foreach (var keyValuePair in _relevantTableFieldsMuids)
            {
                string tableName = keyValuePair.Key;
                var valuePair = keyValuePair.Value;

                foreach (var keyValue in valuePair)
                {
                    foreach (string muid in keyValue.Value)
                    {
                        // Each recorded row is addressed by its own MUID, which this rename leaves
                        // unchanged, so the same list serves both directions.
                        _dataTables.DataSourceBase.SetValue(tableName, muid, keyValue.Key, newValue);
                    }

                }

            }

            ((IMSSelectionTable) _dataTables["m_Selection"]).UpdateMuid(oldValue, newValue, _table.TableName);
        }
        #endregion Private Methods

        #region Command Methods
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            // When renaming the row itself fails, nothing else runs and the status stays
            // Executing.
            if (_table.SetValue(_oldName, "MUID", _newName))
            {
                // Recording happens after the row rename but before the cascade, while the
                // referencing fields still hold the old name.
                if (_relevantTableFieldsMuids == null)
                {
                    _RecordAllMuidsAffected(_oldName);
                }

                RenameMuidCascadingCore(_newName, _oldName);
                _status = UndoCommandStatus.NotUndone;
            }
        }

        public override void UndoCore()
        {
            // Undo renames the row back and then reverses the cascade; if the rename back fails,
            // the status is left unchanged.
            if (_table.SetValue(_newName, "MUID", _oldName))
            {
                RenameMuidCascadingCore(_oldName, _newName);
                _status = UndoCommandStatus.Undone;
            }
        }
        #endregion Command Methods
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.NotUndone)
                {
                    return null;
                }
                string muid = null;
                string old = null;
                // Which name is current depends on direction: after Execute the new name is
                // current, and after undo the old one is.
                if (_status == UndoCommandStatus.NotUndone)
                {
                    muid = _newName;
                    old = _oldName;
                }
                if (_status == UndoCommandStatus.Undone)
                {
                    muid = _oldName;
                    old = _newName;
                }

                // The rename itself is reported as one ManualRenameUpdate entry keyed by the
                // current and previous names joined with a semicolon, for example "B;A" after
                // renaming A to B.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    {_table.TableName, new List<CommandResultInfo> {new CommandResultInfo(DbAction.ManualRenameUpdate, muid + ";" + old, "MUID", muid)}}
                };
                // Each referencing row becomes an Update entry for its field, with the current
                // name as the value, grouped under its table.
                if(_relevantTableFieldsMuids!=null && _relevantTableFieldsMuids.Count>0)
                {
                    foreach (KeyValuePair<string, IDictionary<string, List<string>>> keyValuePair in _relevantTableFieldsMuids)
                    {
                        List<CommandResultInfo> tempInfo = new List<CommandResultInfo>();
                        foreach (KeyValuePair<string, List<string>> keyValue in keyValuePair.Value)
                        {
                            foreach (string muidtemps in keyValue.Value)
                            {
                                tempInfo.Add(new CommandResultInfo(DbAction.Update, muidtemps, keyValue.Key, muid));
                            }

                        }
                        muidsDictionary.Add(keyValuePair.Key, tempInfo);
                    }
                }

                return muidsDictionary;
            }
        }
    }
}
