/*
 * Two table adapters over diurnal-pattern data: one for patterns (MUID, DeltaT, Description) and
 * one for profile detail rows, which put patterns and calendars in sequence within a profile. Each
 * constructor registers its column definitions in order. It then sizes a single reusable row
 * buffer, which GetRow refills and returns on every call. Edits are handed back as command objects
 * rather than applied at once. For a pattern, a rename or delete carries maps of the tables and
 * columns that hold its MUID, covering ms_DPPatternD and ms_DPProfileD. For a profile row, insert,
 * delete and sequence edits go through the Sqn-aware commands, keyed by ProfileID and Sqn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    #region Table definitions

    /// <summary>
    ///   The diurnal table.
    /// </summary>
    internal class MsDpPatternTable : BaseTable<ms_DPPattern>
    {
        /// <summary>
        /// The order of the Add calls sets each column's index into _currentRow.Data.
        /// DefaultColumnCount is read after the three built-in columns are added, so it counts only
        /// those. The Data array is sized to that count at construction.
        /// </summary>
        public MsDpPatternTable()
        {
            _tableName = "ms_DPPattern";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String)); // MUID
            // DeltaT is an integer column tagged with the eumIDeltaT unit item.
            _columns.Add(new ColumnDefinition("DeltaT", Resources.MsDpPatternTable_DeltaT, Resources.DataTable_Misc, DbType.Int32, eumItem.eumIDeltaT))
                    ; // DeltaT
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Misc, DbType.String)); // Descr
            _columns.DefaultColumnCount = _columns.Count;

            // instantiate the current row
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get
            {
                return Resources.DpPatternDisplayName;
            }
        }

        public override string TableDisplayName
        {
            get
            {
                return Resources.DpPatternDisplayName;
            }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast uses 'as', so data of any other type reaches Insert as null.
            _dataTables.DataSourceBase.Insert(msmData as ms_DPPattern, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws on an empty sequence. The first item, cast to ms_DPPattern, is the
            // only element passed separately from the whole sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_DPPattern);
        }

        #region IDataTable specificimplementation

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Pattern_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();

            // AltID comes from the scenario manager's current alternative for this table. DeltaT
            // comes from the default-value lookup keyed by table name and "DeltaT".
            var r = new ms_DPPattern()
                    {
                            MUID = muid, // MUID
                            AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                            DeltaT = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DeltaT")
                    };

            return r;
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        /// <summary>
        /// Every call returns the same _currentRow object, overwriting what an earlier call
        /// returned. For an unknown muid the buffer is returned unchanged, still holding the last
        /// row read.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var alternative = (ms_DPPattern)Get(muid);
            if (alternative == null)
                return _currentRow;

            _currentRow.MUID = alternative.MUID;

            var i = _columns.GetIndex("MUID");
            _currentRow.Data[i] = alternative.MUID;
            i = _columns.GetIndex("DeltaT");
            // DeltaT is an int and is stored in the string buffer through ToString, e.g. 3600
            // becomes "3600".
            _currentRow.Data[i] = alternative.DeltaT.ToString();
            i = _columns.GetIndex("Description");
            _currentRow.Data[i] = alternative.Description;
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// A null or empty muid yields no command.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))  
                return null;

            IDBCommand result = null;

            switch (column)
            {
                case "MUID":
                    // A rename command is built only when newValue is not already an existing
                    // MUID. If it is taken, result stays null and the call falls through to the
                    // base implementation.
                    if (!IsMUIDExist(newValue))
                    {
                            // Maps each referencing table to the columns that hold a pattern MUID.
                            // The column spellings differ per table, PatternId and PatternID, and
                            // must match each table's actual column name.
                            var foreignKeysTables = new Dictionary<string, IEnumerable<string>>
                            {
                                { "ms_DPPatternD", new[] { "PatternId" } },
                                { "ms_DPProfileD", new[] { "PatternID" } }
                            };

                        result = new RenameMuid(this, muid, newValue, foreignKeysTables);
                    }
                    break;
            }

            return result ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // The two referencing tables are kept in separate maps because DeleteCascade takes
            // them in different argument positions, with null between them.
            var foreignKeysTables1 = new Dictionary<string, IEnumerable<string>> { { "ms_DPPatternD", new[] { "PatternId" } } };
            var foreignKeysTables2 = new Dictionary<string, IEnumerable<string>> { { "ms_DPProfileD", new[] { "PatternID" } } };

            var removeCommand = new DeleteCascade(this, muid, foreignKeysTables1, null, foreignKeysTables2);

            return removeCommand;
        }

        #endregion
    }

    /// <summary>
    /// Detail rows of a diurnal profile: each row belongs to a ProfileID, holds a position Sqn, and
    /// names a pattern and a calendar.
    /// </summary>
    public class MsDpProfileDTable : BaseTable<ms_DPProfileD>
    {
        public MsDpProfileDTable()
        {
            _tableName = "ms_DPProfileD";

            _columns.Add(new ColumnDefinition("MUID", DbType.String, true)); //MUID
            _columns.Add(new ColumnDefinition("ProfileID", DbType.String, true)); //ProfileID
            _columns.Add(new ColumnDefinition("Sqn", DbType.Int32, true)); // Sequence
            _columns.Add(new ColumnDefinition("PatternID", Resources.Diurnal_Pattern, Resources.DataTable_Misc, DbType.String)); //Pattern
            _columns.Add(new ColumnDefinition("ScheduleID", Resources.MsDpProfileDTable_Calendar, Resources.DataTable_Misc, DbType.String)); //Calendar
            _columns.DefaultColumnCount = _columns.Count;

            // instantiate the current row
            _currentRow.Data = new string[_columns.Count];
        }
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            _dataTables.DataSourceBase.Insert(msmData as ms_DPProfileD, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_DPProfileD);
        }

        public override string Description
        {
            get
            {
                return Resources.MsDpProfileDTableDescription;
            }
        }

        public override string TableDisplayName
        {
            get
            {
                return Resources.DpPatternDisplayName;
            }
        }

        #region IDataTable specificimplementation

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("ProfileD_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();

            // Only MUID and AltID are set here. GetInsertCommand fills ProfileID and Sqn.
            var r = new ms_DPProfileD()
                    {
                        MUID = muid, // MUID
                        AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
                    };
            return r;
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        public override IRowData GetRow(string muid)
        {
            var alternative = (ms_DPProfileD)Get(muid);
            if (alternative == null)
                return _currentRow;

            _currentRow.MUID = alternative.MUID;

            var i = _columns.GetIndex("MUID");
            _currentRow.Data[i] = alternative.MUID;
            i = _columns.GetIndex("ProfileID");
            _currentRow.Data[i] = alternative.ProfileID;
            i = _columns.GetIndex("Sqn");
            _currentRow.Data[i] = alternative.Sqn.ToString();
            i = _columns.GetIndex("PatternID");
            _currentRow.Data[i] = alternative.PatternID;
            i = _columns.GetIndex("ScheduleID");
            _currentRow.Data[i] = alternative.ScheduleID;
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// fields must hold "ProfileID" and "Sqn", with Sqn as a boxed int. A null dictionary, a
        /// missing key or a non-int Sqn throws. Example: ProfileID "P1" with Sqn 3 gives a new row
        /// with a generated "ProfileD_" MUID, reports that MUID through newMuid, and wraps the row
        /// in SqnInsert, grouped by ProfileID and ordered by Sqn.
        /// </summary>
        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            var parentID = fields["ProfileID"] as string;
            var sqn = (int)fields["Sqn"];

            var row = CreateRowData() as ms_DPProfileD;

            // CreateRowData is virtual, so the 'as' cast may yield null. In that case no command
            // is built and newMuid is left unchanged.
            if (row == null)
                return null;

            newMuid = row.MUID;
            row.ProfileID = parentID;
            row.Sqn = sqn;

            var result = new SqnInsert(this, row, "ProfileID", "Sqn");
            return result;
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // The delete is scoped by ProfileID with Sqn as the sequence column. Unlike the
            // pattern table, it uses no foreign-key maps.
            var deleteCommand = new SqnDelete(this, muid, "ProfileID", "Sqn");

            return deleteCommand;
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Sqn edits bypass the base setter and go to SetValueSqn. A null newValue passes null.
            // Text is parsed with Convert.ToInt32, so "5" gives 5 and "abc" throws
            // FormatException. This path has no empty-muid check.
            if (column == "Sqn")
            {
                int? intValue = null;
                if (newValue != null)
                    intValue = Convert.ToInt32(newValue);
                return new SetValueSqn(this, muid, column, intValue);
            }

            // Every other column, including PatternID and ScheduleID, uses the base setter.
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        #endregion
    }

    #endregion
}
