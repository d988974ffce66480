namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.Serialization;
    using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
    #endregion

    /// <summary>
    /// The contract name "UpdateValueStrings" identifies serialized instances; changing it makes
    /// saved undo history unreadable.
    /// </summary>
    [DataContract(Name = "UpdateValueStrings", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateStringFieldsByValue : BaseDBCommand
    {
        #region fields

        /// <summary>
        /// This value will be checked and if found in the table specified it will be replaced by the value specified 
        /// </summary>
        [DataMember]
        private readonly string _valueToCheck;

        /// <summary>
        /// This value will be set instead <see cref="_valueToCheck"/> if that is present as value in the table
        /// </summary>
        [DataMember]
        private readonly string _valueToSet;

        /// <summary>
        /// Used to save muids of any rows that ... has been effected by changes in any relevant (specified by user) tables
        /// Key is table name
        ///     Value is a collection of 
        ///         Key: table field name and
        ///         Value: list of muids that has been effected
        /// </summary>
        [DataMember]
        private IDictionary<string, List<KeyValuePair<string, List<string>>>> _relevantTableFieldMuids;

        /// <summary>
        /// Collection of fields to update
        ///         Key: table name (relevant table - might contain relation issues)
        ///         Value: an enumerable of field names that should be searched AND updated!
        /// </summary>
        [DataMember]
        private IDictionary<string, IEnumerable<string>> _relevantTableFieldsToUpdate;

        #endregion

        #region constructors and destructors

        public UpdateStringFieldsByValue(IMUTable table, string valueToCheck, string valueToSet, IDictionary<string, IEnumerable<string>> relevantTableFieldsToUpdate = null)
            : base(table.DataTables)
        {
            _table = table;
            _valueToCheck = valueToCheck;
            _valueToSet = valueToSet;
            _relevantTableFieldsToUpdate = relevantTableFieldsToUpdate;
        }

        #endregion

        #region methods

        /// <summary>
        /// Records the muids of all rows affected, per table and field
        /// </summary>
        private void _RecordAllMuidsAffected()
        {
            if (_relevantTableFieldsToUpdate == null || _relevantTableFieldsToUpdate.Count == 0)
                return;

            _relevantTableFieldMuids = new Dictionary<string, List<KeyValuePair<string, List<string>>>>();

            // Single quotes are doubled so a value such as O'Neil stays inside the quoted SQL
            // literal; null stays null and then formats as empty, matching only empty text.
            string escapedValueToCheck = _valueToCheck == null ? null : _valueToCheck.Replace("'", "''");

            foreach (KeyValuePair<string, IEnumerable<string>> pair in _relevantTableFieldsToUpdate)
            {
                string tableName = pair.Key;
                IEnumerable<string> fieldNames = pair.Value;
                var fieldMuids = new List<KeyValuePair<string, List<string>>>();
                
                foreach (string fieldName in fieldNames)
                {
                    // Field names go into the query unquoted and unescaped, so they must be plain
                    // column names.
                    string whereQuery = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", fieldName, escapedValueToCheck);
                    var muidsAffected = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(tableName, "MUID",
                                                                                             whereQuery);
                    if (muidsAffected.Count > 0)
                        fieldMuids.Add(new KeyValuePair<string, List<string>>(fieldName, muidsAffected));
                }

                // Tables without any match are omitted so that refresh reporting lists only
                // changed tables.
                if (fieldMuids.Count > 0)
                    _relevantTableFieldMuids.Add(tableName, fieldMuids);
            }
        }

        /// <summary>
        /// This methods sets the data as given in the command
        /// </summary>
        private void _UpdateRelevantTableFieldsValue(string valueToSet)
        {
            if (_relevantTableFieldMuids == null || _relevantTableFieldMuids.Count == 0)
                return;

            foreach (KeyValuePair<string, List<KeyValuePair<string, List<string>>>> pair in _relevantTableFieldMuids)
            {
                string tableName = pair.Key;
                List<KeyValuePair<string, List<string>>> value = pair.Value;

                foreach (KeyValuePair<string, List<string>> tableFieldAndMuids in value)
                {
                    foreach (string muid in tableFieldAndMuids.Value)
                        _dataTables.DataSourceBase.SetValue(tableName, muid, tableFieldAndMuids.Key, valueToSet);
                }
            }
        }

        #endregion

        #region BaseDBCommand Members

        /// <summary>
        /// This method sets the value found in this table to the value given as property
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;

            // Rows are found only on the first execution; redo reuses the recorded muids so undo
            // and redo act on the same set.
            if (_relevantTableFieldMuids == null)
                _RecordAllMuidsAffected();

            _UpdateRelevantTableFieldsValue(_valueToSet);

            _status = UndoCommandStatus.Executed;
        }

        /// <summary>
        /// Restores the checked value in the affected rows
        /// </summary>
        public override void UndoCore()
        {
            // Rows are put back to the checked value; this is exact because every recorded row
            // matched that value when recorded.
            _UpdateRelevantTableFieldsValue(_valueToCheck);

            _status = UndoCommandStatus.UnExecuted;
        }

        /// <summary>
        /// This command only affects rows in existing tables (specified by developer) and therefore
        /// all data are represented as table/muid value changed
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Null is returned until execution finishes, so callers must not refresh on a
                // running command.
                if (Status != UndoCommandStatus.UnExecuted && Status != UndoCommandStatus.Executed)  
                    return null;

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>();

                if (_relevantTableFieldMuids != null && _relevantTableFieldMuids.Count > 0)
                {
                    foreach (KeyValuePair<string, List<KeyValuePair<string, List<string>>>> pair in _relevantTableFieldMuids)
                    {
                        var fieldMuids = new List<CommandResultInfo>();

                        foreach (KeyValuePair<string, List<string>> tableFieldAndMuids in pair.Value)
                        {
                            foreach (string muid in tableFieldAndMuids.Value)
                                fieldMuids.Add(new CommandResultInfo(DbAction.RowValueChanged, muid, tableFieldAndMuids.Key, _valueToSet));
                        }

                        muidsDictionary.Add(pair.Key, fieldMuids);
                    }
                }

                return muidsDictionary;
            }
        }

        #endregion
    }
}
