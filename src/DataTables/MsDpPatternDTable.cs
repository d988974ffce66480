/*
 * Stores the rows of a DP pattern. Each row belongs to a pattern through PatternId and has a
 * sequence number Sqn, a time of day and a DPValue multiplier. Inserting, deleting and changing
 * Sqn go through the SqnInsert, SqnDelete and SetValueSqn commands, which receive the PatternId
 * and Sqn column names. Any other value change falls back to the base command. GetRow copies a
 * stored record into one reused string row.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

#endregion

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsDpPatternDTable : BaseTable<ms_DPPatternD>
    {
        public MsDpPatternDTable()
        {
            _tableName = "ms_DPPatternD";

            // MUID, PatternId and Sqn use the short overload with no display name or group, unlike
            // Time and DPValue.
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("PatternId", DbType.String, true));
            _columns.Add(new ColumnDefinition("Sqn", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("Time", Resources.From, Resources.DataTable_Misc, DbType.Time, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DPValue", Resources.MsDpPatternDTable_Multiplier, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Description and TableDisplayName both return the same resource string.
        /// </summary>
        public override string Description
        {
            get { return Resources.DpPatternDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.DpPatternDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var row = msmData as ms_DPPatternD;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_DPPatternD);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("PatternD_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // DPValue starts at the configured default for ms_DPPatternD, while PatternId and Sqn
            // stay unset here; GetInsertCommand fills them afterwards.
            return new ms_DPPatternD
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                DPValue = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "DPValue")
            };
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        public override IRowData GetRow(string muid)
        {
            var row = (ms_DPPatternD) Get(muid);
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            int ind = _columns.GetIndex("MUID");
            _currentRow.Data[ind] = row.MUID;
            ind = _columns.GetIndex("PatternId");
            _currentRow.Data[ind] = row.PatternId;
            ind = _columns.GetIndex("Sqn");
            _currentRow.Data[ind] = row.Sqn.ToString();
            ind = _columns.GetIndex("Time");
            // Only the time of day is shown, in TimeSpan form, so a time of 06:30 gives 06:30:00;
            // a null Time becomes an empty string.
            _currentRow.Data[ind] = row.Time == null ? string.Empty : row.Time.Value.TimeOfDay.ToString();
            ind = _columns.GetIndex("DPValue");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.DPValue, 4, null);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            // fields must be non-null and hold PatternId and a boxed int under Sqn. A missing key
            // throws KeyNotFoundException, and a non-int Sqn makes the unboxing cast throw. The
            // geometry argument is not used.
            string patternId = fields["PatternId"] as string;
            int sqn = (int) fields["Sqn"];
            var data = CreateRowData() as ms_DPPatternD;
            // Because of the as cast, a row of another type returns null instead of a command.
            if (data == null)
                return null;

            // newMuid is set through ref before the command is built, so the caller has the MUID
            // as soon as this method returns.
            newMuid = data.MUID;
            data.PatternId = patternId;
            data.Sqn = sqn;
            return new SqnInsert(this, data, "PatternId", "Sqn");
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID gives no command.
            if (string.IsNullOrEmpty(muid))
                return null;

            return new SqnDelete(this, muid, "PatternId", "Sqn");
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Sqn changes get their own command. A null newValue becomes a null int; otherwise
            // text such as "3" becomes 3, and non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            if (column == "Sqn")
            {
                int? value = null;
                if (newValue != null)
                {
                    value = Convert.ToInt32(newValue);
                }
                return new SetValueSqn(this, muid, column, value);
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
