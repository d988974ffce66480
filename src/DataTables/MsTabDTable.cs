/*
 * Holds the points of tabular curves in the ms_TabD table. Each row is tied to a curve in ms_Tab
 * by TabID and ordered within that curve by Sqn. Rows come in through CreateRowData or the default
 * seed and are written through the shared data source. GetRow reads them back into one reused row
 * buffer and, for curves whose ms_Tab type is 31, adds a value computed against the curve's first
 * point. Delete, insert and Sqn edits go through sequence commands that receive the TabID and Sqn
 * key names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    class MsTabDTable : BaseTable<LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.ms_TabD>, IMSMSecondTable, IMUTable
    {
        #region Constructor

        public MsTabDTable()
        {
            _tableName = "ms_TabD";

            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("TabID", DbType.String, true));
            _columns.Add(new ColumnDefinition("Sqn", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("DateTime", Resources.MsTabDTable_DT, Resources.DataTable_Misc, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Value1", Resources.MsTabDTable_Val1, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Value2", Resources.MsTabDTable_Val2, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Value3", Resources.MsTabDTable_Val3, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            // GetRow fills DerivedValue from a formula rather than from a field of the record.
            _columns.Add(new ColumnDefinition("DerivedValue", Resources.MsTabDTable_Val3, Resources.DataTable_Misc, DbType.Double, eumItem.eumIPotentialTranspirationIntensity, true, true, false, false));

            // Set after all fixed columns are added, so DefaultColumnCount is 8 here and the row
            // buffer below has one slot per fixed column.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion Constructor


        #region Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as ms_TabD;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }


        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // data.First() throws on an empty sequence; the first row, cast to ms_TabD, is passed
            // along with the full set.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_TabD);
        }

        #endregion Methods


        #region Properties

        public override string Description
        {
            get { return Resources.MsTabDTableDescription; }
        }


        public override string TableDisplayName
        {
            get { return Resources.TabDTableDisplayName; }
        }

        #endregion Properties


        #region Public

        public override string CreateUniqueMuid()
        {
            // An empty prefix, so generated IDs carry no prefix, unlike the Table_ prefix that
            // ms_Tab uses.
            return CreateUniqueMuid(string.Empty);
        }


        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID wins; only null triggers generation, so an empty string is
            // kept as given.
            string muid = newMuid ?? CreateUniqueMuid();

            // Only MUID and the current alternative's AltID are set; TabID, Sqn and the values
            // stay at their defaults until the caller fills them, as GetInsertCommand does through
            // SetFieldsData.
            var rowData = new ms_TabD
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,

            };

            return rowData;
        }


        public override void CreateDefaultRecords()
        {
            // ClearRecords runs before seeding, so the 24 points below are written onto an emptied
            // table rather than added to earlier ones.
            ClearRecords();

            // Curve for ModelA catchment:
            // TabID = TACurve1
            _CreateDefaultRecord("1", "TACurve1", 1, 0, 0);
            // Each curve restarts Sqn at 1 while the MUIDs keep counting across curves; Value1
            // runs from 0 to 100 and Value2 reaches 100 at the last point. The TabIDs match the
            // three curve MUIDs seeded in ms_Tab.
            _CreateDefaultRecord("2", "TACurve1", 2, 100, 100);

            // Curve for ModelA catchment:
            // TabID = TACurve2
            _CreateDefaultRecord("3", "TACurve2", 1, 0, 0);
            _CreateDefaultRecord("4", "TACurve2", 2, 10, 12);
            _CreateDefaultRecord("5", "TACurve2", 3, 20, 28);
            _CreateDefaultRecord("6", "TACurve2", 4, 30, 47);
            _CreateDefaultRecord("7", "TACurve2", 5, 40, 61);
            _CreateDefaultRecord("8", "TACurve2", 6, 50, 72);
            _CreateDefaultRecord("9", "TACurve2", 7, 60, 80);
            _CreateDefaultRecord("10", "TACurve2", 8, 70, 87);
            _CreateDefaultRecord("11", "TACurve2", 9, 80, 93);
            _CreateDefaultRecord("12", "TACurve2", 10, 90, 98);
            _CreateDefaultRecord("13", "TACurve2", 11, 100, 100);

            // Curve for ModelA catchment
            // TabID = TACurve3
            _CreateDefaultRecord("14", "TACurve3", 1, 0, 0);
            _CreateDefaultRecord("15", "TACurve3", 2, 10, 1);
            _CreateDefaultRecord("16", "TACurve3", 3, 20, 4);
            _CreateDefaultRecord("17", "TACurve3", 4, 30, 8);
            _CreateDefaultRecord("18", "TACurve3", 5, 40, 15);
            _CreateDefaultRecord("19", "TACurve3", 6, 50, 24);
            _CreateDefaultRecord("20", "TACurve3", 7, 60, 35);
            _CreateDefaultRecord("21", "TACurve3", 8, 70, 47);
            _CreateDefaultRecord("22", "TACurve3", 9, 80, 62);
            _CreateDefaultRecord("23", "TACurve3", 10, 90, 80);
            _CreateDefaultRecord("24", "TACurve3", 11, 100, 100);

            base.CreateDefaultRecords();
        }

        
        /// <summary>
        /// Sets only MUID, TabID, Sqn, Value1 and Value2; AltID, DateTime and Value3 are left at
        /// their defaults.
        /// </summary>
        void _CreateDefaultRecord(string muid, string tabId, int sqn, double value1, double value2)
        {
            var rowData = new ms_TabD
            {
                MUID = muid,
                TabID = tabId,
                Sqn = sqn,
                Value1 = value1,
                Value2 = value2
            };

            Insert(rowData, null, true);
        }

        #endregion Public


        #region Override methods

        /// <summary>
        /// No validation pass is requested for this table.
        /// </summary>
        protected override bool ValidationRequired()
        {
            return false;
        }


        public override IRowData GetRow(string muid)
        {
            var record = Get(muid) as ms_TabD;

            if (record == null)
            {
                // An unknown MUID returns the shared buffer untouched, so it still holds whatever
                // row was read last.
                return _currentRow;
            }

            // _currentRow is one buffer reused across calls, and each successful read overwrites
            // every fixed column, so callers must copy any values they want to keep before reading
            // again.
            _currentRow.MUID = record.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = record.MUID;
            _currentRow.Data[_columns.GetIndex("TabID")] = record.TabID;
            _currentRow.Data[_columns.GetIndex("Sqn")] = record.Sqn.ToString();
            _currentRow.Data[_columns.GetIndex("DateTime")] = record.DateTime.ToString();
            // Doubles pass through each column's user-unit conversion, while Sqn and DateTime are
            // shown with plain ToString.
            _currentRow.Data[_columns.GetIndex("Value1")] = _columns[_columns.GetIndex("Value1")].GetValueInUserUnitAsString(record.Value1);
            _currentRow.Data[_columns.GetIndex("Value2")] = _columns[_columns.GetIndex("Value2")].GetValueInUserUnitAsString(record.Value2);
            _currentRow.Data[_columns.GetIndex("Value3")] = _columns[_columns.GetIndex("Value3")].GetValueInUserUnitAsString(record.Value3);

            // Starts at 0.0, so rows on curves of any other type show zero rather than a blank.
            double? derivedValue = 0.0;

            // The derived value is only computed for tables of type 31
            int? TypeNo = _dataTables["ms_Tab"].GetInt(record.TabID, "TypeNo");
            if ((TypeNo.HasValue && TypeNo.GetValueOrDefault() == 31))
            {
                // The fields of the first point of the curve
                List<string> fields = new List<string>() { "Value1", "Value3" };

                // Quotes are doubled for the SQL literal, so a TabID of A'B becomes A''B; a null
                // TabID becomes an empty string.
                string tabId = (record.TabID ?? string.Empty).Replace("'", "''");
                // Reads Value1 and Value3 of the point with Sqn 1 on the same curve; First throws
                // if no such point exists, so a type-31 curve needs its first point present.
                KeyValuePair<string, List<object>> kvp = GetMuidAndFieldsWhereOrder(fields, string.Format("{0}='{1}' AND {2}={3}", ms_TabD.TabIDKey, tabId, ms_TabD.SqnKey, "1")).First();
                // Example: first point Value1 0 and Value3 2, this row Value1 10 and Value3 4,
                // gives (10 - 0) * (4 + 2) / 2 = 30; the nullable casts make the result null if
                // any operand is null.
                List<object> outFields = kvp.Value;

                // the following equation is calculated:
                //   (Value1 - outFields[0]) * (Value3 + outFields[1]) / 2

                derivedValue = (record.Value1 - (double?)outFields[0]) * (record.Value3 + (double?)outFields[1]) / 2;
            }

            // The derived figure is formatted with Value3's unit conversion.
            _currentRow.Data[_columns.GetIndex("DerivedValue")] = _columns[_columns.GetIndex("Value3")].GetValueInUserUnitAsString(derivedValue);

            // User-defined columns beyond the fixed eight are filled last.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }


        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID yields no command.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            return new DataTableCommands.SqnDelete(this, muid, ms_TabD.TabIDKey, ms_TabD.SqnKey);
        }


        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            // No MUID is passed, so a fresh one is generated and handed back to the caller through
            // newMuid.
            var rowData = CreateRowData() as ms_TabD;
            if (rowData == null)
            {
                return null;
            }
            newMuid = rowData.MUID;

            // Caller fields such as TabID are written onto the new row before SqnInsert receives
            // it with the TabID and Sqn key names.
            SetFieldsData(rowData, fields);

            return new DataTableCommands.SqnInsert(this, rowData, ms_TabD.TabIDKey, ms_TabD.SqnKey);
        }


        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (column == ms_TabD.SqnKey)
            {
                int? newValueInt = null;
                if (newValue != null)
                {
                    // Convert.ToInt32 throws on text that is not a whole number, such as 2.5,
                    // while a null value passes through as a null Sqn.
                    newValueInt = Convert.ToInt32(newValue);
                }

                return new DataTableCommands.SetValueSqn(this, muid, column, newValueInt);
            }

            // Every other column uses the base set-value path.
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
        #endregion Override methods
    }
}
