/*
 * Sets one string cell, addressed by row MUID and column, and writes the earlier value back on
 * undo; SetValueForeignKey reuses this logic. The old value is read only on the first Execute, so
 * every redo swaps the same pair of values. When old and new strings have equal content, both
 * directions report success without writing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "SetValueString")]
    public class SetValueString : BaseSetValue
    {
        #region Fields

        [DataMember]
        protected readonly string newValue;
        [DataMember]
        protected string oldValue;

        #endregion
        #region Constructors

        public SetValueString(IMUTable table, string MUID, string column, string newValue)
            : base(table, MUID, column)
        {
            this.newValue = newValue;
        }

        #endregion

        #region Overrides

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;

            if (!_backuped)
            {
                oldValue = _table.GetString(_MUID, _column);
                _backuped = true;
            }

            if (oldValue == newValue)
            {
                _status = UndoCommandStatus.ExecuteSuccessful;
                return;
            }

            // A false return from SetValue leaves the status at Executing, so TableActionMuids
            // returns null.
            _status = _table.SetValue(_MUID, _column, newValue) ? UndoCommandStatus.ExecuteSuccessful : UndoCommandStatus.Executing; // execute command
        }

        public override void UndoCore()
        {
            if (oldValue == newValue)
            {
                _status = UndoCommandStatus.UndoSuccessful;
                return;
            }

            // When the key column itself was changed, the row is now found by its new value
            string keyToUse = (_column == "MUID") ? newValue : _MUID;
            // Example: renaming MUID 'A' to 'B' leaves the row keyed 'B', so undo writes 'A' into
            // row 'B'. If SetValue returns false, the status keeps its previous value.
            if (_table.SetValue(keyToUse, _column, oldValue)) // execute command
            {
                _status = UndoCommandStatus.UndoSuccessful;
            }
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.UndoSuccessful && Status != UndoCommandStatus.ExecuteSuccessful)
                {
                    return null;
                }
                // Keyed by the original _MUID and carrying newValue even after an undo, including
                // when the MUID column itself was changed.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                                      {
                                          { _table.TableName, new List<CommandResultInfo>() {new CommandResultInfo(DbAction.Update, _MUID, _column, newValue)} }
                                      };
                return muidsDictionary;
            }
        }
        #endregion
    }
}
