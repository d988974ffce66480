/*
 * Defines a 27-column parameter table (an MUID key plus Wet, Storage, InfMax, InfMin, InfExpWet,
 * InfExpDry and Manning values) and converts between its typed msm_HParB records and string
 * display rows. The constructor registers the column definitions once. GetRow later finds those
 * columns by name and writes each value, as a user-unit string, into the shared _currentRow
 * buffer. New records come either from fixed literals in CreateDefaultRecords or from per-column
 * default lookups in CreateRowData, and inserts are passed on to the data source. Rename, delete
 * and multi-delete commands are each given a map naming msm_Catchment's ModelBParBID column as
 * foreign-key data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Binds BaseTable to msm_HParB records. The inherited fields _tableName, _columns, _currentRow
    /// and _dataTables are set up or used here.
    /// </summary>
    public class MsmHParBTable : BaseTable<msm_HParB>
    {
        /// <summary>
        /// Unit item shared by the five Wet and four Storage columns. It is written as a cast and
        /// held in one constant so every one of those column definitions gets the same value.
        /// </summary>
        private const eumItem LossDepthItem = (eumItem)100445;
        /// <summary>
        /// Unit item shared by the three InfMax and three InfMin columns.
        /// </summary>
        private const eumItem InfiltrationRateItem = (eumItem)100061;

        public MsmHParBTable()
        {
            // This name is passed to the scenario manager and to every AmeliaDefaultValues lookup
            // in CreateRowData, so it must match the stored table name.
            _tableName = "msm_HParB";

            // The first argument of each definition is the column key. GetRow's GetIndex calls and
            // CreateRowData's default lookups repeat these exact strings, so a key renamed here
            // must be renamed in both places.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false));
            // The Wet and Storage columns all use LossDepthItem as their unit item, so they
            // convert to user units the same way.
            _columns.Add(new ColumnDefinition("WetSteep", Resources.MsmHParBTable_Wet_Steep, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("WetFlat", Resources.MsmHParBTable__Wet_Flat, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("WetSmall", Resources.MsmHParBTable_Wet_Small, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("WetMedium", Resources.MsmHParBTable_Wet_Medium, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("WetLarge", Resources.MsmHParBTable_Wet_Large, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("StorageFlat", Resources.MsmHParBTable_Storage_Flat, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("StorageSmall", Resources.MsmHParBTable_Storage_Small, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("StorageMedium", Resources.MsmHParBTable_Storage_Medium, Resources.Parameters, DbType.Double, LossDepthItem, false));
            _columns.Add(new ColumnDefinition("StorageLarge", Resources.MsmHParBTable_Storage_Large, Resources.Parameters, DbType.Double, LossDepthItem, false));
            // The six infiltration max/min columns use InfiltrationRateItem rather than the
            // loss-depth item.
            _columns.Add(new ColumnDefinition("InfMaxSmall", Resources.MsmHParBTable_InfMax_Small, Resources.Parameters, DbType.Double, InfiltrationRateItem, false));
            _columns.Add(new ColumnDefinition("InfMaxMedium", Resources.MsmHParBTable_InfMax_Medium, Resources.Parameters, DbType.Double, InfiltrationRateItem, false));
            _columns.Add(new ColumnDefinition("InfMaxLarge", Resources.MsmHParBTable_InfMax_Large, Resources.Parameters, DbType.Double, InfiltrationRateItem, false));
            _columns.Add(new ColumnDefinition("InfMinSmall", Resources.MsmHParBTable_InfMin_Small, Resources.Parameters, DbType.Double, InfiltrationRateItem, false));
            _columns.Add(new ColumnDefinition("InfMinMedium", Resources.MsmHParBTable_InfMin_Medium, Resources.Parameters, DbType.Double, InfiltrationRateItem, false));
            _columns.Add(new ColumnDefinition("InfMinLarge", Resources.MsmHParBTable_InfMin_Large, Resources.Parameters, DbType.Double, InfiltrationRateItem, false));
            // The six InfExp columns use eumIItemUndefined, the same item as MUID, rather than a
            // unit item of their own.
            _columns.Add(new ColumnDefinition("InfExpWetSmall", Resources.MsmHParBTable_InfExpWet_Small, Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("InfExpWetMedium", Resources.MsmHParBTable_InfExpWet_Medium, Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("InfExpWetLarge", Resources.MsmHParBTable_InfExpWet_Large, Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("InfExpDrySmall", Resources.MsmHParBTable_InfExpDry_Small, Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("InfExpDryMedium", Resources.MsmHParBTable_InfExpDry_Medium, Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("InfExpDryLarge", Resources.MsmHParBTable_InfExpDry_Large, Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false));
            // The five Manning columns all use eumIManningsM.
            _columns.Add(new ColumnDefinition("ManningSteep", Resources.MsmHParBTable_Manning_Steep, Resources.Parameters, DbType.Double, eumItem.eumIManningsM, false));
            _columns.Add(new ColumnDefinition("ManningFlat", Resources.MsmHParBTable_Manning_Flat, Resources.Parameters, DbType.Double, eumItem.eumIManningsM, false));
            _columns.Add(new ColumnDefinition("ManningSmall", Resources.MsmHParBTable_Manning_Small, Resources.Parameters, DbType.Double, eumItem.eumIManningsM, false));
            _columns.Add(new ColumnDefinition("ManningMedium", Resources.MsmHParBTable_Manning_Medium, Resources.Parameters, DbType.Double, eumItem.eumIManningsM, false));
            _columns.Add(new ColumnDefinition("ManningLarge", Resources.MsmHParBTable_Manning_Large, Resources.Parameters, DbType.Double, eumItem.eumIManningsM, false));

            // Read only after all 27 definitions are added, so DefaultColumnCount equals exactly
            // the number of columns defined in this constructor.
            _columns.DefaultColumnCount = _columns.Count;

            // One string slot per defined column (27). GetRow writes into these slots by column
            // index and reuses this same array on every call.
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.MsmHParBTableDescription; }
        }

        public override string TableDisplayName
        {
            get { return Resources.HParBTableDisplayName; }
        }

        /// <summary>
        /// Hands a single record to the data source's Insert together with the caller's command,
        /// passed by ref.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The 'as' cast yields null for a record that is not an msm_HParB, and that null is
            // what reaches Insert.
            var pl = msmData as msm_HParB;
            _dataTables.DataSourceBase.Insert(pl, ref command);
        }
        
        /// <summary>
        /// Builds one command for a batch of records, passing the first record, cast to msm_HParB,
        /// alongside the whole sequence.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws on an empty sequence, so data must hold at least one item. Only the
            // first element is cast; the rest are passed through as they are.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_HParB);
        }

        /// <summary>
        /// Create a record with default values.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Runs before the insert, so the new record is added to whatever ClearRecords leaves
            // rather than alongside the previous rows.
            ClearRecords();

            // Unlike CreateRowData, these values are literals and not AmeliaDefaultValues lookups,
            // and no AltID is set on this record.
            var record = new msm_HParB
            {
                MUID = "-DEFAULT-",
                WetSteep = 0.00005,
                WetFlat = 0.00005,
                WetSmall = 0.00005,
                WetMedium = 0.00005,
                WetLarge = 0.00005,
                StorageFlat = 0.0006,
                StorageSmall = 0.001,
                StorageMedium = 0.001,
                StorageLarge = 0.002,
                InfMaxSmall = 1.00000000008e-06,
                InfMaxMedium = 1.00000000008e-05,
                InfMaxLarge = 2.00000000016e-05,
                InfMinSmall = 5.0000000004e-07,
                InfMinMedium = 1.00000000008e-06,
                InfMinLarge = 5.0000000004e-06,
                InfExpWetSmall = 0.0015,
                InfExpWetMedium = 0.0015,
                InfExpWetLarge = 0.0015,
                InfExpDrySmall = 0.000005,
                InfExpDryMedium = 0.00001,
                InfExpDryLarge = 0.00005,
                ManningSteep = 80,
                ManningFlat = 70,
                ManningSmall = 30,
                ManningMedium = 30,
                ManningLarge = 12
            };

            // Goes through the table's own Insert, which is expected to reach InsertSpecific
            // above.
            Insert(record);
        }

        /// <summary>
        /// Generates an MUID for a new row.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            // Uses the prefix "HParB_". The overload given the prefix picks a value not yet used
            // in this table.
            return CreateUniqueMuid("HParB_");
        }

        /// <summary>
        /// Builds, but does not insert, a new record filled with configured defaults.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // variable initialization
            string newMuidPar = newMuid ?? CreateUniqueMuid();
            // AltID comes from the scenario manager's current alternative for this table. Each
            // parameter is looked up by table name and column key, so a key missing from the
            // defaults affects only that field. For example, a call with newMuid null gets an
            // "HParB_"-prefixed MUID from CreateUniqueMuid, and WetSteep gets whatever value is
            // configured for ("msm_HParB", "WetSteep").
            return new msm_HParB
            {
                MUID = newMuidPar,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                WetSteep = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WetSteep"),
                WetFlat = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WetFlat"),
                WetSmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WetSmall"),
                WetMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WetMedium"),
                WetLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "WetLarge"),
                StorageFlat = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "StorageFlat"),
                StorageSmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "StorageSmall"),
                StorageMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "StorageMedium"),
                StorageLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "StorageLarge"),
                InfMaxSmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfMaxSmall"),
                InfMaxMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfMaxMedium"),
                InfMaxLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfMaxLarge"),
                InfMinSmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfMinSmall"),
                InfMinMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfMinMedium"),
                InfMinLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfMinLarge"),
                InfExpWetSmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfExpWetSmall"),
                InfExpWetMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfExpWetMedium"),
                InfExpWetLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfExpWetLarge"),
                InfExpDrySmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfExpDrySmall"),
                InfExpDryMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfExpDryMedium"),
                InfExpDryLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InfExpDryLarge"),
                ManningSteep = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ManningSteep"),
                ManningFlat = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ManningFlat"),
                ManningSmall = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ManningSmall"),
                ManningMedium = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ManningMedium"),
                ManningLarge = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ManningLarge")
            };
        }

        /// <summary>
        /// Gets the set value command.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="column">The column.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="coalescingValue"></param>
        /// <returns></returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Check if the column being changed is the ID column.
            if ((column == "MUID") && (!IsMUIDExist(newValue)))
            {
                // Lists the catchment column that holds this table's MUIDs, so the RenameMuid
                // command can also update the references to the old value.
                var tablesWithForeignKeyData = new Dictionary<string, IEnumerable<string>>
                {
                    { "msm_Catchment", new[] { "ModelBParBID" } }
                };
                // Reached only when the column is MUID and IsMUIDExist(newValue) is false.
                // Renaming to an MUID that already exists skips this branch.
                return new RenameMuid(this, muid, newValue, tablesWithForeignKeyData);
            }
            // Other columns, and MUID changes to a value that already exists, go to the base
            // implementation, with coalescingValue passed through unchanged.
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Returns a delete command for one record, or null when no MUID is given.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID yields no command at all, so callers must handle a null return.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Uses the same foreign-key map as the rename, so Delete is given the catchment column
            // that refers to this table.
            var tablesWithForeignKeyData = new Dictionary<string, IEnumerable<string>>
                {
                    { "msm_Catchment", new[] { "ModelBParBID" } }
                };
            // meh is returned as is. The command is only built here, not run.
            var meh = new Delete(this, muid, tablesWithForeignKeyData);
            return meh;
        }

        /// <summary>
        /// Builds one command that deletes all the listed MUIDs. Unlike GetDeleteCommand, there is
        /// no null or empty check here, so muids is passed to MultiDelete as given.
        /// </summary>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Same single-entry foreign-key map as in the rename and single delete.
            var tablesWithForeignKeyData = new Dictionary<string, IEnumerable<string>>
                {
                    { "msm_Catchment", new[] { "ModelBParBID" } }
                };
            var mmh = new MultiDelete(this, muids, tablesWithForeignKeyData);
            return mmh;
        }
        
        
        /// <summary>
        /// Gets the row for a specified ID.
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            // A direct cast, so a non-null result of another type throws InvalidCastException,
            // while null passes through to the check below.
            var par = (msm_HParB)Get(muid);
            // For an unknown MUID the shared row is returned without changes, still holding
            // whatever an earlier call wrote into it.
            if (par == null)
                return _currentRow;

            // The row's MUID property and its MUID data slot are both set, so the row is
            // identified by the record it now shows.
            _currentRow.MUID = par.MUID;

            // Indexes are looked up by key, not by position, so this code does not depend on the
            // order in which the constructor added the columns.
            var i = _columns.GetIndex("MUID");
            _currentRow.Data[i] = par.MUID;
            i = _columns.GetIndex("WetSteep");
            // Each value is converted through its own column definition, so the unit item chosen
            // in the constructor decides how the number is shown.
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.WetSteep);
            i = _columns.GetIndex("WetFlat");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.WetFlat);
            i = _columns.GetIndex("WetSmall");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.WetSmall);
            i = _columns.GetIndex("WetMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.WetMedium);
            i = _columns.GetIndex("WetLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.WetLarge);
            i = _columns.GetIndex("StorageFlat");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.StorageFlat);
            i = _columns.GetIndex("StorageSmall");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.StorageSmall);
            i = _columns.GetIndex("StorageMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.StorageMedium);
            i = _columns.GetIndex("StorageLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.StorageLarge);
            i = _columns.GetIndex("InfMaxSmall");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfMaxSmall);
            i = _columns.GetIndex("InfMaxMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfMaxMedium);
            i = _columns.GetIndex("InfMaxLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfMaxLarge);
            i = _columns.GetIndex("InfMinSmall");
            // Only InfMinSmall passes the extra argument 7 to GetValueInUserUnitAsString; every
            // other column uses the one-argument form.
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfMinSmall, 7);
            i = _columns.GetIndex("InfMinMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfMinMedium);
            i = _columns.GetIndex("InfMinLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfMinLarge);
            i = _columns.GetIndex("InfExpWetSmall");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfExpWetSmall);
            i = _columns.GetIndex("InfExpWetMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfExpWetMedium);
            i = _columns.GetIndex("InfExpWetLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfExpWetLarge);
            i = _columns.GetIndex("InfExpDrySmall");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfExpDrySmall);
            i = _columns.GetIndex("InfExpDryMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfExpDryMedium);
            i = _columns.GetIndex("InfExpDryLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.InfExpDryLarge);
            i = _columns.GetIndex("ManningSteep");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.ManningSteep);
            i = _columns.GetIndex("ManningFlat");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.ManningFlat);
            i = _columns.GetIndex("ManningSmall");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.ManningSmall);
            i = _columns.GetIndex("ManningMedium");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.ManningMedium);
            i = _columns.GetIndex("ManningLarge");
            _currentRow.Data[i] = ((ColumnDefinition)_columns[i]).GetValueInUserUnitAsString(par.ManningLarge);
            
            // After the built-in slots are filled, the row goes to
            // FillRowValuesForUserDefinedColumns, and its result is what the caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
