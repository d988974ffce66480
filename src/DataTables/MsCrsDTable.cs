using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Tracing;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Holds the point rows of a cross-section; the rows are grouped by CrsId and ordered by Sqn.
    /// </summary>
    internal class MsCrsDTable : BaseTable<ms_CRSD>, IMSMSecondTable
    {
        public MsCrsDTable()
        {
            _tableName = "ms_CRSD";

            // MUID is always used
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));

            // Identifier
            _columns.Add(new ColumnDefinition("CrsId", DbType.String, true));

            // sequence number
            _columns.Add(new ColumnDefinition("Sqn", DbType.Int32, true));

            // Horizontal Distance
            var hxCol = new ColumnDefinition("HX", Resources.MsCRSD_HX, Resources.CRSD_RowData, DbType.Double, eumItem.eumIX, false, false, false,
                        false);
            _columns.Add(hxCol);

            // Elevation
            var wzCol = new ColumnDefinition("WZ", Resources.MsCRSD_WZ, Resources.CRSD_RowData, DbType.Double, eumItem.eumIWaterLevel, false, false, false,
                        false);
            _columns.Add(wzCol);
            
            
            // initial setup
            _columns.DefaultColumnCount = _columns.Count;
            // The row buffer must be sized after all the default columns are added, because GetRow
            // indexes into it by column position.
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var row = msmData as ms_CRSD;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // Every item is assumed to be an ms_CRSD, and only the first one is used to pick the
            // overload; an empty sequence throws.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_CRSD);
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public override string Description
        {
            get { return Resources.MsCrsDTableDescription; }
        }

        /// <summary>
        /// Creates a unique identifying string
        /// </summary>
        /// <returns></returns>
        public override string CreateUniqueMuid()
        {
            // Point rows have no readable prefix, unlike the ms_CRS rows.
            return CreateUniqueMuid(string.Empty);
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">the new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string myNewMuid = newMuid ?? CreateUniqueMuid();
            var row = new ms_CRSD
            {
                MUID = myNewMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                HX = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "HX"),
                WZ = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WZ")
            };
           
            return row;
        }

        /// <summary>
        /// Gets a value indicating whether this instance requires validation.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        protected override bool ValidationRequired()
        {
            return false;
        }

        /// <summary>
        /// Gets the row with the specified muid.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>The row.</returns>
        public override IRowData GetRow(string muid)
        {
             // A single buffer is shared and reused; a missing MUID returns the previous row's
             // contents unchanged.
             var row = (ms_CRSD)Get(muid);
            if (null == row)
            {
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("CrsId")] = row.CrsId;
            _currentRow.Data[_columns.GetIndex("Sqn")] = row.Sqn.ToString();
            // HX and WZ are shown in the user's unit with 4 decimals, while the stored values stay
            // in base units.
            _currentRow.Data[_columns.GetIndex("HX")] = _columns["HX"].GetValueInUserUnitAsString(row.HX, 4);
            _currentRow.Data[_columns.GetIndex("WZ")] = _columns["WZ"].GetValueInUserUnitAsString(row.WZ, 4);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>The delete command.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }
            // The delete goes through SqnDelete so that the Sqn values within the same CrsId can
            // be kept consistent.
            return new SqnDelete(this, muid, "CrsId", "Sqn");
        }

         /// <summary>
        /// Gets the insert command.
        /// </summary>
        /// <param name="geometry">Coordinates that create a line for a linear row.</param>
        /// <param name="newMuid">The muid of the new row.</param>
        /// <param name="fields">The fields to set with a value when inserting.</param>
        /// <returns>The command.</returns>
        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            var row = CreateRowData() as ms_CRSD;
            if (row == null)
            {
                return null;
            }

            newMuid = row.MUID;

            SetFieldsData(row, fields);

            // The insert goes through SqnInsert for the same reason, placing the row within its
            // CrsId sequence.
            return new SqnInsert(this, row, "CrsId", "Sqn");

        }

        /// <summary>
        /// Gets the command for the setValue function.     <br/>
        /// This is the general method, but could be overridden by a specific table if a special command is needed. Fx if geometries should also be edited.
        /// </summary>
        /// <param name="muid">The muid of the row being edited.</param>
        /// <param name="column">The column of the row being edited.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="coalescingValue">Value to be used for coalescing of commands, or null if no coalescing is desired. </param>
        /// <returns>The command.</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.Equals(column, "Sqn"))
            {
                int? newVal = null;
                if (newValue != null)
                {
                    // A non-numeric value throws a FormatException here; null clears the sequence
                    // number.
                    newVal = System.Convert.ToInt32(newValue);
                }
                return new SetValueSqn(this, muid, column, newVal);
            }

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
