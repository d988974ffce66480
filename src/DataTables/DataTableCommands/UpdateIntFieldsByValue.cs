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
    /// The contract name differs from the class name, so serialized commands are matched by
    /// "UpdateValueInts"; renaming it breaks reading stored undo history.
    /// </summary>
    [DataContract(Name = "UpdateValueInts", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateIntFieldsByValue : BaseDBCommand
    {
        #region fields

        /// <summary>
        /// This value will be checked and if found in the table specified it will be replaced by the value specified 
        /// </summary>
        [DataMember]
        private readonly int? _valueToCheck;

        /// <summary>
        /// This value will be set instead <see cref="_valueToCheck"/> if that is present as value in the table
        /// </summary>
        [DataMember]
        private readonly int? _valueToSet;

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

        public UpdateIntFieldsByValue(IMUTable table, int? valueToCheck, int? valueToSet, IDictionary<string, IEnumerable<string>> relevantTableFieldsToUpdate = null)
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
            // With no tables or fields given, nothing is recorded and both execute and undo leave
            // the data untouched.
            if (_relevantTableFieldsToUpdate == null || _relevantTableFieldsToUpdate.Count == 0)
                return;

            // Recreated on each recording, so tables or fields with no matches never appear and
            // later loops see only real changes.
            _relevantTableFieldMuids = new Dictionary<string, List<KeyValuePair<string, List<string>>>>();

            foreach (KeyValuePair<string, IEnumerable<string>> pair in _relevantTableFieldsToUpdate)
            {
                string tableName = pair.Key;
                IEnumerable<string> fieldNames = pair.Value;
                var fieldMuids = new List<KeyValuePair<string, List<string>>>();
                
                foreach (string fieldName in fieldNames)
                {
                    // The int is formatted with invariant culture into a quoted literal; a null
                    // value formats as empty, giving "Field = ''", which matches only fields equal
                    // to the empty text.
                    string whereQuery = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", fieldName, _valueToCheck);
                    var muidsAffected = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(tableName, "MUID",
                                                                                             whereQuery);
                    if (muidsAffected.Count > 0)
                        fieldMuids.Add(new KeyValuePair<string, List<string>>(fieldName, muidsAffected));
                }

                // A table with no matching rows is left out, keeping TableActionMuids free of
                // empty entries.
                if (fieldMuids.Count > 0)
                    _relevantTableFieldMuids.Add(tableName, fieldMuids);
            }
        }

        /// <summary>
        /// This methods sets the data as given in the command
        /// </summary>
        private void _UpdateRelevantTableFieldsValue(int? valueToSet)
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

            // Matches are searched only on the first run, so a redo after undo touches exactly the
            // rows changed the first time, not rows that took the value since.
            if(_relevantTableFieldMuids == null)
                _RecordAllMuidsAffected();

            _UpdateRelevantTableFieldsValue(_valueToSet);

            _status = UndoCommandStatus.Executed;
        }

        /// <summary>
        /// Restores the checked value in the affected rows
        /// </summary>
        public override void UndoCore()
        {
            // Undo writes the checked value back to every recorded row, which restores the prior
            // state because each recorded row held exactly that value.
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
                // Row changes are reported only once the command has settled as executed or
                // undone; while executing the result is null.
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
