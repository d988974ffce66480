using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation.Default;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// The MIKE+ msm_LTSInit table.
    /// </summary>
    [DataContract]
    [DataTableType(DataTableContainer.eDataTableType.Document)]
    [DataTableImmutable]
    internal class MsmLTSInit : BaseTable<msm_LTSInit>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MsmLTSInit()
        {
            _tableName = "msm_LTSInit";

            // MUID uses the short constructor form with no caption or group, unlike the other
            // columns.
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            // The hot start file name is limited to 255 characters by its column definition.
            _columns.Add(new ColumnDefinition("HotStartFilename", Resources.MsmLTSInit_Hot_start_file, Resources.DataTable_Misc, DbType.String, 255, true));
            _columns.Add(new ColumnDefinition("InitDate", Resources.MsmLTSInit_Date, Resources.DataTable_Misc, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false, false));
            // InitFrom and InitTo carry a water level unit, so GetRow shows them converted to the
            // user's unit.
            _columns.Add(new ColumnDefinition("InitFrom", Resources.From, Resources.DataTable_Misc, DbType.Double, eumItem.eumIwaterLevel, false, false, false, false));
            _columns.Add(new ColumnDefinition("InitTo", Resources.MsmLTSInit_To, Resources.DataTable_Misc, DbType.Double, eumItem.eumIwaterLevel, false, false, false, false));

            _columns.DefaultColumnCount = _columns.Count;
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
                return Resources.Initial_conditions;
            }
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        /// <value>The table display name.</value>
        public override string TableDisplayName
        {
            get { return Resources.Initial_conditions; }
        }

        /// <summary>
        /// Inserts multiple DataObject's in one SQL command. (OBS: Must not insert duplicate keys).
        /// </summary>
        /// <param name="data">The MSM data.</param>
        /// <returns>The insert command.</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element sets the record type for the whole batch, so an empty sequence
            // throws and keys must not repeat.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSInit);
        }

        /// <summary>
        /// Inserts the specified MSM data.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_LTSInit;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        /// <summary>
        /// Creates an unique MUID.
        /// </summary>
        /// <returns>
        /// System.String.
        /// </returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("LTS_IC_");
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

            // Only InitFrom and InitTo get table defaults; InitDate stays unset and shows as "-"
            // until entered.
            return new msm_LTSInit()
            {
                MUID = tmpMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                InitFrom = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitFrom"),
                InitTo = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InitTo"),
            };
        }

        /// <summary>
        /// Gets a row in the database by muid.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData object, or null if no row with the given muid.</returns>
        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_LTSInit;

            if (data == null)
            {
                return null;
            }

            _currentRow.MUID = data.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;
            // A missing date is shown as "-" instead of an empty cell; a set date uses the current
            // culture's short date form, so the text differs between machines.
            _currentRow.Data[_columns.GetIndex("InitDate")] = !data.InitDate.HasValue ? "-" : data.InitDate.Value.ToShortDateString();
            _currentRow.Data[_columns.GetIndex("HotStartFilename")] = data.HotStartFilename;
            _currentRow.Data[_columns.GetIndex("InitFrom")] = _columns["InitFrom"].GetValueInUserUnitAsString(data.InitFrom);
            _currentRow.Data[_columns.GetIndex("InitTo")] = _columns["InitTo"].GetValueInUserUnitAsString(data.InitTo);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
