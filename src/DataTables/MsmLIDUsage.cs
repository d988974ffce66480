/*
 * Maps the msm_LIDusage table between stored msm_LIDusage records and string rows for display. The
 * constructor registers the columns in a fixed order, which fixes each column's index, and sizes
 * the single row buffer `_currentRow` to match. The insert paths hand records to the data source.
 * CreateRowData builds an unsaved record on the current alternative with default values. GetRow
 * fills `_currentRow` with one record's values as strings and returns that same buffer on every
 * successful call, so a caller must copy the values before calling GetRow again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation;


namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// The MIKE+ msm_LIDusage table.
    /// </summary>
    [DataContract]
    [DataTableType(DataTableContainer.eDataTableType.Document)]
    [DataTableImmutable]
    internal class MsmLIDUsage : BaseTable<msm_LIDusage>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MsmLIDUsage()
        {
            // The table name is also the key for the default-value lookups and the
            // current-alternative lookup in CreateRowData.
            _tableName = "msm_LIDusage";

            // The order of these Add calls fixes the index that GetIndex returns, and GetRow
            // writes into `_currentRow.Data` at that index.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.MsmLIDUsage_ID_and_connectivity, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("CatchmentID", Resources.Catchment_ID, Resources.MsmLIDUsage_ID_and_connectivity, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("LidID", Resources.MsmLIDUsage_LID_control_ID, Resources.MsmLIDUsage_ID_and_connectivity, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // IncludeNo and CollectingNo are integer-coded columns. GetRow writes them as plain
            // integer strings, with no unit conversion.
            _columns.Add(new ColumnDefinition("IncludeNo", Resources.MsmLIDUsage_Include, Resources.MsmLIDUsage_ID_and_connectivity, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ReplicateNumber", Resources.MsmLIDUsage_Replicate_number, Resources.MsmLIDUsage_Deployment_parameters, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("CollectingNo", Resources.MsmLIDUsage_Collecting_type, Resources.MsmLIDUsage_Deployment_parameters, DbType.Int32, true));
            // The unit item given here (area, percentage or watershed width) is what
            // GetValueInUserUnitAsString uses in GetRow to convert a stored value into the user's
            // unit.
            _columns.Add(new ColumnDefinition("CollectingArea", Resources.MsmLIDUsage_Collecting_area, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIArea,false,false,false,false));
            _columns.Add(new ColumnDefinition("CollectingAreaPercent", Resources.MsmLIDUsage_Collecting_area_percent, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIPercentage, false, false, false, false));
            _columns.Add(new ColumnDefinition("UnitArea", Resources.MsmLIDUsage_Unit_area, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIArea, false, false, false, false));
            _columns.Add(new ColumnDefinition("UnitAreaPercent", Resources.MsmLIDUsage_Unit_area_percent, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIPercentage, false, false, false, false));
            _columns.Add(new ColumnDefinition("Width", Resources.Width, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIWatershedWidth, false, false, false, false));

            // These three initial-saturation percentages are the only fields besides Width that
            // CreateRowData seeds from the defaults.
            _columns.Add(new ColumnDefinition("InitSatSurface", Resources.MsmLIDUsage_Initial_surface_saturation, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIPercentage, false, false, false, false));
            _columns.Add(new ColumnDefinition("InitSatSoil", Resources.MsmLIDUsage_Initial_soil_saturation, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIPercentage, false, false, false, false));
            _columns.Add(new ColumnDefinition("InitSatStorage", Resources.MsmLIDUsage_Initial_storage_saturation, Resources.MsmLIDUsage_Deployment_parameters, DbType.Double, eumItem.eumIPercentage, false, false, false, false));

            // Records the 14 columns defined here as the default set, so any columns added later
            // can be told apart from them.
            _columns.DefaultColumnCount = _columns.Count;
            // One string slot for each of the 14 columns. Every later GetRow call writes into this
            // same array.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		public override string Description
        {
            get
            {
                // The description and the display name both return the same resource string.
                return Resources.LIDusageDisplayName;
            }
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        /// <value>The table display name.</value>
        public override string TableDisplayName
        {
            get
            {
                return Resources.LIDusageDisplayName;
            }
        }

        /// <summary>
        /// Inserts the specified MSM data.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_LIDusage;

            // The record goes to the data source together with the caller's command reference,
            // which the call may replace.
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item serves as a typed sample for MultiInsert. First throws on an empty
            // sequence, so `data` must hold at least one item.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LIDusage);
        }

        /// <summary>
        /// Creates an unique MUID.
        /// </summary>
        /// <returns>
        /// System.String.
        /// </returns>
        public override string CreateUniqueMuid()
        {
            // Delegates to the base overload, using "Deploy_" as the prefix for new IDs.
            return CreateUniqueMuid("Deploy_");
        }

        /// <summary>
        /// Creates a new IMUData object on the current scenario/alternative.
        /// The IMUData object is in memory only, and therefore does not existing in the model before a call to a "Save".
        /// </summary>
        /// <param name="newMuid">The new ModelObject ID.</param>
        /// <returns>IMUData object</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // If newMuid is null (not supplied), then a new (unique) MIKE URBAN ID (MUID) is created.
            var tmpMuid = newMuid ?? CreateUniqueMuid();


            // AltID ties the new record to the scenario's current alternative. Only Width and the
            // three initial-saturation fields receive defaults here; CatchmentID, LidID and the
            // area fields are left unset.
            return new msm_LIDusage()
            {
                MUID = tmpMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                Width = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Width"),
                InitSatSoil = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitSatSoil"),
                InitSatStorage = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitSatStorage"),
                InitSatSurface = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitSatSurface"),
            };
        }

        /// <summary>
        /// Gets a row in the database by muid.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData object, or null if no row with the given muid.</returns>
        public override IRowData GetRow(string muid)
        {
            // Get returns nothing for an unknown MUID, and the `as` cast also gives null if the
            // record is of another type. Either way the method returns null below.
            var data = Get(muid) as msm_LIDusage;

            // With no matching row null is returned, so callers never see values left in the
            // shared buffer from the previous successful lookup.
            if (data == null)
            {
                return null;
            }

            // The MUID is stored both on the row object and in its MUID data column.
            _currentRow.MUID = data.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;

            var columnName = "UnitArea";
            // The stored value is converted to the unit of the column's eumIArea item, as set in
            // the user's unit settings, and then formatted as a string.
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.UnitArea);

            columnName = "UnitAreaPercent";
            // Percent columns go through the same conversion, using the eumIPercentage item.
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.UnitAreaPercent);

            columnName = "CollectingArea";
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.CollectingArea);

            columnName = "CollectingAreaPercent";
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.CollectingAreaPercent);

            columnName = "Width";
            // Width is converted using its watershed-width unit item.
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.Width);

            columnName = "InitSatSurface";
            // The three saturation values are written the same way, each with its own percentage
            // column definition.
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.InitSatSurface);

            columnName = "InitSatSoil";
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.InitSatSoil);

            columnName = "InitSatStorage";
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(data.InitSatStorage);

            columnName = "ReplicateNumber";
            // ReplicateNumber is defined as an Int32 column with no unit item, so it is written as
            // a plain number string.
            _currentRow.Data[_columns.GetIndex(columnName)] = Convert.ToString(data.ReplicateNumber);

            columnName = "IncludeNo";
            // Integer type codes are written as the raw number, not as a label.
            _currentRow.Data[_columns.GetIndex(columnName)] = Convert.ToString(data.IncludeNo);

            columnName = "CollectingNo";
            _currentRow.Data[_columns.GetIndex(columnName)] = Convert.ToString(data.CollectingNo);

            columnName = "CatchmentID";
            // The ID strings are copied as they are, with no conversion.
            _currentRow.Data[_columns.GetIndex(columnName)] = data.CatchmentID;

            columnName = "LidID";
            _currentRow.Data[_columns.GetIndex(columnName)] = data.LidID;

            // The base class fills in the values of any user-defined columns and returns the row.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

    }
}
