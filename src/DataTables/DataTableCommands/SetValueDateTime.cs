/*
 * Sets one nullable DateTime cell, addressed by row MUID and column, and writes the earlier value
 * back on undo. The old value is read only on the first Execute, so later redos reuse it; when old
 * and new match, Execute and UndoCore report success without writing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "SetValueDateTime")]
    public class SetValueDateTime : BaseSetValue
    {
        #region Fields

        [DataMember]
        protected readonly DateTime? newValue;
        [DataMember]
        protected DateTime? oldValue;

        #endregion
        #region Constructors

        public SetValueDateTime(IMUTable table, string MUID, string column, DateTime? newValue)
            : base(table, MUID, column)
        {
            this.newValue = newValue;
        }

        #endregion

        #region Overrides

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;

            if (!_backuped)
            {
                oldValue = _table.GetDateTime(_MUID, _column);
                _backuped = true;
            }

            // Lifted equality on DateTime? is true when both are null or both hold the same value;
            // e.g. null against a date is false and leads to a write.
            if (oldValue == newValue)
            {
                _status = UndoCommandStatus.ExecuteSuccessful;
                return;
            }

            // A false return from SetValue sets the status to Executing, so TableActionMuids then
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

            _table.SetValue(_MUID, _column, oldValue); // execute command
            _status = UndoCommandStatus.UndoSuccessful;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.UndoSuccessful && Status != UndoCommandStatus.ExecuteSuccessful)
                {
                    return null;
                }
                // Reports newValue under the row's MUID whether the last step was an execute or an
                // undo.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                                      {
                                          { _table.TableName, new List<CommandResultInfo>() { new CommandResultInfo(DbAction.Update, _MUID, _column, newValue) } }
                                      };
                return muidsDictionary;
            }
        }
        #endregion
    }
}
