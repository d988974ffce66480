/*
 * Wraps the insertion of one data object into a table as an undoable, serializable command.
 * Execute inserts the object through the table, and UndoCore deletes it again through the data
 * source. TableActionMuids reports the inserted id only after one of those has run, so callers
 * should read it only after Execute or UndoCore.
 */
using System;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using System.Collections.Generic;
using mu_Base = LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.mu_Base;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "Insert", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class Insert : BaseDBCommand
    {
        /// <summary>
        /// Serialized form of _msmData. The getter casts to mu_Base, so the stored object must be a
        /// mu_Base for serialization, or the cast throws.
        /// </summary>
        [DataMember]
        private mu_Base MsmData
        {
            get { return (mu_Base)_msmData; }
            set { _msmData = value; }
        }

        private IMUData _msmData;
        public Insert(IMUTable table, IMUData msmData) :
            base(table.DataTables)
        {
            _table = table;
            _msmData = msmData;
        }

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            if (_msmData != null)
            {
                _table.Insert(_msmData, null, false);
            }
            _status = UndoCommandStatus.Done;
        }

        public override void UndoCore()
        {
            // The status changes to Redone only when the delete reports success. A failed delete
            // leaves the status as Execute set it.
            if (_msmData != null)
                if (_dataTables.DataSource.Delete(_table.TableName, _msmData))
                    _status = UndoCommandStatus.Redone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Redone && Status != UndoCommandStatus.Done)
                    return null;

                string tableName = null;
                string muid = _msmData.MUID;
                // For the m_Media table, the reported entry carries the table name and id of the
                // item the media row belongs to, not the media row's own id.
                if (_table.TableName == "m_Media")
                {
                    tableName = ((DataSource.DataTypes.m_Media)_msmData).TableName; // an item in the media table
                    muid = ((DataSource.DataTypes.m_Media)_msmData).ItemMUID;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>() { { _table.TableName, new List<CommandResultInfo>() { new CommandResultInfo(DbAction.Insert, muid, null, tableName ) } } };
                return muidsDictionary;
            }
        }

    }
}
