/*
 * Defines the m_Measurement table, whose rows link a time series file and item to a measurement
 * station. Rows are created with an "M_" prefixed MUID and the current alternative's AltID, and
 * GetRow copies a stored row into one shared display buffer. Validation checks that
 * MeasurementStationID is filled and names an existing m_Station row. PrepareTableForValidation
 * and CleanupTableForValidation bracket a validation run: between them station lookups use a
 * cached set, and outside them each row queries the m_Station table directly.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    #region using
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.DataModule.Properties;
    using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
    using LANNOLOR.Amelia.SharedComponents;
    using DataSource.DataTypes;
    #endregion

    /// <summary>
    /// This table defines new entities in the model database, called 'm_Measurement'. It can be used 
    /// to create and edit data in the table, and to create and delete rows within it.
    /// </summary>

    internal class MMeasurementTable : BaseTable<m_Measurement>
    {
        /// <summary>
        /// Used to determine if m_Station ids are correct
        /// </summary>
        private HashSet<string> _stationIDs;

        /// <summary>
        /// Column order here fixes each column's index in _currentRow.Data, and DefaultColumnCount
        /// is taken right after the four built-in columns so it counts exactly them.
        /// </summary>
        public MMeasurementTable()
        {
            _tableName = "m_Measurement";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("MeasurementStationID", Resources.MMeasurementTable_Mesurestation_ID, Resources.Location, DbType.String));
            _columns.Add(new ColumnDefinition("TSFileName", Resources.MMeasurementTable_dfs0_file, Resources.MMeasurementTable_Data, DbType.String, 255));
            _columns.Add(new ColumnDefinition("TSItemName", Resources.MMeasurementTable_dfs0_item, Resources.MMeasurementTable_Data, DbType.String));
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        #region ITable Members

        /// <summary>
        /// The table description (used for menu)
        /// </summary>
        public override string Description
        {
            get { return Resources.MeasurementTableDisplayName; }
        }

        /// <summary>
        /// Displayname, which will also be used in gui
        /// </summary>
        public override string TableDisplayName
        {
            get { return Resources.MeasurementTableDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var m = msmData as m_Measurement;
            _dataTables.DataSourceBase.Insert(m, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The sequence must hold at least one element, because First() throws on an empty
            // sequence; the first item, cast to m_Measurement, is passed along with the whole set.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_Measurement);
        }

        /// <summary>
        /// Create a unique MUID
        /// </summary>
        /// <returns>A unique MUID</returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("M_");
        }

        /// <summary>
        /// Creates a new instance of a table row data
        /// </summary>
        /// <param name="newMuid">The row id</param>
        /// <returns>IRowData</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation, so an empty string is kept as the MUID.
            string muid = newMuid == null ? CreateUniqueMuid() : newMuid;
            var measurement = new m_Measurement
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
            return measurement;
        }

        /// <summary>
        /// Every call fills and returns the same _currentRow object; for an unknown muid it is
        /// returned untouched, still holding whatever the previous call wrote.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var row = (m_Measurement)Get(muid);
            if (row == null)
                return _currentRow;
            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            string colName = "MeasurementStationID";
            _currentRow.Data[_columns.GetIndex(colName)] = row.MeasurementStationID;
            colName = "TSFileName";
            _currentRow.Data[_columns.GetIndex(colName)] = row.TSFileName;
            colName = "TSItemName";
            _currentRow.Data[_columns.GetIndex(colName)] = row.TSItemName;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #region IValidatable Members

        /// <summary>
        /// Loads all station MUIDs once so DoValidateRow can do set lookups instead of one table
        /// query per row; the base preparation runs after the set is built.
        /// </summary>
        internal override void PrepareTableForValidation()
        {
            // Get all m_Stations muids
            List<string> stationMUIDs = _dataTables["m_Station"].GetMUIDs();

            // Add all m_Station muids to a hash set for fast lookup
            _stationIDs = new HashSet<string>();
            foreach (string muid in stationMUIDs)
            {
                _stationIDs.Add(muid);
            }
            base.PrepareTableForValidation();
        }

        internal override void CleanupTableForValidation()
        {
            // With the set cleared, DoValidateRow falls back to asking the m_Station table per
            // row.
            _stationIDs = null;
            base.CleanupTableForValidation();
        }


        protected override bool DoValidateRow(IMUData row)
        {
            var msmData = row as m_Measurement;
            // Rows of another type pass without any check here or in the base validation.
            if (msmData == null)
                return true;

            var result = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(msmData.MeasurementStationID))
            {
                result.Add("MeasurementStationID", string.Format(Resources.MuTable_ID_should_not_be_empty, Resources.CS_Station));
            }
            else
            {
                // For example, with the cached set holding "S1" and "S2", a row with station "S2"
                // passes and one with "S9" gets the invalid-ID message.
                bool exists = _stationIDs == null ? _dataTables["m_Station"].IsMuidExistInActive(msmData.MeasurementStationID) : _stationIDs.Contains(msmData.MeasurementStationID);
                if (!exists)
                {
                    result.Add("MeasurementStationID", string.Format(Resources.MuTable_ID_is_invalid, Resources.CS_Station));
                }
            }
            if (result.Count > 0)
                validationInfo.Add(row.MUID, result);
            // Because of the short-circuit, base validation runs only when this table's own checks
            // found nothing; any messages were already stored under the row's MUID.
            return result.Count == 0 && base.DoValidateRow(row);
        }
        #endregion
        #endregion
    }
}
