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
    /// Inserts a child record at its sequence number under a master, moving later siblings up by
    /// one.
    /// </summary>
    [DataContract(Name = "SqnInsert", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class SqnInsert : BaseDBCommand
    {
        [DataMember]
        private readonly string _masterIdField;
        [DataMember]
        private readonly string _sqnField;

        [DataMember]
        private readonly string _masterId;
        [DataMember]
        private readonly int _sqn;

        private IMUData _msmData;
        [DataMember]
        private mu_Base msm_Data { get { return _msmData as mu_Base; } set { _msmData = value; } }
        [DataMember]
        private Dictionary<string, int?> _muidSqns;

        /// <summary>
        /// Creates a new instance of the <see cref="SqnInsert"/> class.
        /// </summary>
        /// <param name="table">The mu table to insert the slave record into.</param>
        /// <param name="msmData">The slave mu data instance.</param>
        /// <param name="masterIdField">The field name for the master's primary key referred from slave.</param>
        /// <param name="sqnField">The field name for the slave's sequence number.</param>
        public SqnInsert(IMUTable table, IMUData msmData, string masterIdField, string sqnField) : base(table.DataTables)
        {
            _table = table;
            _msmData = msmData;
            _masterIdField = masterIdField;
            _sqnField = sqnField;
            // Master id and sequence number are read once here from the record; they are data
            // members.
            if (_msmData != null)
            {
                var msmDataProp = msmData.GetType().GetProperty(masterIdField);
                var sqnDataProp = msmData.GetType().GetProperty(sqnField);
                _masterId = msmDataProp.GetValue(msm_Data, null) as string;
                _sqn = (Int32)sqnDataProp.GetValue(msm_Data, null);
            }
        }

        /// <summary>
        /// Executes a database command to add a slave mu record, which itself has a sequence number but has given master.
        /// </summary>
        /// <remarks>This command ensure the correct sequence number and also changes and saves the related sequence number on the master data.</remarks>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.EXECUTING;

            if (_msmData != null)
            {
                // Siblings are shifted up before the insert so the new record's number is free.
                _muidSqns = _dataTables.DataSourceBase.UpdateSqnField(_table.TableName, _masterIdField, _sqnField, _masterId, _sqn, 1);
                _table.Insert(_msmData);
            }

            _status = UndoCommandStatus.DONE;
        }

        public override void UndoCore()
        {
            // Siblings are only shifted back, and the command only marked undone, when the delete
            // succeeds.
            if (_msmData != null && _dataTables.DataSource.Delete(_table.TableName, _msmData))
            {
                _dataTables.DataSourceBase.UpdateSqnField(_table.TableName, _masterIdField, _sqnField, _masterId, _sqn, -1);
                _status = UndoCommandStatus.UNDONE;
            }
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

                if (_msmData != null)
                {
                    muidsDictionary = new Dictionary<string, List<CommandResultInfo>>{
                        {_table.TableName, new List<CommandResultInfo>{
                            new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.Insert, _msmData.MUID)}
                        }
                    };

                    foreach (var muidSqnPair in _muidSqns)
                        muidsDictionary[_table.TableName].Add(new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.SetSqn, muidSqnPair.Key, _sqnField, ! muidSqnPair.Value.HasValue ? null as int? : muidSqnPair.Value + 1 ));
                }

                return muidsDictionary;
            }
        }
    }
}
