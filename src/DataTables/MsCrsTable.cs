/*
 * Defines the ms_CRS table: its column layout, how new rows are built, how a stored row is shown
 * as strings, and which commands handle deletes and edits. New rows get a "Crs_"-prefixed MUID,
 * the AltID of the current alternative, and default AllowRecalculation and TypeNo values. Deleting
 * a row cascades to ms_CRSD rows whose CrsId matches and to msm_Link through its CrsID column.
 * Renaming the MUID goes through RenameMuid so that ms_CRSD, ms_ProcessedCRSD and msm_Link follow
 * the new name. Every other edit goes to the base table's set-value command.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Tracing;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsCrsTable : BaseTable<ms_CRS>
    {
        public MsCrsTable()
        {
            _tableName = "ms_CRS";

            // MUID is always used
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            // Allow Recalculation
            _columns.Add(new ColumnDefinition("AllowRecalculation", DbType.Int32, true));

            // TypeNo
            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.DataTable_Description, DbType.Int32, true, false, null));

            //Description
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));


            // initial setup
            _columns.DefaultColumnCount = _columns.Count;
            // Both values are read from _columns.Count, so these lines must stay after the last
            // Add or the missing columns will not be counted.
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as-cast selects the ms_CRS overload of Insert on the data source.
            var row = msmData as ms_CRS;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element only selects the ms_CRS overload of MultiInsert, and an empty
            // sequence makes First throw InvalidOperationException.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_CRS);
        }
        /// <summary>
        /// Gets or sets the name of the table display.
        /// </summary>
        public override string TableDisplayName
        {
            get { return Resources.MsCRSTableDisplayName; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public override string Description
        {
            get { return Resources.MsCrsTableDescription; }
        }

        /// <summary>
        /// Creates a unique identifying string
        /// </summary>
        /// <returns></returns>
        public override string CreateUniqueMuid()
        {
            // The "Crs_" prefix is passed to the base overload that builds the unique identifier.
            return CreateUniqueMuid("Crs_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">the new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A MUID supplied by the caller is used as it is, and one is generated only when the
            // argument is null.
            string myNewMuid = newMuid ?? CreateUniqueMuid();
            var row = new ms_CRS
            {
                MUID = myNewMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                AllowRecalculation = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "AllowRecalculation"),
                TypeNo=AmeliaDefaultValues.GetDefaultValueInt(_tableName,"TypeNo")
            };

            return row;
        }

        /// <summary>
        /// Gets a value indicating whether this instance validationRequired.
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
            var row = (ms_CRS)Get(muid);
            if (null == row)
            {
                // With no matching row, the shared _currentRow is returned holding whatever the
                // previous call left in it.
                return _currentRow;
            }

            // _currentRow is one buffer reused on every call, so the next GetRow overwrites the
            // object returned by this one.
            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("AllowRecalculation")] = row.AllowRecalculation.ToString();
            _currentRow.Data[_columns.GetIndex("TypeNo")] = row.TypeNo.ToString();
            _currentRow.Data[_columns.GetIndex("Description")] = row.Description;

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
            // Child rows in ms_CRSD are found by a CrsId equal to this muid, and msm_Link is
            // passed in the spatial-table dictionary and matched on CrsID.
            var deleteTables = new Dictionary<string, IEnumerable<string>> { { "ms_CRSD", new[] { "CrsId" } } };
            var deleteTablesSpatial = new Dictionary<string, IEnumerable<string>> { { "msm_Link", new[] { "CrsID" } } };
            var command = new DeleteCascade(this, muid, deleteTables, null, deleteTablesSpatial);
            return command;
        }


        /// <summary>
        /// Gets the multi delete command.
        /// </summary>
        /// <param name="muids">A list of muids to delete.</param>
        /// <returns>The delete command.</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            if (muids == null || muids.Count == 0)
            {
                return null;
            }
            // Uses the same cascade mapping as GetDeleteCommand, so a single delete and a multi
            // delete remove the same related rows.
            var deleteTables = new Dictionary<string, IEnumerable<string>> { { "ms_CRSD", new[] { "CrsId" } } };
            var deleteTablesSpatial = new Dictionary<string, IEnumerable<string>> { { "msm_Link", new[] { "CrsID" } } };
            var command = new MultiDeleteCascade(this, muids, deleteTables, null, deleteTablesSpatial);
            return command;
        }
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // An empty muid returns null here without falling through to the base command.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand command = null;

            switch (column)
            {
                case "MUID":
                    // A rename command is built only when the new name is not already a MUID. For
                    // example, renaming Crs_1 to an existing Crs_2 leaves command null, and the
                    // base command handles the edit.
                    if (!IsMUIDExist(newValue))
                    {
                        // ms_ProcessedCRSD is renamed along with the other tables here, although
                        // neither delete command lists it.
                        var deleteTables = new Dictionary<string, IEnumerable<string>>
                        {
                            { "ms_CRSD", new[] { "CrsId" } },
                            { "ms_ProcessedCRSD", new[] { "CrsId" } },
                            { "msm_Link", new[] { "CrsID" } }
                        };

                        command = new RenameMuid(this, muid, newValue, deleteTables);
                    }
                    break;

                default:
                    break;
            }

            // command is still null for any column other than MUID and for a rename to an existing
            // name, so these cases go to the base set-value command.
            return command ?? base.GetSetValueCommand(muid, column, newValue,
                    coalescingValue); // Make sure the value is updated and we have no duplicates.
        }
    }
}
