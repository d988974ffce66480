/*
 * Defines the table wrapper for RDII parameter records of type msm_HParRDII on top of BaseTable.
 * The constructor declares the ordered column definitions, grouped into display categories and
 * tied to unit items. The overrides build new records from AmeliaDefaultValues and the current
 * alternative, read a stored record back as a string row, and produce insert, rename and delete
 * commands. GetRow writes into the shared _currentRow buffer sized in the constructor, so the
 * column list and that array must stay in step. Rename and delete commands receive a map naming
 * msm_Catchment.ParRdiiID as the place where this table's MUIDs are referenced.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class MsmHParRdiiTable.
    /// </summary>
    public class MsmHParRdiiTable : BaseTable<msm_HParRDII>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MsmHParRdiiTable"/> class.
        /// </summary>
        public MsmHParRdiiTable()
        {
            // The table name is also the lookup key passed to AmeliaDefaultValues and
            // ScenarioManager in CreateRowData, so changing it changes which defaults and which
            // alternative are found.
            _tableName = "msm_HParRDII";

            // MUID is added first, in its own identification category, so its index is 0; GetRow
            // still finds it by name rather than relying on that position.
            var categoryMuid = Properties.Resources.DataTable_Identification;
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, categoryMuid, DbType.String, eumItem.eumIItemNull));

            // Columns are added in display order, and the category variable is reassigned before
            // each later group, so every column takes the category most recently assigned.
            var category = Properties.Resources.MsmHParRdiiTable_Main_parameters;
            _columns.Add(new ColumnDefinition("Umax", Properties.Resources.MsmHParRdiiTable_Surface_storage_Umax_, category, DbType.Double, eumItem.eumISurfStorage_OF0));
            _columns.Add(new ColumnDefinition("Lmax", Properties.Resources.MsmHParRdiiTable_Root_zone_storage_Lmax_, category, DbType.Double, eumItem.eumISurfStorage_OF0));
            // Cqof, GwCarea and the three threshold columns share the same unit item.
            _columns.Add(new ColumnDefinition("Cqof", Properties.Resources.MsmHParRdiiTable_Overland_coefficients_CQof_, category, DbType.Double, (eumItem)100293));
            _columns.Add(new ColumnDefinition("GwCarea", Properties.Resources.MsmHParRdiiTable_Groundwater_coefficient_Carea_, category, DbType.Double, (eumItem)100293));
            // The three time-constant columns share one unit item, so any change to it applies to
            // all three.
            _columns.Add(new ColumnDefinition("Ck", Properties.Resources.MsmHParRdiiTable_TC_overland_flow_CK_, category, DbType.Double, (eumItem)100163));
            _columns.Add(new ColumnDefinition("Ckif", Properties.Resources.MsmHParRdiiTable_TC_interflow_CKif_, category, DbType.Double, (eumItem)100163));
            _columns.Add(new ColumnDefinition("Ckbf", Properties.Resources.MsmHParRdiiTable_TC_baseflow_BF_, category, DbType.Double, (eumItem)100163));
            // SnowmeltNo is the only Int32 column and uses the boolean overload instead of a unit
            // item; GetRow therefore formats it with ToString rather than through the column
            // definition.
            _columns.Add(new ColumnDefinition("SnowmeltNo", Properties.Resources.MsmHParRdiiTable_Snowmelt, category, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("SnowmeltC", Properties.Resources.MsmHParRdiiTable_Snowmelt_C, category, DbType.Double, eumItem.eumISnowCover));

            category = Properties.Resources.MsmHParRdiiTable_Threshold_parameters;
            _columns.Add(new ColumnDefinition("Tof", Properties.Resources.MsmHParRdiiTable_Overland_Tof_, category, DbType.Double, (eumItem)100293));
            _columns.Add(new ColumnDefinition("Tif", Properties.Resources.MsmHParRdiiTable_TC_interflow_Tif_, category, DbType.Double, (eumItem)100293));
            _columns.Add(new ColumnDefinition("Tg", Properties.Resources.MsmHParRdiiTable_TC_baseflow_Tg_, category, DbType.Double, (eumItem)100293));

            category = Properties.Resources.Initial_conditions;
            // The two initial storages reuse the unit item of Umax and Lmax, so initial and
            // maximum storage values are shown in the same unit.
            _columns.Add(new ColumnDefinition("InitU", Properties.Resources.MsmHParRdiiTable_Surface_storage_U_, category, DbType.Double, eumItem.eumISurfStorage_OF0));
            _columns.Add(new ColumnDefinition("InitL", Properties.Resources.MsmHParRdiiTable_Root_zone_moisture_InitL_, category, DbType.Double, eumItem.eumISurfStorage_OF0));
            _columns.Add(new ColumnDefinition("InitGwl", Properties.Resources.MsmHParRdiiTable_Groundwater_depth_Gwl_, category, DbType.Double, eumItem.eumIGroundWaterDepth));
            _columns.Add(new ColumnDefinition("InitOf", Properties.Resources.MsmHParRdiiTable_Overland_flow_Of_, category, DbType.Double, eumItem.eumIOF1_Flow));
            _columns.Add(new ColumnDefinition("InitIf", Properties.Resources.MsmHParRdiiTable_Interflow_If_, category, DbType.Double, eumItem.eumIIF1_Flow));

            category = Properties.Resources.MsmHParRdiiTable_Groudwater_parameters;
            _columns.Add(new ColumnDefinition("GwSy", Properties.Resources.MsmHParRdiiTable_Special_yield_GwSy_, category, DbType.Double, (eumItem)100375));
            _columns.Add(new ColumnDefinition("GwLmin", Properties.Resources.MsmHParRdiiTable_Min__GW_depth_GwLmin_, category, DbType.Double, eumItem.eumIGroundWaterDepth));

            // Still in the groundwater category, since category is not reassigned after GwLmin.
            _columns.Add(new ColumnDefinition("GWLbf0", Properties.Resources.MsmHParRdiiTable_Max__GW_depth_causing_baseflow_GWLbf0_, category, DbType.Double, eumItem.eumIGroundWaterDepth));
            _columns.Add(new ColumnDefinition("GWLfl1", Properties.Resources.MsmHParRdiiTable_GW_Depth_for_Unit_Capilary_Flux_GWLfl1_, category, DbType.Double, eumItem.eumIGroundWaterDepth));

            // Set after the last Add, so it counts all 22 built-in columns: 1 identification, 9
            // main, 3 threshold, 5 initial and 4 groundwater.
            _columns.DefaultColumnCount = _columns.Count;

            // The row buffer is sized once, here, to the built-in column count; GetRow writes into
            // it by column index, so each built-in column must be added before this line.
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        #region Overrides of BaseTable<msm_HParRDII>

        /// <summary>
        /// Gets a description of the table
        /// </summary>
        public override string Description
        {
            // The text comes from localized resources rather than a literal, so it follows the
            // resource culture.
            get { return Properties.Resources.MsmHParRdiTableDescription; }
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        /// <value>the table display name.</value>
        public override string TableDisplayName
        {
            get
            {
                return Properties.Resources.HParRdiTableDisplayName;
            }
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
            // RenameMuid is used only when the MUID column is set to a value not already present;
            // setting MUID to an existing value, or setting any other column, falls through to the
            // base command.
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                // Names msm_Catchment.ParRdiiID as the column holding this table's MUID, so the
                // rename command is given the referencing location along with the row.
                Dictionary<string, IEnumerable<string>> relationships = new Dictionary<string, IEnumerable<string>> { { "msm_Catchment", new[] { "ParRdiiID" } } };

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
            // A null or empty MUID yields no command at all, so callers must handle a null return.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Same relationship map as the rename and multi-delete paths; the three maps must be
            // kept in step if another table starts referencing this one.
            Dictionary<string, IEnumerable<string>> relationships = new Dictionary<string, IEnumerable<string>> { { "msm_Catchment", new[] { "ParRdiiID" } } };

            return new Delete(this, muid, relationships);
        }

        /// <summary>
        /// Gets the multi delete command.
        /// </summary>
        /// <param name="muids">The muids.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Unlike the single delete, the list is not checked for null or empty before the
            // command is built.
            Dictionary<string, IEnumerable<string>> relationships = new Dictionary<string, IEnumerable<string>> { { "msm_Catchment", new[] { "ParRdiiID" } } };

            return new MultiDelete(this, muids, relationships);
        }

        /// <summary>
        /// Inserts a new record into the table
        /// </summary>
        /// <param name="msmData">A instance of an msm data type corresponding to a defined table in the DataSource (table schema). Contains the new record to insert.</param>
        /// <param name="command">The IDBCommand object to use for adding the data. Input command might have parameters attached which can be used.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as-cast gives null when a different data type is passed, and that null is handed
            // straight to Insert.
            msm_HParRDII msm_HParRdii = msmData as msm_HParRDII;

            _dataTables.DataSourceBase.Insert(msm_HParRdii, ref command);
        }

        /// <summary>
        /// Inserts multiple records into the table.
        /// </summary>
        /// <param name="data">The data to insert</param>
        /// <returns>The DB command to execute.</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is passed as a typed sample so the data source's MultiInsert
            // receives the record type; an empty sequence makes First throw
            // InvalidOperationException before anything is sent.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_HParRDII);
        }

        /// <summary>
        /// Create default records in the table.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Existing records are cleared first, so after this call the table holds only the one
            // default record.
            ClearRecords();

            // Only the MUID comes from a separate default lookup; every other field comes from
            // CreateRowData, so the default record and freshly created rows carry the same values.
            IMUData data = CreateRowData(AmeliaDefaultValues.GetDefaultValueString(_tableName, "MUID"));
            Insert(data, null); 
        }
       
        /// <summary>
        /// Returns a unique muid for a new RDII parameters record.
        /// </summary>
        /// <returns>muid for new RDII parameters</returns>
        public override string CreateUniqueMuid()
        {
            // Fixes the prefix for generated MUIDs; the base overload taking a prefix produces the
            // unique name.
            return CreateUniqueMuid("HParRdii_");
        }

        /// <summary>
        /// Creates a new record of data suitable for the underlying table structure in a DataSource.
        /// </summary>
        /// <param name="newMuid">If specified the created data will take this MUID, otherwise a unique MUID will be created.</param>
        /// <returns>IMUData.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given, without an existence check; only null makes a new
            // unique one.
            string muid = newMuid ?? CreateUniqueMuid();

            // The record is built in memory only and stamped with the AltID of the current
            // alternative for this table; nothing is stored until it is passed to Insert.
            msm_HParRDII data = new msm_HParRDII
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                Umax = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Umax"),
                Lmax = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Lmax"),
                Cqof = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Cqof"),
                GwCarea = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GwCarea"),
                Ck = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Ck"),
                Ckif = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Ckif"),
                Ckbf = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Ckbf"),
                SnowmeltNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SnowmeltNo"),
                SnowmeltC = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "SnowmeltC"),
                Tof = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Tof"),
                Tif = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Tif"),
                Tg = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Tg"),
                InitU = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitU"),
                InitL = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitL"),
                InitGwl = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitGwl"),
                InitOf = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitOf"),
                InitIf = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitIf"),
                GwSy = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GwSy"),
                GwLmin = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GwLmin"),
                GWLbf0 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GWLbf0"),
                GWLfl1 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GWLfl1")
            };

            // The result is typed as IMUData, so callers cast back to msm_HParRDII to read
            // individual fields.
            return data;
        }

        /// <summary>
        /// Gets the row in the table associated with the specified MUID
        /// </summary>
        /// <param name="muid">the MUID of the row</param>
        /// <returns>an IRowData instance concerning the row</returns>
        public override IRowData GetRow(string muid)
        {
            // The explicit cast accepts null but throws InvalidCastException if Get returns some
            // other type.
            msm_HParRDII hParRdii = (msm_HParRDII)Get(muid, false);
            // When no record is found, the buffer is returned unchanged, so the caller sees
            // whatever the previous call left in it.
            if (hParRdii == null)
                return _currentRow;

            // The same _currentRow instance is returned on every call, so a result kept from an
            // earlier call is overwritten by this one.
            _currentRow.MUID = hParRdii.MUID;

            // Each index is looked up by column name, so reordering the Add calls in the
            // constructor does not break this mapping.
            int colIndex = _columns.GetIndex("MUID");
            _currentRow.Data[colIndex] = hParRdii.MUID;

            colIndex = _columns.GetIndex("Umax");
            // Each double is formatted by the definition of its own column, so the unit item
            // declared in the constructor governs the shown unit; 4 is passed as the second
            // argument for every double column.
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Umax, 4);

            colIndex = _columns.GetIndex("Lmax");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Lmax, 4);

            colIndex = _columns.GetIndex("Cqof");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Cqof, 4);

            colIndex = _columns.GetIndex("GwCarea");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.GwCarea, 4);

            colIndex = _columns.GetIndex("Ck");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Ck, 4);

            colIndex = _columns.GetIndex("Ckif");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Ckif, 4);

            colIndex = _columns.GetIndex("Ckbf");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Ckbf, 4);

            colIndex = _columns.GetIndex("SnowmeltNo");
            _currentRow.Data[colIndex] = hParRdii.SnowmeltNo.ToString();

            colIndex = _columns.GetIndex("SnowmeltC");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.SnowmeltC, 4);

            colIndex = _columns.GetIndex("Tof");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Tof, 4);

            colIndex = _columns.GetIndex("Tif");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Tif, 4);

            colIndex = _columns.GetIndex("Tg");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.Tg, 4);

            colIndex = _columns.GetIndex("InitU");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.InitU, 4);

            colIndex = _columns.GetIndex("InitL");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.InitL, 4);

            colIndex = _columns.GetIndex("InitGwl");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.InitGwl, 4);

            colIndex = _columns.GetIndex("InitOf");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.InitOf, 4);

            colIndex = _columns.GetIndex("InitIf");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.InitIf, 4);

            colIndex = _columns.GetIndex("GwSy");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.GwSy, 4);

            colIndex = _columns.GetIndex("GwLmin");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.GwLmin, 4);

            colIndex = _columns.GetIndex("GWLbf0");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.GWLbf0, 4);

            colIndex = _columns.GetIndex("GWLfl1");
            _currentRow.Data[colIndex] = ((ColumnDefinition)_columns[colIndex]).GetValueInUserUnitAsString(hParRdii.GWLfl1, 4);

            // The buffer, with all built-in columns filled, is passed to
            // FillRowValuesForUserDefinedColumns, and its result is what the caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion
    }
}
