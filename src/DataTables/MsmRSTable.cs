/*
 * Keeps rows that define saving settings: a saving period, a save interval held as separate hour,
 * minute and second fields, and selection options. Their MUIDs are referenced from
 * msm_ResultSelectionQuantity.ResultSelectionID, so single and multiple deletes hand that column
 * to the cascade commands. Renaming a row updates that column and
 * msm_HDProject.UserOutputSelectionID. CreateRowData and GetRow build new rows from stored
 * defaults and render stored rows as strings. Validation checks only that the saving period does
 * not end before it begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using System.Data;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    #region class MsmRSTable

    /// <summary>
    /// Beyond storage, it overrides delete and rename so that columns in other tables holding this
    /// row's MUID are passed to the cascade and rename commands.
    /// </summary>
    internal class MsmRSTable : BaseTable<msm_RS>
    {
        #region Constructor
        public MsmRSTable()
        {
            // The same name keys the alternative lookup and the default-value lookups in
            // CreateRowData.
            _tableName = "msm_RS";
            // Add order sets each column's position in _currentRow.Data; GetRow looks positions up
            // by name, so a new column also needs a line there.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("SimPeriodNo", Resources.MsmRSTable_Use_Sim__Period, Resources.MsmRSTable_Saving_period_and_frequency, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("BeginTime", Resources.MsmRSTable_Begin_Time, Resources.MsmRSTable_Saving_period_and_frequency, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("EndTime", Resources.MsmRSTable_End_Time, Resources.MsmRSTable_Saving_period_and_frequency, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false));
            // The save interval is split across SaveHr, SaveMin and SaveSec; none of the three is
            // range-checked in DoValidateRow.
            _columns.Add(new ColumnDefinition("SaveHr", Resources.MsmRSTable_Save_Hour, Resources.MsmRSTable_Saving_period_and_frequency, DbType.Int32, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("SaveMin", Resources.MsmRSTable_Save_Min, Resources.MsmRSTable_Saving_period_and_frequency, DbType.Int32, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("SaveSec", Resources.MsmRSTable_Save_Sec, Resources.MsmRSTable_Saving_period_and_frequency, DbType.Int32, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ApplyNo", Resources.ApplySelection, Resources.MsmRSTable_Selection_definition, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("SelectionID", Resources.Selection_ID, Resources.MsmRSTable_Selection_definition, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("ApplyQuantityNo", Resources.ApplyQuantity, Resources.MsmRSTable_Selection_definition, DbType.Int32, true, false, null));

            // Counted after the last Add, so every column defined here counts as built in.
            _columns.DefaultColumnCount = _columns.Count;
            // One shared buffer that each GetRow call overwrites.
            _currentRow.Data = new string[_columns.Count];
        }
        #endregion Constructor

        #region methods

        /// <summary>
        /// Description
        /// </summary>

        public override string Description
        {
            get { return Resources.MsmRSTableDescription; }
        }

        /// <summary>
        /// TableDisplayName
        /// </summary>

        public override string TableDisplayName
        {
            get { return Resources.RSTableDisplayName; }
        }


        /// <summary>
        /// A null or empty MUID gives no command. Otherwise, the map names each table and column
        /// holding this row's MUID, for DeleteCascade to act on.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            Dictionary<string, IEnumerable<string>> additionalUpdates = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_ResultSelectionQuantity", new[]{"ResultSelectionID"}},
            };

            return new DeleteCascade(this, muid, additionalUpdates);
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Only an empty list returns no command; a null list goes on to MultiDeleteCascade.
            if (muids != null && muids.Count == 0)
                return null;

            Dictionary<string, IEnumerable<string>> additionalUpdates = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_ResultSelectionQuantity", new[]{"ResultSelectionID"}},
            };

            return new MultiDeleteCascade(this, muids, additionalUpdates);
        }

        /// <summary>
        /// A null or empty MUID gives no command, whatever the column.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            //rename muid referenced by other tables
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                Dictionary<string, IEnumerable<string>> additionalUpdates = new Dictionary<string, IEnumerable<string>>
                {
                    {"msm_ResultSelectionQuantity", new[]{"ResultSelectionID"}},
                    {"msm_HDProject", new[]{"UserOutputSelectionID"}}
                };
                // The rename updates two referencing columns, while the delete map names only
                // msm_ResultSelectionQuantity. If newValue is already an existing MUID, the change
                // falls through to the base command.
                return new RenameMuid(this, muid, newValue, additionalUpdates);
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Specific Insert
        /// </summary>
        /// <param name="msmData"></param>
        /// <param name="command"></param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_RS;
            _dataTables.DataSourceBase.Insert(data, ref command);

        }
        /// <summary>
        /// Specific  multiInsert
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item's type selects the MultiInsert overload, so an empty sequence makes
            // First throw.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_RS);
        }

        /// <summary>
        /// CreateUniqueMuid
        /// </summary>
        /// <returns></returns>

        public override string CreateUniqueMuid()
        {
            // The base helper makes the name unique using this prefix, giving names such as RS_1.
            return CreateUniqueMuid("RS_");
        }

        /// <summary>
        /// CreateRowData
        /// </summary>
        /// <param name="newMuid"></param>
        /// <returns></returns>

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is taken as given; only null triggers generation.
            string newMuID = newMuid ?? CreateUniqueMuid();
            // SelectionID is left unset, so a new row starts with no selection; every other field
            // comes from stored defaults keyed by table and column name.
            return new msm_RS
            {
                MUID = newMuID,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ApplyNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ApplyNo"),
                ApplyQuantityNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ApplyQuantityNo"),
                SimPeriodNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SimPeriodNo"),
                SaveHr = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SaveHr"),
                SaveMin = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SaveMin"),
                SaveSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SaveSec"),
                BeginTime = AmeliaDefaultValues.GetDefaultValueDateTime(_tableName, "BeginTime"),
                EndTime = AmeliaDefaultValues.GetDefaultValueDateTime(_tableName, "EndTime")
            };
        }
        /// <summary>
        /// GetRow
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            // If no row is found, the buffer is returned still holding the previous call's values.
            msm_RS row = (msm_RS)Get(muid);
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;

            // The columns are written in a different order from the constructor, which works
            // because each position is looked up by name.
            int col = _columns.GetIndex("MUID");
            _currentRow.Data[col] = row.MUID;
            col = _columns.GetIndex("SelectionID");
            _currentRow.Data[col] = row.SelectionID;
            col = _columns.GetIndex("ApplyNo");
            // Convert.ToString(object) turns a null option number or time into an empty string and
            // formats dates with the current culture.
            _currentRow.Data[col] = Convert.ToString(row.ApplyNo);
            col = _columns.GetIndex("ApplyQuantityNo");
            _currentRow.Data[col] = Convert.ToString(row.ApplyQuantityNo);
            col = _columns.GetIndex("SimPeriodNo");
            _currentRow.Data[col] = Convert.ToString(row.SimPeriodNo);
            col = _columns.GetIndex("SaveHr");
            _currentRow.Data[col] = Convert.ToString(row.SaveHr);
            col = _columns.GetIndex("SaveMin");
            _currentRow.Data[col] = Convert.ToString(row.SaveMin);
            col = _columns.GetIndex("SaveSec");
            _currentRow.Data[col] = Convert.ToString(row.SaveSec);
            col = _columns.GetIndex("BeginTime");
            _currentRow.Data[col] = Convert.ToString(row.BeginTime);
            col = _columns.GetIndex("EndTime");
            _currentRow.Data[col] = Convert.ToString(row.EndTime);
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Rows of any other type pass. Only the saving period is checked: an EndTime strictly
        /// before BeginTime fails, equal times pass, and a null on either side skips the check. The
        /// message is recorded under EndTime in validationInfo for the row's MUID.
        /// </summary>
        protected override bool DoValidateRow(IMUData rowData)
        {
            var row = rowData as msm_RS;
            if (row == null)
                return true;

            Dictionary<string, string> validationDic = new Dictionary<string, string>();
            DateTime? endTime = row.EndTime;
            DateTime? beginTime = row.BeginTime;
            if (endTime != null && beginTime != null && endTime < beginTime)
                validationDic.Add("EndTime", Resources.MsmRSTable_End_time_must_be_bigger_than_start_time);

            if (validationDic.Count > 0)
                validationInfo.Add(rowData.MUID, validationDic);

            return validationDic.Count == 0;
        }
        #endregion methods
    }

    #endregion class MsmRSTable
}
