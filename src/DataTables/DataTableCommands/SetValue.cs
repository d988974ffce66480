using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Implements a command for writing a specific value for a record in a mu table.
    /// </summary>
    [DataContract(Name = "BaseSetValue", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public abstract class BaseSetValue : BaseDBCommand
    {
        [DataMember]
        protected readonly string _MUID;
        [DataMember]
        protected readonly string _column;

        /// <summary>
        /// Creates a new instance of the <see cref="BaseSetValue"/> class.
        /// </summary>
        /// <param name="table">The mu table holding the record.</param>
        /// <param name="MUID">The MUID for the record to be written to.</param>
        /// <param name="column">The name of column to be written to.</param>
        protected BaseSetValue(IMUTable table, string MUID, string column) : base(table.DataTables)
        {
            _table = table;
            _MUID = MUID;
            _column = column;
        }      
    }

    /// <summary>
    /// Writes one nullable integer field and restores the previous value on undo.
    /// </summary>
    [DataContract(Name = "SetValueInt", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class SetValueInt : BaseSetValue
    {
        [DataMember]
        protected readonly int? newValue;
        [DataMember]
        protected int? oldValue;

        /// <summary>
        /// Creates a new instance of the <see cref="SetValueInt"/> class.
        /// </summary>
        /// <param name="table">The mu table holding the record.</param>
        /// <param name="MUID">The MUID for the record to be written to.</param>
        /// <param name="column">The name of column to be written to.</param>
        /// <param name="newValue">The new value to be written to the gived field.</param>
        public SetValueInt(IMUTable table, string MUID, string column, int? newValue) : base(table, MUID, column)
        {
            this.newValue = newValue;
        }

        /// <summary>
        /// Executes a database command for writing a specific value for a record in a mu table.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.EXECUTING;

            // The old value is read only once so that a redo does not record the already-written
            // value as old.
            if (!_backuped)
            {
                oldValue = _table.GetInt(_MUID, _column);
                _backuped = true;
            }

            // When the value does not change the write is skipped and the command still counts as
            // done.
            if (oldValue == newValue)
            {
                _status = UndoCommandStatus.DONE;
                return;
            }

            // A failed write leaves the status at EXECUTING, so TableActionMuids reports nothing.
            _status = _table.SetValue(_MUID, _column, newValue) ? UndoCommandStatus.DONE : UndoCommandStatus.EXECUTING;
        }

        /// <summary>
        /// Undoes this command by writing the stored old value to the respective column.
        /// </summary>
        public override void UndoCore()
        {
            // Nothing was written on Execute in this case, so nothing is restored.
            if (oldValue == newValue)
            {
                _status = UndoCommandStatus.UNDONE;
                return;
            }

            // If restoring fails the status is left unchanged.
            if(_table.SetValue(_MUID, _column, oldValue))
                _status = UndoCommandStatus.UNDONE;
        }

        /// <summary>
        /// See <see cref="BaseDBCommand.TableActionMuids"/>
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.UNDONE && Status != UndoCommandStatus.DONE)
                    return null;

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>{
                    {_table.TableName, new List<CommandResultInfo>{
                        new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.SetField, _MUID, _column, newValue)}
                    }
                };

                return muidsDictionary;
            }
        }
    }

    /// <summary>
    /// Implements a command for writing a specific value for a record in a mu table.
    /// </summary>
    [DataContract(Name = "SetValueSqn", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class SetValueSqn : SetValueInt
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SetValueSqn"/> class.
        /// </summary>
        /// <param name="table">The mu table holding the record.</param>
        /// <param name="MUID">The MUID for the record to be written to.</param>
        /// <param name="column">The name of column to be written to.</param>
        /// <param name="newValue">The new value to be written to the gived field.</param>
        public SetValueSqn(IMUTable table, string MUID, string column, int? newValue)
            : base(table, MUID, column, newValue)
        {}

        /// <summary>
        /// See <see cref="BaseDBCommand.TableActionMuids"/>
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.UNDONE && Status != UndoCommandStatus.DONE)
                    return null;

                // Same as the base, but reported as a sequence-number change instead of a field
                // change.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>{
                    {_table.TableName, new List<CommandResultInfo>{new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.SetSqn, _MUID, _column, newValue)}}
                };

                return muidsDictionary;
            }            
        }
    }
}
