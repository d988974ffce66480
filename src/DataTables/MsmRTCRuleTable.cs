/*
 * Manages a table of RTC rules, each carrying an RTCMUID and a SequenceNo plus a condition, a
 * block time, start and stop levels, PID references and weir, gate and valve settings. The
 * constructor and GetRow use the same pattern as the PID table: they register named columns, then
 * fill one reusable string buffer by index lookup. Unlike the base behaviour, deletes and inserts
 * go through SqnDelete and SqnInsert commands, which are handed the names of the RTCMUID and
 * SequenceNo columns. A new rule's values, including those two keys, start from configured
 * defaults and can then be replaced by caller-supplied fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;
using System.Data;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Services.Subscription.SubscribeTable;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// MsmRTCRuleTable
    /// </summary>
    public class MsmRTCRuleTable : BaseTable<msm_RTCRule>, IMSMSecondTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MsmRTCRuleTable()
        {
            // This name keys the default-value and current-alternative lookups in CreateRowData.
            _tableName = "msm_RTCRule";

            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // These two columns are declared without display text or a group, and they are the
            // ones the delete and insert commands key on.
            _columns.Add(new ColumnDefinition("RTCMUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("SequenceNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ControlTypeNo", Properties.Resources.Control_Type, Properties.Resources.Action, DbType.Int32, true, false, "StructureTypeNo"));
            _columns.Add(new ColumnDefinition("Condition", Properties.Resources.Condition, Properties.Resources.Condition, DbType.String, 255, false, false));
            // BlockTime is the only column with a unit item (duration), so it is the only value
            // GetRow converts to a user unit.
            _columns.Add(new ColumnDefinition("BlockTime", Properties.Resources.MsmRTCRuleTable_Block_Time, Properties.Resources.Condition, DbType.Double, eumItem.eumIDuration, false, false, false, false));
            // The level, PID and actuator columns are stored as strings with no unit item, so
            // GetRow copies them across without conversion.
            _columns.Add(new ColumnDefinition("StartLevel", Properties.Resources.Start_Level, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("StopLevel", Properties.Resources.DataTable_Surface_runoff_pollutants, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("PID", Properties.Resources.MsmRTCRuleTable_Parameters_ID, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("PIDInput", Properties.Resources.MsmRTCRuleTable_PID_Input, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("PIDSetPoint", Properties.Resources.MsmRTCRuleTable_PID_Set_Action, Properties.Resources.Location, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("WeirLevel", Properties.Resources.MsmRTCRuleTable_Weir_Level, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("GatePosition", Properties.Resources.MsmRTCRuleTable_Gate_Position, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ValveOpening", Properties.Resources.MsmRTCRuleTable_Valve_Opening, Properties.Resources.Action, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, 255, false, false));

            _columns.DefaultColumnCount = _columns.Count;
            // Sized after all columns are added, so every built-in column has a slot for GetRow.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get { return Properties.Resources.MsmRTCRuleTableDescription; }
        }

        /// <summary>
        /// The table display name
        /// </summary>
        public override string TableDisplayName
        {
            get { return Properties.Resources.RTCRuleTableDisplayName; }
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as cast selects the msm_RTCRule overload of Insert.
            msm_RTCRule xData = msmData as msm_RTCRule;
            _dataTables.DataSourceBase.Insert(xData, ref command);
        }

        /// <summary>
        /// Creates a command inserting several rows.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First throws on an empty sequence, so at least one row is required; that element
            // only chooses the typed MultiInsert overload.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_RTCRule);
        }

        /// <summary>
        /// Create a new unique muid.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            // Rule identifiers are generated by the base method from the "Rule_" prefix.
            return CreateUniqueMuid("Rule_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // An explicit MUID, including an empty one, is used as is; only null generates a new
            // one.
            var _newMuid = newMuid ?? CreateUniqueMuid();

            // RTCMUID and SequenceNo also start from configured defaults, so a rule built here
            // without further fields takes its key and position from configuration.
            var data = new msm_RTCRule
            {
                MUID = _newMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                RTCMUID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "RTCMUID"),
                SequenceNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SequenceNo"),
                ControlTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ControlTypeNo"),
                Condition = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Condition"),
                BlockTime = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "BlockTime"),
                StartLevel = AmeliaDefaultValues.GetDefaultValueString(_tableName, "StartLevel"),
                StopLevel = AmeliaDefaultValues.GetDefaultValueString(_tableName, "StopLevel"),
                PIDInput = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PIDInput"),
                PIDSetPoint = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PIDSetPoint"),
                WeirLevel = AmeliaDefaultValues.GetDefaultValueString(_tableName, "WeirLevel"),
                GatePosition = AmeliaDefaultValues.GetDefaultValueString(_tableName, "GatePosition"),
                ValveOpening = AmeliaDefaultValues.GetDefaultValueString(_tableName, "ValveOpening"),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description")
            };
            return data;
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid"></param>
        /// <returns>IRowData.</returns>
        public override IRowData GetRow(string muid)
        {
            msm_RTCRule data = (msm_RTCRule)Get(muid);
            if (data == null)
            {
                // An unknown MUID leaves the buffer holding whatever the previous lookup wrote.
                return _currentRow;
            }

            _currentRow.MUID = data.MUID;

            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;

            index = _columns.GetIndex("RTCMUID");
            _currentRow.Data[index] = data.RTCMUID;

            index = _columns.GetIndex("SequenceNo");
            // Integer columns are formatted directly, with no unit conversion.
            _currentRow.Data[index] = Convert.ToString(data.SequenceNo);

            index = _columns.GetIndex("ControlTypeNo");
            _currentRow.Data[index] = Convert.ToString(data.ControlTypeNo);

            index = _columns.GetIndex("Condition");
            _currentRow.Data[index] = data.Condition;

            index = _columns.GetIndex("BlockTime");
            // The stored duration is converted to the user's time unit before formatting.
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.BlockTime);

            index = _columns.GetIndex("StartLevel");
            // String columns are copied as stored, so a null value stays null in the row.
            _currentRow.Data[index] = data.StartLevel;

            index = _columns.GetIndex("StopLevel");
            _currentRow.Data[index] = data.StopLevel;

            index = _columns.GetIndex("PID");
            _currentRow.Data[index] = data.PID;

            index = _columns.GetIndex("PIDInput");
            _currentRow.Data[index] = data.PIDInput;

            index = _columns.GetIndex("PIDSetPoint");
            _currentRow.Data[index] = data.PIDSetPoint;

            index = _columns.GetIndex("WeirLevel");
            _currentRow.Data[index] = data.WeirLevel;

            index = _columns.GetIndex("GatePosition");
            _currentRow.Data[index] = data.GatePosition;

            index = _columns.GetIndex("ValveOpening");
            _currentRow.Data[index] = data.ValveOpening;

            index = _columns.GetIndex("Description");
            _currentRow.Data[index] = data.Description;

            // User-defined columns are filled by the base class after the built-in ones.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Retrieve a command to delete a row in the table.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>An IDeleteCommand.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID produces no command, so callers must handle a null result
            // instead of an exception.
            if (string.IsNullOrEmpty(muid)) return null;

            // The base delete is replaced by a command that is told which columns hold the rule's
            // RTCMUID and SequenceNo.
            return new DataTableCommands.SqnDelete(this, muid, "RTCMUID", "SequenceNo");
        }

        /// <summary>
        /// Retrieve a command to insert a row into by this data type.
        /// </summary>
        /// <param name="newMuid">Out new muid.</param>
        /// <param name="geometry">Gets used when _isInEditMode are true.</param>
        /// <param name="fields">Additionally parameters.</param>
        /// <returns>An IInsertCommand.</returns>
        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            // CreateRowData is called without an argument, so a fresh MUID is always generated and
            // any value passed in through newMuid is ignored.
            var data = CreateRowData() as msm_RTCRule;
            // Guards against CreateRowData returning something other than a rule record.
            if (data == null) return null;

            // The generated identifier is handed back to the caller through the ref parameter.
            newMuid = data.MUID;
            // Caller fields are applied after the defaults are set, so values such as RTCMUID or
            // SequenceNo supplied here can take their place.
            SetFieldsData(data, fields);

            // As with deletion, the insert command is given the RTCMUID and SequenceNo column
            // names together with the prepared record.
            return new DataTableCommands.SqnInsert(this, data, "RTCMUID", "SequenceNo");
        }
    }
}
