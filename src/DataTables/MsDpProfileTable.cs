using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class for ms_DPProfile table - which is used for SimA and SimF
    /// </summary>
    class MsDpProfileTable : BaseTable<ms_DPProfile>
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public MsDpProfileTable()
        {
            _tableName = "ms_DPProfile";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DataRelationNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("InterpolationNo", Resources.MsDpProfileTable_Interpolation, Resources.DataTable_Misc, DbType.Int32, true));

            // Records how many columns are built in, which marks where user-defined columns begin.
            _columns.DefaultColumnCount = _columns.Count;

            // Sized for the built-in columns only, as set up at construction.
            _currentRow.Data = new string[_columns.Count];
        }
        #endregion

        #region IDataTable Members
        /// <summary>
        /// inserts data specific for a data table
        /// </summary>
        /// <param name="msmData">data</param>
        /// <param name="command">command</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // A record of another type becomes null here and is passed on as null.
            ms_DPProfile dataProfile = msmData as ms_DPProfile;

            _dataTables.DataSourceBase.Insert(dataProfile, ref command);
        }

        /// <summary>
        /// ine-time insert of records
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first record selects the typed MultiInsert overload, so data must not be empty,
            // or First throws.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_DPProfile);
        }

        /// <summary>
        /// Gets a description of this table
        /// </summary>
        public override string Description
        {
            get { return Resources.MsDpProfileTableDescription; }
        }

        /// <summary>
        /// Gets the localized display name for this datatable
        /// </summary>
        public override string TableDisplayName
        {
            get { return Resources.DpProfileTableDisplayName; }
        }

        /// <summary>
        /// Creates a new unique muid
        /// </summary>
        /// <returns>the unique id</returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Profile_");
        }

        /// <summary>
        /// Creates a new empty row with default values
        /// </summary>
        /// <param name="newMuid">The new muid to use. If null it will be created by calling CreateUniqueMuid </param>
        /// <returns>A new empty row with default values</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied muid is used as given, with no uniqueness check; only a null
            // argument triggers generation with the "Profile_" prefix.
            string muid = newMuid ?? CreateUniqueMuid();
            ms_DPProfile dataProfile = new ms_DPProfile
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };

            return dataProfile;
        }

        /// <summary>
        /// skips validation
        /// </summary>
        /// <returns></returns>
        protected override bool ValidationRequired()
        {
            // Rows in this table are not validated before they are stored.
            return false;
        }


        /// <summary>
        /// Get row data from a muid
        /// </summary>
        /// <param name="muid">The muid to get the data for</param>
        /// <returns>The data row</returns>
        public override IRowData GetRow(string muid)
        {
            ms_DPProfile dataProfile = Get(muid) as ms_DPProfile;
            // For an unknown muid the previous contents of the shared row are returned unchanged.
            if (dataProfile == null)
                return _currentRow;

            // The same row object is reused on every call, so a caller holding an earlier result
            // will see it overwritten.
            _currentRow.MUID = dataProfile.MUID;

            // Indices are looked up by name so that the order of the column definitions in the
            // constructor can change freely.
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = dataProfile.MUID;

            index = _columns.GetIndex("DataRelationNo");
            _currentRow.Data[index] = dataProfile.DataRelationNo.ToString();

            index = _columns.GetIndex("InterpolationNo");
            _currentRow.Data[index] = dataProfile.InterpolationNo.ToString();

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Gets the Set Column Value command
        /// </summary>
        /// <param name="muid">The muid of the profile</param>
        /// <param name="column">The column name</param>
        /// <param name="newValue">The value to set</param>
        /// <param name="coalescingValue">The currently stored value used to create similar reverse command. If null, the command is available for user UnDo</param>
        /// <returns></returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            IDBCommand command = null;

            // Should other sub tables references be changed.
            switch (column)
            {
                case "MUID":
                    // When the new MUID already exists no rename command is built, and the request
                    // falls through to the base command below.
                    if (!IsMUIDExist(newValue))
                    {
                        // Renaming a profile also rewrites the profile reference columns in its
                        // detail rows and in both boundary tables, so no row keeps pointing at the
                        // old MUID.
                        var cascaded = new Dictionary<string, IEnumerable<string>>
                        {
                            {"ms_DPProfileD", new[] {"ProfileID"}},
                            {"msm_BBoundary", new[] {"DPProfileID"}},
                            {"msm_WQBoundaryProperties", new[] {"DPProfileID"}}
                        };
                        command = new RenameMuid(this, muid, newValue, cascaded);
                    }
                    break;
            }

            // Columns other than MUID, and a MUID change to an existing value, are handled by the
            // base table.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Gets the delete command
        /// </summary>
        /// <param name="muid">The muid of the profile</param>
        /// <returns></returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // Detail rows are passed in the first cascade set and the boundary references in the
            // last one, so DeleteCascade treats the two groups differently; keep the tables in the
            // same set when editing.
            var cascaded = new Dictionary<string, IEnumerable<string>>
                    {
                        {"ms_DPProfileD", new[] {"ProfileID"}},
                    };
            var cascaded2 = new Dictionary<string, IEnumerable<string>>
                    {
                        {"msm_BBoundary", new[] {"DPProfileID"}},
                        {"msm_WQBoundaryProperties", new[] {"DPProfileID"}}
                    };

            var command = new DeleteCascade(this, muid, cascaded, null, cascaded2);
            return command;
        }

        /// <summary>
        /// An override of the GetMultiDeleteCommand method for multiple deletion on the given table.
        /// </summary>
        /// <param name="muids">The list of muids to remove.</param>
        /// <returns>A multi delete command</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // The grouping of cascaded tables must match GetDeleteCommand so that single and
            // multiple deletion leave the same tables behind.
            var cascaded = new Dictionary<string, IEnumerable<string>>
                    {
                        {"ms_DPProfileD", new[] {"ProfileID"}},
                    };
            var cascaded2 = new Dictionary<string, IEnumerable<string>>
                    {
                        {"msm_BBoundary", new[] {"DPProfileID"}},
                        {"msm_WQBoundaryProperties", new[] {"DPProfileID"}}
                    };

            var command = new MultiDeleteCascade(this, muids, cascaded, null, cascaded2);
            return command;
        }
        #endregion

    }
}
