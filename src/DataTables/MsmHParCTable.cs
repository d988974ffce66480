using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class MsmHParCTable.
    /// </summary>
    public class MsmHParCTable : BaseTable<msm_HParC>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MsmHParCTable"/> class.
        /// </summary>
        public MsmHParCTable()
        {
            // Every column, default value and display cell below is keyed by this table name, so
            // it has to match the schema table and the key used for default-value lookups.
            _tableName = "msm_HParC";

            // The trailing index comments record the insertion order, which is the column order.
            // The constructor sizes the row buffer from this count, so each column added here
            // needs a matching value written in GetRow.
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIItemNull)); //0
            _columns.Add(new ColumnDefinition("MaxCap", Properties.Resources.MsmHParCTable_Max_Cap, Properties.Resources.Parameters, DbType.Double, eumItem.eumIInfiltration)); //1
            // Numeric item codes pick the unit type used to convert stored values to the user's
            // units. Columns sharing a code, such as WetCond, DryCond and Ctime, convert the same
            // way.
            _columns.Add(new ColumnDefinition("Rfactor", Properties.Resources.MsmHParCTable_R_factor, Properties.Resources.Parameters, DbType.Double, (eumItem)100508)); //2
            _columns.Add(new ColumnDefinition("Iloss", Properties.Resources.MsmHParCTable_I_loss, Properties.Resources.Parameters, DbType.Double, (eumItem)100445)); //3
            _columns.Add(new ColumnDefinition("Lagtime", Properties.Resources.MsmHParCTable_Lag_time, Properties.Resources.Parameters, DbType.Double, (eumItem)100290)); //4
            // InfiltrNo is an integer column built through a different constructor overload and
            // shown without unit conversion.
            _columns.Add(new ColumnDefinition("InfiltrNo", Properties.Resources.MsmHParCTable_Infiltr, Properties.Resources.Parameters, DbType.Int32, true)); //5
            _columns.Add(new ColumnDefinition("MinCap", Properties.Resources.MsmHParCTable_Min_Cap, Properties.Resources.Parameters, DbType.Double, eumItem.eumIInfiltration));   //6
            _columns.Add(new ColumnDefinition("WetCond", Properties.Resources.MsmHParCTable_Wet_Cond, Properties.Resources.Parameters, DbType.Double, (eumItem)100371)); //7
            _columns.Add(new ColumnDefinition("DryCond", Properties.Resources.MsmHParCTable_Dry_Cond, Properties.Resources.Parameters, DbType.Double, (eumItem)100371)); //8
            _columns.Add(new ColumnDefinition("Ctime", Properties.Resources.MsmHParCTable_Ctime, Properties.Resources.Parameters, DbType.Double, (eumItem)100371)); //9

            // This is recorded before any user-defined columns are added, so the base class can
            // tell built-in columns from extra ones.
            _columns.DefaultColumnCount = _columns.Count;

            // GetRow reuses this single buffer for every call, so callers holding an earlier row
            // see it overwritten by the next lookup.
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        #region Public
      
        /// <summary>
        /// Gets a description of the table
        /// </summary>
        public override string Description
        {
            get { return Properties.Resources.MsmHParCTableDescription; }
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        /// <value>the table display name.</value>
        public override string TableDisplayName
        {
            get
            {
                return Properties.Resources.HParCTableDisplayName;
            }
        }

        /// <summary>
        /// Create default records in the table.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Existing rows are cleared first so that only one "-DEFAULT-" record exists
            // afterwards.
            ClearRecords();

            // These literals are fixed here rather than read from the default-value store as
            // CreateRowData does. A change to the store therefore does not change this record.
            msm_HParC _data = new msm_HParC
            {
                MUID = "-DEFAULT-"
                ,
                Rfactor = 0.9
                ,
                Iloss = 0.0005
                ,
                Lagtime = 5
                ,
                Ctime = 0.2
                ,
                InfiltrNo = 0
                ,
                MaxCap = 2
                ,
                MinCap = 0.5
                ,
                WetCond = 3
                ,
                DryCond = 0.1
            };

            Insert(_data, null);
        }

        /// <summary>
        /// Gets the set value command.
        /// </summary>
        /// <param name="muid">The MUID.</param>
        /// <param name="column">The column.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="coalescingValue">The coalescing value.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A MUID is renamed only when the new name is free. A name that already exists goes to
            // the base handler instead, so two rows never share a key through a rename.
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                // Catchments can refer to this table through either of two columns. Both must be
                // listed, or renaming would leave stale references in the one left out.
                Dictionary<string, IEnumerable<string>> relationships = new Dictionary<string, IEnumerable<string>> { { "msm_Catchment", new[] { "ModelC1ParCID", "ModelC2ParCID" } } };

                return new RenameMuid(this, muid, newValue, relationships);
            }
            
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Gets the DB commands required for removing data of a given MUID from the table and anywhere it is referenced in the DataSource (table schema).
        /// </summary>
        /// <param name="muid">The MUID of the data to remove.</param>       
        /// <returns>DB commands required for removing the data.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // Null or empty MUIDs return no command, so callers must allow for null.
            if (string.IsNullOrEmpty(muid))
                return null;

            // This relationship map must stay the same as the one used for rename and
            // multi-delete, or some references would be missed.
            Dictionary<string, IEnumerable<string>> relationships = new Dictionary<string, IEnumerable<string>> { { "msm_Catchment", new[] { "ModelC1ParCID", "ModelC2ParCID" } } };


            return new Delete(this, muid, relationships);
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            Dictionary<string, IEnumerable<string>> relationships = new Dictionary<string, IEnumerable<string>> { { "msm_Catchment", new[] { "ModelC1ParCID", "ModelC2ParCID" } } };


            return new MultiDelete(this, muids, relationships);
        }

        /// <summary>
        /// Returns a unique muid for a new record.
        /// </summary>
        /// <returns>muid for a new record</returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("HParC_");
        }

        /// <summary>
        /// Creates a new record of data suitable for the underlying table structure in a DataSource.
        /// </summary>
        /// <param name="newMuid">If specified the created data will take this MUID, otherwise a unique MUID will be created.</param>
        /// <returns>IMUData.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given and is not checked for uniqueness here.
            string muid = newMuid ?? CreateUniqueMuid();

            msm_HParC data = new msm_HParC
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                Rfactor = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Rfactor"),
                Iloss = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Iloss"),
                Lagtime = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Lagtime"),
                Ctime = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Ctime"),
                InfiltrNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "InfiltrNo"),
                MaxCap = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxCap"),
                MinCap = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MinCap"),
                WetCond = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WetCond"),
                DryCond = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "DryCond")
            };

            return data;
        }

        /// <summary>
        /// Gets the row in the table associated with the specified MUID
        /// </summary>
        /// <param name="muid">the MUID of the row</param>
        /// <returns>an IRowData instance concerning the row</returns>
        public override IRowData GetRow(string muid)
        {
            // When the MUID is unknown, the previous contents of the buffer are returned
            // unchanged.
            msm_HParC hParC = (msm_HParC)Get(muid, false);
            if (hParC == null)
                return _currentRow;

            _currentRow.MUID = hParC.MUID;

            int colIndex = _columns.GetIndex("MUID");
            _currentRow.Data[colIndex] = hParC.MUID;

            colIndex = _columns.GetIndex("MaxCap");
            // Values are converted to user units and formatted with 4 as the precision argument.
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.MaxCap, 4);

            colIndex = _columns.GetIndex("Rfactor");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.Rfactor, 4);

            colIndex = _columns.GetIndex("Iloss");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.Iloss, 4);

            colIndex = _columns.GetIndex("Lagtime");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.Lagtime, 4);

            colIndex = _columns.GetIndex("InfiltrNo");
            _currentRow.Data[colIndex] = hParC.InfiltrNo.ToString(); 

            colIndex = _columns.GetIndex("MinCap");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.MinCap, 4);

            colIndex = _columns.GetIndex("WetCond");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.WetCond, 4);

            colIndex = _columns.GetIndex("DryCond");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.DryCond, 4);

            colIndex = _columns.GetIndex("Ctime");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParC.Ctime, 4);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }


        #endregion

        #region Protected

        /// <summary>
        /// Inserts multiple records into the table.
        /// </summary>
        /// <param name="data">The data to insert</param>
        /// <returns>The DB command to execute.</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is used to choose the record type, so an empty sequence throws.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_HParC);
        }

        /// <summary>
        /// Inserts a new record into the table
        /// </summary>
        /// <param name="msmData">A instance of an msm data type corresponding to a defined table in the DataSource (table schema). Contains the new record to insert.</param>
        /// <param name="command">The IDBCommand object to use for adding the data. Input command might have parameters attached which can be used.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            msm_HParC hParC = msmData as msm_HParC;

            _dataTables.DataSourceBase.Insert(hParC, ref command);
        }

        #endregion
    }

}
