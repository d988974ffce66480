/*
 * Deletes one catchment row together with the msm_CatchCon rows linked to it, and reinserts them
 * on undo. The first Execute captures the row and its linked connection rows into fields that are
 * also serialized. A redo or a deserialized command therefore deletes the same captured objects
 * without looking them up again. UndoCore inserts what was captured, and TableActionMuids reports
 * each deletion by table once the command has executed or been undone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "DeleteCatchment")]
    public class DeleteCatchment : BaseDBCommand
    {
        #region Data Members

        private IMUData _msm_data;
        [DataMember]
        private string _MUID;
        [DataMember]
        private List<IMUData> _catchmentConnectionData;

        [DataMember]
        private mu_Base msm_Data
        {
            get
            {
                return (mu_Base)_msm_data;
            }
            set
            {
                _msm_data = value;
            }
        }
        #endregion

        #region Constructors

        public DeleteCatchment(IMUTable table, string MUID)
            : base(table.DataTables)
        {
            _table = table;
            _MUID = MUID;
        }

        #endregion

        #region Overrides

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;

            if (_msm_data == null)
            {
                _msm_data = _table.Get(_MUID);
            }
            if (_catchmentConnectionData == null)
            {
                _catchmentConnectionData = new List<IMUData>();
                // The cast throws InvalidCastException when the table is not an
                // IMSMCatchmentTable; each ID it returns is then fetched from msm_CatchCon.
                List<string> connectionMUIDs = ((IMSMCatchmentTable)_table).GetConnectionIDsFromPolygonBasedID(_MUID);
                foreach (var connectionMUID in connectionMUIDs)
                {
                    IMUData dataConnection = _dataTables["msm_CatchCon"].Get(connectionMUID);
                    _catchmentConnectionData.Add(dataConnection);
                }
            }

            if (_msm_data != null)
            {
                _dataTables.DataSource.Delete(_table.TableName, _msm_data);
            }
            // Connections are deleted even when the catchment row itself was not found.
            foreach (var catchmentConnectionData in _catchmentConnectionData)
            {
                _dataTables["msm_CatchCon"].Delete(catchmentConnectionData);
            }

            _status = UndoCommandStatus.ExecuteSuccessful;
        }

        public override void UndoCore()
        {
            if (_msm_data != null)
            {
                _table.Insert(_msm_data);
            }
            // UndoCore must follow Execute, which fills this list.
            foreach (var catchmentConnectionData in _catchmentConnectionData)
            {
                _dataTables["msm_CatchCon"].Insert(catchmentConnectionData);
            }
            _status = UndoCommandStatus.UndoSuccessful;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Null until an execute or undo has succeeded.
                if (Status != UndoCommandStatus.UndoSuccessful && Status != UndoCommandStatus.ExecuteSuccessful)
                {
                    return null;
                }

                // Entries are Delete actions both after execute and after undo, and a table gets a
                // key only if rows were captured; e.g. a catchment with two connections gives one
                // entry under its table and two under msm_CatchCon.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>();
                if (_msm_data != null)
                {
                    muidsDictionary.Add(_table.TableName,
                          new List<CommandResultInfo>() { new CommandResultInfo(DbAction.Delete, _MUID) });
                }
                if (_catchmentConnectionData != null && _catchmentConnectionData.Count > 0)
                {
                    List<CommandResultInfo> connectionCollection = new List<CommandResultInfo>();
                    foreach (var item in _catchmentConnectionData)
                    {
                        connectionCollection.Add(new CommandResultInfo(DbAction.Delete, item.MUID));
                    }

                    muidsDictionary.Add("msm_CatchCon", connectionCollection);
                }
                return muidsDictionary;
            }
        }
  
        #endregion
    }
}
