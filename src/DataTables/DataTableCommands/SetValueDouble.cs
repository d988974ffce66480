/*
 * Sets one nullable double cell of a row as an undoable, serializable command. It remembers the
 * previous value so UndoCore can write it back, which means Execute must run before UndoCore,
 * since that is where the old value is read.
 */
using System;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "SetValueDouble", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class SetValueDouble : BaseSetValue
    {
        /// <summary>
        /// Both values are data members, so a reloaded command can still undo or redo without
        /// reading the table again.
        /// </summary>
        [DataMember] protected readonly double? newValue;
        [DataMember] protected double? oldValue;

        public SetValueDouble(IMUTable table, string MUID, string column, double? newValue) : base(table, MUID, column)
        {
            this.newValue = newValue;
        }

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing; 
            
            // _backuped makes the read happen once. A later Execute, as in a redo, keeps the value
            // from before the first run instead of reading back the value it wrote itself.
            if (!_backuped)
            {
                oldValue = _table.GetDouble(_MUID, _column, false); // caching is not neccessary and could generate unappropiate values
                _backuped = true;

            }
            
            // This is a lifted nullable comparison: null equals null, and null differs from any
            // number. For example, old 2.5 and new 2.5 write nothing, while old null and new 0
            // writes 0. UndoCore uses the same test, so an unchanged value is never written in
            // either direction.
            if (oldValue != newValue)
            {
                _dataTables.DataSourceBase.SetValue(_table.TableName, _MUID, _column, newValue);
            }

            _status = UndoCommandStatus.Done;
        }

        public override void UndoCore()
        {
            if (oldValue != newValue)
            {
                _dataTables.DataSourceBase.SetValue(_table.TableName, _MUID, _column, oldValue);
            }
            _status = UndoCommandStatus.Redone;
        }

        /// <summary>
        /// Returns the objects that were modified. Amelia will take the objects, apply them to the MuidsDictionary and send the moduleState's.
        /// </summary>
        /// <value>a Dictionary of Muids which were modified</value>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Redone && Status != UndoCommandStatus.Done)
                    return null;

                // Prepare what should be shown in ModuleState.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>() { { _table.TableName, new List<CommandResultInfo>() { new CommandResultInfo(DbAction.MetaData, _MUID, _column, newValue) } } };

                return muidsDictionary;
            }
        }
    }
}
