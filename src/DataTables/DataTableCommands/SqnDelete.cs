using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Deletes a child record identified by a master id and a sequence number, and moves its later
    /// siblings down by one.
    /// </summary>
    [DataContract(Name = "SqnDelete", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class SqnDelete : BaseDBCommand
    {
        [DataMember]
        private readonly string _masterIdField;
        [DataMember]
        private readonly string _sqnField;

        private IMUData _msmData;
        [DataMember]
        private mu_Base MsmData { get { return _msmData as mu_Base; } set { _msmData = value; } }
        /// <summary>
        /// Master id and sequence number are data members, so they are kept after
        /// deserialization.
        /// </summary>
        [DataMember]
        private string _masterId;
        [DataMember]
        private int _sqn;
        [DataMember]
        private string _muid;
        [DataMember]
        private Dictionary<string, int?> _muidSqns;

        /// <summary>
        /// Creates a new instance of the <see cref="SqnDelete"/> class.
        /// </summary>
        /// <param name="table">The mu table holding the slave record.</param>
        /// <param name="muid">The muid of the slave record to delete.</param>
        /// <param name="masterIdField">The field name for the master's primary key referred from slave.</param>
        /// <param name="sqnField">The field name for the slave's sequence number.</param>
        public SqnDelete(IMUTable table, string muid, string masterIdField, string sqnField) : base(table.DataTables)
        {
            _table = table;
            _muid = muid;
            _masterIdField = masterIdField;
            _sqnField = sqnField;
        }

        /// <summary>
        /// Executes a database command to delete a slave mu record, which itself has a sequence number but has a master.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.EXECUTING;

            // The record is read only on the first Execute; a redo reuses the stored record and
            // numbers.
            if(_msmData == null)
            {
                _msmData = _table.Get(_muid, false);
                if(_msmData != null)
                {
                    var msmDataProp = _msmData.GetType().GetProperty(_masterIdField);
                    var sqnDataProp = _msmData.GetType().GetProperty(_sqnField);
                    _masterId = msmDataProp.GetValue(MsmData, null) as string;
                    // The cast throws if the sequence field is null or not an int.
                    _sqn = (Int32) sqnDataProp.GetValue(MsmData, null);
                }
            }

            if (_msmData != null)
            {
                _dataTables.DataSource.Delete(_table.TableName, _msmData);
                // Siblings are renumbered after the delete so the freed number is closed up.
                _muidSqns = _dataTables.DataSourceBase.UpdateSqnField(_table.TableName, _masterIdField, _sqnField, _masterId, _sqn, -1);
            }

            _status = UndoCommandStatus.DONE;
        }

        /// <summary>
        /// Undoes this command by inserting the deleted value, and updates the slave sequantial numbers.
        /// </summary>
        public override void UndoCore()
        {
            if (_msmData != null)
            {
                // Siblings are shifted up first to free the number before the record is inserted
                // back.
                _dataTables.DataSourceBase.UpdateSqnField(_table.TableName, _masterIdField, _sqnField, _masterId, _sqn, 1);
                _table.Insert(_msmData);
            }

            _status = UndoCommandStatus.UNDONE;
        }

        /// <summary>
        /// <see cref="BaseDBCommand.TableActionMuids"/>
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.UNDONE && Status != UndoCommandStatus.DONE)
                    return null;

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>();

                if (_msmData != null)
                {
                    muidsDictionary.Add(_table.TableName, new List<CommandResultInfo>{
                                new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.Delete, _muid)
                    });

                    // The stored values are from before the shift, so one is subtracted to report
                    // the new numbers; null stays null.
                    foreach (var muidSqnPair in _muidSqns)
                        muidsDictionary[_table.TableName].Add(new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.SetSqn, muidSqnPair.Key, _sqnField, ! muidSqnPair.Value.HasValue ? null as int? : muidSqnPair.Value - 1));
                }

                return muidsDictionary;
            }
        }
    }

}
