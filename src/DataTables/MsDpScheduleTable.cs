/*
 * Wraps the ms_DPSchedule data table as a typed table built on BaseTable. The constructor
 * registers one MUID column plus three blocks of integer columns: seven week days, 31 month days
 * and twelve months, each block led by a DaysNo, DatesNo or MonthsNo column. CreateRowData builds
 * a new record from stored defaults. GetRow copies a stored record into the shared _currentRow
 * buffer as strings, finding each slot through _columns.GetIndex. The rename, delete and
 * multi-delete command methods each hand their command a map naming the ScheduleID column of
 * ms_DPProfileD.
 */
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
    /// Typed table for ms_DPSchedule records. Column registration, row creation, conversion of a
    /// record to strings and command creation are specialised here, and everything else comes from
    /// BaseTable.
    /// </summary>
    public class MsDpScheduleTable : BaseTable<ms_DPSchedule>
    {
        /// <summary>
        /// Builds the column list in a fixed order: MUID, DaysNo, WeekDay1 to WeekDay7, DatesNo,
        /// MonthDay1 to MonthDay31, MonthsNo, Month1 to Month12. That is 1 + 8 + 32 + 13 = 54
        /// columns.
        /// </summary>
        public MsDpScheduleTable()
        {
            // The table name is also the key passed to the scenario manager and to
            // AmeliaDefaultValues in CreateRowData, so changing it changes both lookups.
            _tableName = "ms_DPSchedule";
            // MUID is the only string column and the only one added through the longer overload
            // that takes an eumItem value and four flags; every other column uses the shorter
            // overload with two flags.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIItemUndefined, false, false, false, false));
            // The same resource is the caption of DaysNo and the third argument of all eight week
            // columns, so they share one value in that position.
            var weekDays = Resources.Week_days;
            // DaysNo heads the week block. New rows set it to 0 in CreateRowData rather than
            // reading a stored default.
            _columns.Add(new ColumnDefinition("DaysNo", Resources.Week_days, weekDays, DbType.Int32, true, false));
            // WeekDay1 to WeekDay7 are captioned Monday to Sunday in that order, so WeekDay1 is
            // Monday and WeekDay7 is Sunday.
            _columns.Add(new ColumnDefinition("WeekDay1", Resources.MsDpScheduleTable_Monday, weekDays, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WeekDay2", Resources.MsDpScheduleTable_Tuesday, weekDays, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WeekDay3", Resources.MsDpScheduleTable_Wednesday, weekDays, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WeekDay4", Resources.MsDpScheduleTable_Thursday, weekDays, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WeekDay5", Resources.MsDpScheduleTable_Friday, weekDays, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WeekDay6", Resources.MsDpScheduleTable_Saturday, weekDays, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WeekDay7", Resources.MsDpScheduleTable_Sunday, weekDays, DbType.Int32, true, false));

            // The dates and day resources are read once and reused for the 32 columns of the
            // month-day block.
            var dates = Resources.MsDpScheduleTable_Dates;
            var day = Resources.MsDpScheduleTable_Day;
            _columns.Add(new ColumnDefinition("DatesNo", Resources.MsDpScheduleTable_Dates, dates, DbType.Int32, true, false));
            // Each caption is the day resource followed by a space and the number, so MonthDay1
            // gets that text plus " 1" and MonthDay31 the same text plus " 31".
            _columns.Add(new ColumnDefinition("MonthDay1", day + " 1", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay2", day + " 2", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay3", day + " 3", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay4", day + " 4", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay5", day + " 5", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay6", day + " 6", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay7", day + " 7", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay8", day + " 8", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay9", day + " 9", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay10", day + " 10", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay11", day + " 11", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay12", day + " 12", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay13", day + " 13", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay14", day + " 14", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay15", day + " 15", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay16", day + " 16", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay17", day + " 17", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay18", day + " 18", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay19", day + " 19", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay20", day + " 20", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay21", day + " 21", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay22", day + " 22", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay23", day + " 23", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay24", day + " 24", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay25", day + " 25", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay26", day + " 26", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay27", day + " 27", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay28", day + " 28", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay29", day + " 29", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay30", day + " 30", dates, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("MonthDay31", day + " 31", dates, DbType.Int32, true, false));

            // The months resource is both the MonthsNo caption and the third argument of all
            // thirteen month columns.
            var months = Resources.MsDpScheduleTable_Months;
            _columns.Add(new ColumnDefinition("MonthsNo", Resources.MsDpScheduleTable_Months, months, DbType.Int32, true, false));
            // Month1 to Month12 map to January through December, one column per calendar month.
            _columns.Add(new ColumnDefinition("Month1", Resources.MsDpScheduleTable_January, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month2", Resources.MsDpScheduleTable_February, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month3", Resources.MsDpScheduleTable_March, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month4", Resources.MsDpScheduleTable_April, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month5", Resources.MsDpScheduleTable_May, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month6", Resources.MsDpScheduleTable_June, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month7", Resources.MsDpScheduleTable_July, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month8", Resources.MsDpScheduleTable_August, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month9", Resources.MsDpScheduleTable_September, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month10", Resources.MsDpScheduleTable_October, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month11", Resources.MsDpScheduleTable_November, months, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Month12", Resources.MsDpScheduleTable_December, months, DbType.Int32, true, false));

            // This runs after the last built-in column is added, so DefaultColumnCount is 54. A
            // built-in column added after this line would be left out of that count.
            _columns.DefaultColumnCount = _columns.Count;
            // The shared row buffer gets one string slot per column, 54 in all, and GetRow writes
            // into these slots by index. It is sized once here and is not resized anywhere in this
            // class.
            _currentRow.Data = new string[_columns.Count];
        }
        
        /// <summary>
        /// Description and TableDisplayName return the same resource string.
        /// </summary>
        public override string Description => Properties.Resources.DpScheduleTableDisplayName;

        public override string TableDisplayName => Properties.Resources.DpScheduleTableDisplayName;

        /// <summary>
        /// The as-cast yields null when msmData is not an ms_DPSchedule, and that null is what
        /// Insert receives. Because command is passed by ref, any command Insert assigns is seen by
        /// the caller.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var newData = msmData as ms_DPSchedule;
            _dataTables.DataSourceBase.Insert(newData, ref command);
        }

        /// <summary>
        /// Passes the whole sequence together with its first item cast to ms_DPSchedule. First
        /// throws InvalidOperationException on an empty sequence, and a first item of another type
        /// is passed on as null.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_DPSchedule);
        }
        
        /// <summary>
        /// Generated MUIDs use the prefix "Schedule_", which is handed to the base class overload
        /// that builds the unique name.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Schedule_");
        }

        /// <summary>
        /// newMuid is used as given whenever it is not null; an empty string is kept as it is,
        /// since ?? tests only for null. Otherwise a fresh MUID with the "Schedule_" prefix is
        /// generated.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // AltID comes from this table's current alternative in the scenario manager, and
            // DatesNo, DaysNo and MonthsNo start at 0. Each of the 50 day and month columns is
            // read from AmeliaDefaultValues by table name and column name. Those key strings match
            // the names the constructor registers, so renaming a column means changing its key
            // here as well.
            return new ms_DPSchedule
                       {
                           MUID = muid,
                           AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID, 
                           DatesNo = Convert.ToInt32(0), 
                           DaysNo = Convert.ToInt32(0),
                           MonthsNo = Convert.ToInt32(0),
                           WeekDay1 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay1"),
                           WeekDay2 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay2"),
                           WeekDay3 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay3"),
                           WeekDay4 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay4"),
                           WeekDay5 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay5"),
                           WeekDay6 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay6"),
                           WeekDay7 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WeekDay7"),
                           Month1 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month1"),
                           Month2 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month2"),
                           Month3 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month3"),
                           Month4 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month4"),
                           Month5 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month5"),
                           Month6 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month6"),
                           Month7 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month7"),
                           Month8 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month8"),
                           Month9 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month9"),
                           Month10 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month10"),
                           Month11 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month11"),
                           Month12 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Month12"),
                           MonthDay1 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay1"),
                           MonthDay2 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay2"),
                           MonthDay3 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay3"),
                           MonthDay4 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay4"),
                           MonthDay5 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay5"),
                           MonthDay6 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay6"),
                           MonthDay7 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay7"),
                           MonthDay8 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay8"),
                           MonthDay9 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay9"),
                           MonthDay10 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay10"),
                           MonthDay11 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay11"),
                           MonthDay12 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay12"),
                           MonthDay13 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay13"),
                           MonthDay14 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay14"),
                           MonthDay15 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay15"),
                           MonthDay16 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay16"),
                           MonthDay17 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay17"),
                           MonthDay18 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay18"),
                           MonthDay19 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay19"),
                           MonthDay20 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay20"),
                           MonthDay21 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay21"),
                           MonthDay22 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay22"),
                           MonthDay23 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay23"),
                           MonthDay24 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay24"),
                           MonthDay25 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay25"),
                           MonthDay26 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay26"),
                           MonthDay27 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay27"),
                           MonthDay28 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay28"),
                           MonthDay29 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay29"),
                           MonthDay30 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay30"),
                           MonthDay31 = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "MonthDay31"),
                       };
        }

        protected override bool ValidationRequired()
        {
            return false; //No validation -stub
        }
        
        /// <summary>
        /// Fills the shared _currentRow with the record whose MUID is given, converting each
        /// integer to a string. Each value goes into the slot _columns.GetIndex returns for that
        /// column name, so the order of these assignments does not matter.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            // Get is called with both flags false and the result is cast, so a missing record or
            // one of another type gives null.
            var result = Get(muid,false,false) as ms_DPSchedule;
            // In that case the buffer is returned untouched and still holds whatever the previous
            // successful call wrote into it. Because every call returns this same object, a caller
            // holding an earlier result sees it overwritten.
            if (result == null) return _currentRow;
            // The MUID is stored twice, once as the row's MUID property and once in the MUID
            // column slot.
            _currentRow.MUID = result.MUID;
            var muidindex = _columns.GetIndex("MUID");
            _currentRow.Data[muidindex] = result.MUID;
            // If GetIndex returns the registration position, the slots run MUID 0, DaysNo 1,
            // WeekDay1 to WeekDay7 at 2 to 8, DatesNo 9, MonthDay1 to MonthDay31 at 10 to 40,
            // MonthsNo 41 and Month1 to Month12 at 42 to 53.
            _currentRow.Data[_columns.GetIndex("DatesNo")] = Convert.ToString(result.DatesNo);
            _currentRow.Data[_columns.GetIndex("DaysNo")] = Convert.ToString(result.DaysNo);
            _currentRow.Data[_columns.GetIndex("MonthsNo")] = Convert.ToString(result.MonthsNo);
            _currentRow.Data[_columns.GetIndex("WeekDay1")] = Convert.ToString(result.WeekDay1);
            _currentRow.Data[_columns.GetIndex("WeekDay2")] = Convert.ToString(result.WeekDay2);
            _currentRow.Data[_columns.GetIndex("WeekDay3")] = Convert.ToString(result.WeekDay3);
            _currentRow.Data[_columns.GetIndex("WeekDay4")] = Convert.ToString(result.WeekDay4);
            _currentRow.Data[_columns.GetIndex("WeekDay5")] = Convert.ToString(result.WeekDay5);
            _currentRow.Data[_columns.GetIndex("WeekDay6")] = Convert.ToString(result.WeekDay6);
            _currentRow.Data[_columns.GetIndex("WeekDay7")] = Convert.ToString(result.WeekDay7);
            _currentRow.Data[_columns.GetIndex("Month1")] = Convert.ToString(result.Month1);
            _currentRow.Data[_columns.GetIndex("Month2")] = Convert.ToString(result.Month2);
            _currentRow.Data[_columns.GetIndex("Month3")] = Convert.ToString(result.Month3);
            _currentRow.Data[_columns.GetIndex("Month4")] = Convert.ToString(result.Month4);
            _currentRow.Data[_columns.GetIndex("Month5")] = Convert.ToString(result.Month5);
            _currentRow.Data[_columns.GetIndex("Month6")] = Convert.ToString(result.Month6);
            _currentRow.Data[_columns.GetIndex("Month7")] = Convert.ToString(result.Month7);
            _currentRow.Data[_columns.GetIndex("Month8")] = Convert.ToString(result.Month8);
            _currentRow.Data[_columns.GetIndex("Month9")] = Convert.ToString(result.Month9);
            _currentRow.Data[_columns.GetIndex("Month10")] = Convert.ToString(result.Month10);
            _currentRow.Data[_columns.GetIndex("Month11")] = Convert.ToString(result.Month11);
            _currentRow.Data[_columns.GetIndex("Month12")] = Convert.ToString(result.Month12);
            _currentRow.Data[_columns.GetIndex("MonthDay1")] = Convert.ToString(result.MonthDay1);
            _currentRow.Data[_columns.GetIndex("MonthDay2")] = Convert.ToString(result.MonthDay2);
            _currentRow.Data[_columns.GetIndex("MonthDay3")] = Convert.ToString(result.MonthDay3);
            _currentRow.Data[_columns.GetIndex("MonthDay4")] = Convert.ToString(result.MonthDay4);
            _currentRow.Data[_columns.GetIndex("MonthDay5")] = Convert.ToString(result.MonthDay5);
            _currentRow.Data[_columns.GetIndex("MonthDay6")] = Convert.ToString(result.MonthDay6);
            _currentRow.Data[_columns.GetIndex("MonthDay7")] = Convert.ToString(result.MonthDay7);
            _currentRow.Data[_columns.GetIndex("MonthDay8")] = Convert.ToString(result.MonthDay8);
            _currentRow.Data[_columns.GetIndex("MonthDay9")] = Convert.ToString(result.MonthDay9);
            _currentRow.Data[_columns.GetIndex("MonthDay10")] = Convert.ToString(result.MonthDay10);
            _currentRow.Data[_columns.GetIndex("MonthDay11")] = Convert.ToString(result.MonthDay11);
            _currentRow.Data[_columns.GetIndex("MonthDay12")] = Convert.ToString(result.MonthDay12);
            _currentRow.Data[_columns.GetIndex("MonthDay13")] = Convert.ToString(result.MonthDay13);
            _currentRow.Data[_columns.GetIndex("MonthDay14")] = Convert.ToString(result.MonthDay14);
            _currentRow.Data[_columns.GetIndex("MonthDay15")] = Convert.ToString(result.MonthDay15);
            _currentRow.Data[_columns.GetIndex("MonthDay16")] = Convert.ToString(result.MonthDay16);
            _currentRow.Data[_columns.GetIndex("MonthDay17")] = Convert.ToString(result.MonthDay17);
            _currentRow.Data[_columns.GetIndex("MonthDay18")] = Convert.ToString(result.MonthDay18);
            _currentRow.Data[_columns.GetIndex("MonthDay19")] = Convert.ToString(result.MonthDay19);
            _currentRow.Data[_columns.GetIndex("MonthDay20")] = Convert.ToString(result.MonthDay20);
            _currentRow.Data[_columns.GetIndex("MonthDay21")] = Convert.ToString(result.MonthDay21);
            _currentRow.Data[_columns.GetIndex("MonthDay22")] = Convert.ToString(result.MonthDay22);
            _currentRow.Data[_columns.GetIndex("MonthDay23")] = Convert.ToString(result.MonthDay23);
            _currentRow.Data[_columns.GetIndex("MonthDay24")] = Convert.ToString(result.MonthDay24);
            _currentRow.Data[_columns.GetIndex("MonthDay25")] = Convert.ToString(result.MonthDay25);
            _currentRow.Data[_columns.GetIndex("MonthDay26")] = Convert.ToString(result.MonthDay26);
            _currentRow.Data[_columns.GetIndex("MonthDay27")] = Convert.ToString(result.MonthDay27);
            _currentRow.Data[_columns.GetIndex("MonthDay28")] = Convert.ToString(result.MonthDay28);
            _currentRow.Data[_columns.GetIndex("MonthDay29")] = Convert.ToString(result.MonthDay29);
            _currentRow.Data[_columns.GetIndex("MonthDay30")] = Convert.ToString(result.MonthDay30);
            _currentRow.Data[_columns.GetIndex("MonthDay31")] = Convert.ToString(result.MonthDay31);

            // The built-in slots are filled first. The same buffer then goes to
            // FillRowValuesForUserDefinedColumns, and that method's return value is what the
            // caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Builds the command that changes one cell. Only the MUID column is handled here; every
        /// other column goes straight to the base implementation.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty muid returns null at once, without reaching the base method.
            if (string.IsNullOrEmpty(muid)) return null;
            IDBCommand command = null;
            // Names the ScheduleID column of ms_DPProfileD for the rename command.
            // GetDeleteCommand and GetMultiDeleteCommand each build their own copy of this map, so
            // an entry added here is not seen by them.
            var muidPossibleChange = new Dictionary<string, IEnumerable<string>>()
            {
                {"ms_DPProfileD", new[] { "ScheduleID" }},
            };

            switch (column)
            {
                case "MUID":    // Key field - need to rename
                    // When IsMUIDExist reports the new MUID as already present, no rename command
                    // is built, command stays null and the request goes on to the base method
                    // below.
                    if (IsMUIDExist(newValue)) break;
                    // RenameMuid receives this table, the old MUID, the new MUID and the map
                    // above.
                    command = new RenameMuid(this, muid, newValue, muidPossibleChange);
                    break;

            }
            // Through ??, the base method is used whenever no rename command was built, whether
            // because the column was not MUID or because the new MUID already existed.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
        /// <summary>
        /// Builds a single-row delete. A null or empty muid gives null; otherwise a Delete command
        /// gets this table, the muid and its own ms_DPProfileD.ScheduleID map.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid)) return null;
            var muidPossibleChange = new Dictionary<string, IEnumerable<string>>()
            {
                {"ms_DPProfileD", new[] { "ScheduleID" }},
            };
            var command = new Delete(this, muid, muidPossibleChange);
            return command;
        }
        /// <summary>
        /// Works like the single delete but for a list. A null or empty list returns null before
        /// any command is built, and MultiDelete receives the whole list with the same one-entry
        /// map.
        /// </summary>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            if (muids == null || muids.Count == 0) return null;
            var muidPossibleChange = new Dictionary<string, IEnumerable<string>>()
            {
                {"ms_DPProfileD", new[] { "ScheduleID" }},
            };
            var command = new MultiDelete(this, muids, muidPossibleChange);
            return command;
        }
    }
}
