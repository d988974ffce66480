using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class MsDpSpecDayTable.
    /// Implements the <see cref="BaseTable{ms_DPSpecDay}" />
    /// </summary>
    /// <seealso cref="BaseTable{ms_DPSpecDay}" />
    public class MsDpSpecDayTable : BaseTable<ms_DPSpecDay>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsDpSpecDayTable"/> class.
        /// </summary>
        public MsDpSpecDayTable()
        {
            _tableName = "ms_DPSpecDay";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIItemUndefined, false, false, false, false));
            // TypeNo holds whether the entry is a unique date, which is why it is captioned with
            // the unique date text.
            _columns.Add(new ColumnDefinition("TypeNo", Resources.MsDpSpecDayTable_Unique_date, Resources.DataTable_Misc, DbType.Int32, true, false));
            // DPWeekDayNo is the weekday that this special day is treated as.
            _columns.Add(new ColumnDefinition("DPWeekDayNo", Resources.MsDpSpecDayTable_Use_as, Resources.DataTable_Misc, DbType.Int32, true, false));
            // DPDate is a DateTime column and can be empty. GetRow shows "-" when it has no value.
            _columns.Add(new ColumnDefinition("DPDate", Resources.MsDpSpecDayTable_Date, Resources.DataTable_Misc, DbType.DateTime, LANNOLOR.Generic.MikeZero.eumItem.eumIItemUndefined, false, false, false, false));
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Gets the description of the data table.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get { return Resources.DpSpecDayTableDisplayName; }
        }
        /// <summary>
        /// Gets the name of the display of the data table
        /// In many cases the culture specific name of the table.
        /// </summary>
        /// <value>The name of the table display.</value>
        public override string TableDisplayName
        {
            get { return Resources.DpSpecDayTableDisplayName; }
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var newData = msmData as ms_DPSpecDay;
            _dataTables.DataSourceBase.Insert(newData, ref command);
        }

        /// <summary>
        /// Gets a mutli insert command.
        /// </summary>
        /// <param name="data">data</param>
        /// <returns>la multi insert command</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element serves as the typed template for the batch, so the sequence must
            // not be empty.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_DPSpecDay);
        }
        /// <summary>
        /// Creates the name of the unique muid.
        /// The prefix used here is covering many data types as a standard. A few tables need another prefix. These classes overrides this method with the needed prefix.
        /// </summary>
        /// <returns>System.String to be inherited by sub classes.</returns>
        public override string CreateUniqueMuid()
        {
            // New special day IDs start with "Special_Day_".
            return CreateUniqueMuid("Special_Day_");
        }
        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid" />
        /// <returns>IRowData.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // Only TypeNo takes a configured default. DPWeekDayNo and DPDate keep their type
            // defaults until they are edited.
            return new ms_DPSpecDay { MUID = muid, AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID, TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo") };
        }

        /// <summary>
        /// Validations the required.
        /// </summary>
        /// <returns>true if validation required, otherwise false.</returns>
        protected override bool ValidationRequired()
        {
            return false; //No validation -stub
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid"> </param>
        /// <returns>IRowData.</returns>
        public override IRowData GetRow(string muid)
        {
            // As in the schedule table, the shared _currentRow is reused. An unknown MUID returns
            // the previous contents.
            var specialday = Get(muid, false, false) as ms_DPSpecDay;
            if (specialday == null) return _currentRow;
            _currentRow.MUID = specialday.MUID;
            var muidindex = _columns.GetIndex("MUID");
            _currentRow.Data[muidindex] = specialday.MUID;
            _currentRow.Data[_columns.GetIndex("DPWeekDayNo")] = Convert.ToString(specialday.DPWeekDayNo);
            _currentRow.Data[_columns.GetIndex("TypeNo")] = Convert.ToString(specialday.TypeNo);
            // A missing date is shown as "-" so that an empty cell is never formatted. A date that
            // is set uses the short date format of the current culture.
            _currentRow.Data[_columns.GetIndex("DPDate")] = specialday.DPDate == null ? "-" : specialday.DPDate.Value.ToShortDateString();
            
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
