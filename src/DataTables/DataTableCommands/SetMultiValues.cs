using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.MultiValues;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Implements a database command that writes multiple field values for a record in a mu table.
    /// </summary>
    [DataContract(Name = "SetMultiValues", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class SetMultiValues : BaseDBCommand
    {
        /// <summary>
        /// The MUID of the single record whose fields are written.
        /// </summary>
        [DataMember]
        protected readonly string _MUID;
        [DataMember]
        protected readonly Dictionary<string, object> _valuePairs;
        /// <summary>
        /// Filled on the first Execute and kept, so a redo keeps the values seen before the first
        /// write.
        /// </summary>
        [DataMember]
        protected Dictionary<string, object> _oldValues;

        /// <summary>
        /// Creates a new instance of the <see cref="SetMultiValues"/> class.
        /// </summary>
        /// <param name="table">The mu table holding the record.</param>
        /// <param name="muid">The MUID for the record to be written to.</param>
        /// <param name="valuePairs">The column names and the new values to be written to them.</param>
        public SetMultiValues(IMUTable table, string muid, Dictionary<string, object> valuePairs) : base(table.DataTables)
        {
            _table = table;
            _MUID = muid;
            _valuePairs = valuePairs;
        }

        /// <summary>
        /// Executes a database command that writes multiple field values for a record in a mu table.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;

            if (_oldValues == null)
            {
                var index = 0;
                // Single quotes in the MUID are doubled so the value stays inside the SQL literal;
                // a null MUID becomes an empty string.
                var whereClause = string.Format("MUID = '{0}'", (_MUID ?? string.Empty).Replace("'", "''"));
                var tempDictionary = _dataTables.DataSourceBase.GetMuidAndFieldsWhereOrder(_table, _valuePairs.Keys.ToList(), whereClause);
                // Takes the first returned record; the query throws if no record has this MUID.
                var tempValues= tempDictionary.Values.First();
                _oldValues = new Dictionary<string, object>();
                // Old values are paired with keys by position, so this relies on the returned
                // fields following the order of _valuePairs.Keys.
                foreach (var pair in _valuePairs)
                    _oldValues.Add(pair.Key, tempValues[index++]);
            }

            _dataTables.DataSourceBase.SetValues(_table.TableName, _MUID, _valuePairs);
            _status = UndoCommandStatus.DONE;
        }

        /// <summary>
        /// Undoes this command by writing the stored old values to the respective columns.
        /// </summary>
        public override void UndoCore()
        {
            _dataTables.DataSourceBase.SetValues(_table.TableName, _MUID, _oldValues);
            _status = UndoCommandStatus.UNDONE;
        }

        /// <summary>
        /// <see cref="BaseDBCommand.TableActionMuids"/>
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Nothing is reported while not done or undone, or when no fields were given.
                if ((Status != UndoCommandStatus.UNDONE && Status != UndoCommandStatus.DONE) || _valuePairs.Count == 0)
                    return null;

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>{
                    {_table.TableName, new List<CommandResultInfo>()}
                };

                // The new values are reported even after undo, so listeners should reread the
                // record.
                foreach (var pair in _valuePairs)
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.SetField, _MUID, pair.Key, pair.Value));

                return muidsDictionary;
            }
        }
    }
}
