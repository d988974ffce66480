using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Runoff parameter sets for catchments: reduction factor, initial loss, concentration time and
    /// time-area curve settings.
    /// </summary>
    public class MsmHParATable : BaseTable<msm_HParA>
    {
        public MsmHParATable()
        {
            _tableName = "msm_HParA";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false));
            // The numeric casts pick the unit item used to convert each value to user units in
            // GetRow.
            _columns.Add(new ColumnDefinition("RedFactor", Resources.MsmHParATable_Red_Factor, Resources.Parameters, DbType.Double, (eumItem)100508, false));
            _columns.Add(new ColumnDefinition("InitLoss",  Resources.MsmHParATable_Init_Loss,  Resources.Parameters, DbType.Double, (eumItem)100445, false));
            _columns.Add(new ColumnDefinition("ConcTime",  Resources.MsmHParATable_Conc_Time,  Resources.Parameters, DbType.Double, (eumItem)100290, false));
            _columns.Add(new ColumnDefinition("TAMethodNo", Resources.MsmHParATable_TA_Method, Resources.Parameters, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("TACurveID", Resources.MsmHParATable_TA_CurveID, Resources.Parameters, DbType.String, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("TACoeff", Resources.MsmHParATable_TA_Coeff, Resources.Parameters, DbType.Double, (eumItem)100144, false));

            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Gets the table description.
        /// </summary>
        /// <value>
        /// The table description.
        /// </value>
        public override string Description
        {
            get { return Resources.MsmHParATableDescription; }
        }

        /// <summary>
        /// Gets the display name that may be used for displaying in the GUI.
        /// </summary>
        /// <value>
        /// The table display name.
        /// </value>
        public override string TableDisplayName
        {
            get { return Resources.HParATableDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var hparA = msmData as msm_HParA;
            _dataTables.DataSourceBase.Insert(hparA, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element only selects the record type for the batch insert, so data must
            // not be empty.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_HParA);
        }

        /// <summary>
        /// Creates the default records.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Clearing first keeps a repeated call from adding a second -DEFAULT- record.
            ClearRecords();
            // Values in order: reduction factor 0.9, initial loss 0.0006, concentration time 7,
            // method 1, curve TACurve1, coefficient 1.
            _CreateDefaultRecord("-DEFAULT-", 0.9, 0.0006, 7, 1, "TACurve1",1);
        }

        private void _CreateDefaultRecord(string muid, double? redFactor, double? initLoss, double? concTime, int? taMethodNo, string taCurveId, double? taCoeff)
        {
            var hParA = new msm_HParA
            {
                MUID = muid,
                RedFactor = redFactor,
                InitLoss = initLoss,
                ConcTime = concTime,
                TAMethodNo = taMethodNo,
                TACurveID = taCurveId,
                TACoeff = taCoeff
            };

            Insert(hParA);
        }

        /// <summary>
        /// Gets the command that when Executed will set the value given at the specified column
        /// for the record with the value muid
        /// </summary>
        /// <param name="muid">The MUID for the record to update</param>
        /// <param name="column">The name of the column to update</param>
        /// <param name="newValue">New value for the given column</param>
        /// <param name="coalescingValue">In case the column is an FK column, the coalescence value is assigned for the FK column instead of newValue.</param>
        /// <returns>
        /// The command
        /// </returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A rename to a MUID that is not yet in use also rewrites ModelAParAID in
            // msm_Catchment, so catchments keep pointing at this set; any other change goes to the
            // base command.
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                // Define other tables references MUID column 
                var otherTableReferences = new Dictionary<string, IEnumerable<string>>
                {
                    { "msm_Catchment", new[] { "ModelAParAID" } }
                };
                // This map must list every column that holds this table's MUID, or renames leave
                // stale references.
                return new RenameMuid(this, muid, newValue, otherTableReferences);
            }

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID gives no command, so callers must handle null.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Define the table that references the MUID value
            var otherTableReferences = new Dictionary<string, IEnumerable<string>>
            {
                { "msm_Catchment", new[] { "ModelAParAID" } }
            };
            var delete = new Delete(this, muid, otherTableReferences);
            return delete;
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Define the table that references the MUID value
            var otherTableReferences = new Dictionary<string, IEnumerable<string>>
            {
                { "msm_Catchment", new[] { "ModelAParAID" } }
            };
            var multiDelete = new MultiDelete(this, muids, otherTableReferences);
            return multiDelete;
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("HParA_");
        }

        /// <summary>
        /// Creates a new row with default values
        /// </summary>
        /// <param name="newMuid">The new MUID, if required</param>
        /// <returns>
        /// The new row data
        /// </returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // New rows take their parameter defaults from AmeliaDefaultValues, not from the
            // -DEFAULT- record; TACurveID stays unset, so the row fails validation until a curve
            // is chosen.
            var muid = newMuid ?? CreateUniqueMuid();
            var newRow = new msm_HParA
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                TAMethodNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TAMethodNo"),
                ConcTime = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ConcTime"),
                RedFactor = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "RedFactor"),
                InitLoss = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitLoss"),
                TACoeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "TACoeff")
            };

            return newRow;
        }

        public override IRowData GetRow(string muid)
        {
            // Reuses one shared row buffer, so a returned row is overwritten by the next call; an
            // unknown MUID returns the buffer unchanged.
            var hParA = (msm_HParA)Get(muid, false);
            if (hParA == null)
                return _currentRow;

            _currentRow.MUID = hParA.MUID;

            var index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = hParA.MUID;

            index = _columns.GetIndex("RedFactor");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(hParA.RedFactor);

            index = _columns.GetIndex("InitLoss");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(hParA.InitLoss);

            index = _columns.GetIndex("ConcTime");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(hParA.ConcTime);

            index = _columns.GetIndex("TAMethodNo");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(hParA.TAMethodNo);

            index = _columns.GetIndex("TACurveID");
            // The curve ID is text and has no unit, so it is copied without conversion.
            _currentRow.Data[index] = hParA.TACurveID;

            index = _columns.GetIndex("TACoeff");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(hParA.TACoeff);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// The implementation of the basic logic for validating the rows
        /// The generic implementation of some validation types is implemented
        ///   in the base class and executed based on the validation configuration.
        /// </summary>
        /// <param name="row">The row to validate</param>
        /// <returns>
        /// True if the test was passed and else false
        /// </returns>
        protected override bool DoValidateRow(IMUData row)
        {
            var hParARow = row as msm_HParA;
            // Rows of another type are not checked here and count as valid.
            if (hParARow == null)
                return true;

            var errorList = new Dictionary<string, string>();

            // Validate time-area curve
            string taCurve = "11";
            List<string> timeAreaCurveIds = DataTables["ms_Tab"].GetMUIDs("TypeNo", taCurve, true, null);
            // An empty curve ID fails, as does an ID that is not among those curves.
            if (string.IsNullOrEmpty(hParARow.TACurveID) || !timeAreaCurveIds.Contains(hParARow.TACurveID))
                errorList.Add("TACurveID", Resources.MsmHParATable_Invalid_TACurveId);

            // Errors are recorded under the row MUID only when at least one check failed.
            if (errorList.Count > 0)
                validationInfo.Add(hParARow.MUID, errorList);

            return errorList.Count == 0;
        }
    }
}
