/*
 * Deletes a set of rows by MUID in one call and keeps the deleted records to restore them on undo.
 * The constructor turns the MUID list into an IN filter. Execute reads the matching records once
 * without unit conversion, can collect rows in other tables that refer to any of the MUIDs, and
 * passes the records to the data source's MultiDelete. UndoCore reinserts them in one call, and
 * once the command has finished, the report properties list the deleted MUIDs and the rows to
 * re-validate.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "MultiDelete", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class MultiDelete : BaseDBCommand
    {
        /// <summary>
        /// Built once from the MUIDs in the constructor and used only on the first Execute.
        /// </summary>
        private readonly string _whereContent;
        /// <summary>
        /// The _msm_data
        /// </summary>
        protected List<IMUData> _msm_data;
        /// <summary>
        /// The muids
        /// </summary>
        [DataMember]
        protected List<string> _muids;
        [DataMember]
        private IDictionary<string, IEnumerable<string>> _relevantTableFieldsToValidate;
        [DataMember]
        private Dictionary<string, List<string>> _relevantTableMuidsToValidate;

        /// <summary>
        /// Gets the muid count. The muidCount is used to check if delete all is executed.
        /// </summary>
        /// <value>
        /// The muid count.
        /// </value>
        public long MuidCount
        {
            // Counts the requested MUIDs, not the rows found.
            get { return _muids.Count; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiDelete" /> class.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="muids">The muids.</param>
        public MultiDelete(IMUTable table, List<string> muids, Dictionary<string, IEnumerable<string>> relevantTableFieldsToValidate = null)
            : base(table.DataTables)
        {
            _table = table;
            _muids = muids;
            _relevantTableFieldsToValidate = relevantTableFieldsToValidate;
            _whereContent = table.BuildWhereInContent("MUID", muids);
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        [DataMember]
        private IList<IMUData> MsmData { get { return _msm_data; } }
        
        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = System.DateTime.Now;
            _status = UndoCommandStatus.Executing;

            // Get All Records
            if (_msm_data == null)
            {
                // Read without unit conversion, matching the MultiInsertWithoutUnitConversion call
                // used in UndoCore.
                _msm_data = new List<IMUData>(_table.GetWhereWithoutUnitConversion(_whereContent));
            }

            // Unlike Delete, this lookup runs even when no records were found.
            if (_relevantTableFieldsToValidate != null && _relevantTableMuidsToValidate == null)
            {
                _AllMuidsNeedToValidate();
            }

            if (_msm_data != null)
            {
                _dataTables.DataSourceBase.MultiDelete(_table.TableName, _msm_data);
            }

            _status = UndoCommandStatus.Success;
        }

        private void _AllMuidsNeedToValidate()
        {
            _relevantTableMuidsToValidate = new Dictionary<string, List<string>>();

            foreach (var keyValuePair in _relevantTableFieldsToValidate)
            {
                var tableName = keyValuePair.Key;
                var fieldsCollection = keyValuePair.Value;
                var sb = new StringBuilder();
                // The IN content is built without a field name so it can follow each field in
                // turn, giving ("fromnode" <content>) OR ("tonode" <content>).
                string muidsContent = _table.BuildWhereInContent(null, _muids);
                foreach (var field in fieldsCollection)
                {
                    string str = string.Format("(\"{0}\" {1})", field.ToLower(), muidsContent);
                    if (!string.IsNullOrEmpty(str))
                    {
                        sb.Append(str);
                        sb.Append(" OR ");
                    }
                }
                if (sb.Length > 0)
                {
                    // Removes the trailing " OR " after the last condition.
                    sb = sb.Remove(sb.Length - 4, 4);
                    var results = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(tableName, "MUID", sb.ToString());
                    if (results.Count > 0)
                    {
                        _relevantTableMuidsToValidate[tableName] = results;
                    }
                }
            }
        }
        
        public override void UndoCore()
        {
            // An empty result skips the insert but still marks the command Undone.
            if (_msm_data != null && _msm_data.Any())
            {
                _table.MultiInsertWithoutUnitConversion(_msm_data);
            }
            _status = UndoCommandStatus.Undone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Success && Status != UndoCommandStatus.Undone) return null;
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>();
                if (_msm_data != null)
                {
                    var list = new List<CommandResultInfo>();
                    // MUIDs come from the records found, so requested MUIDs without a row are not
                    // reported.
                    foreach (var item in _msm_data)
                    {
                        list.Add(new CommandResultInfo(DbAction.Delete, item.MUID));
                    }
                    muidsDictionary.Add(_table.TableName, list);
                }
                return muidsDictionary;
            }
        }
        public override Dictionary<string, List<string>> ValidationTableMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Success && Status != UndoCommandStatus.Undone) return null;
                // Null before the command finishes or when no validation fields were given.
                return _relevantTableMuidsToValidate ?? base.ValidationTableMuids;
            }
        }
    }
}
