/*
 * Holds the header rows of tabular curves in ms_Tab, one row per curve ID with a TypeNo and a
 * Description; the curve's points live in ms_TabD and are keyed by TabID. Rows are created with
 * defaults from AmeliaDefaultValues, or seeded as three curves, and are shown through a reused row
 * buffer. Deletes cascade to the curve's ms_TabD points and pass the command a list of tables and
 * fields that hold curve IDs. Renaming a curve passes those same tables, the points included, to
 * RenameMuid.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    class MsTabTable : BaseTable<LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.ms_Tab>
    {
        #region Constructor

        public MsTabTable()
        {
            _tableName = "ms_Tab";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // TypeNo selects the curve kind; ms_TabD computes its derived value only for type 31.
            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.DataTable_Description, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255, false, false));

            // Three fixed columns; any user-defined columns come after these.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion Constructor


        #region Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as ms_Tab;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }


        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // data.First() throws on an empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_Tab);
        }

        #endregion Methods


        #region Properties

        public override string TableDisplayName
        {
            get { return Resources.MsTabTableDisplayName; }
        }


        public override string Description
        {
            get { return Resources.MsTabTableDescription; }
        }

        #endregion Properties


        #region Public

        public override string CreateUniqueMuid()
        {
            // Generated IDs take the Table_ prefix.
            return CreateUniqueMuid("Table_");
        }


        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only a null argument triggers generation.
            string muid = newMuid ?? CreateUniqueMuid();

            // TypeNo and Description come from the per-table defaults, looked up by table name and
            // column key.
            var rowData = new ms_Tab
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, ms_Tab.TypeNoKey),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, ms_Tab.DescriptionKey)
            };

            return rowData;
        }


        public override void CreateDefaultRecords()
        {
            // ClearRecords runs before the three curves are written.
            ClearRecords();

            // These MUIDs are the TabIDs of the ms_TabD seed points, so both tables must be seeded
            // for the curves to have points. All three get TypeNo 11, so none of them gets
            // ms_TabD's type-31 derived value.
            _CreateDefaultRecord("TACurve1", 11);
            _CreateDefaultRecord("TACurve2", 11);
            _CreateDefaultRecord("TACurve3", 11);

            base.CreateDefaultRecords();
        }


        /// <summary>
        /// Description is left unset here, unlike CreateRowData, which fills it from the defaults.
        /// </summary>
        void _CreateDefaultRecord(string muid, int type)
        {
            var rowData = new ms_Tab
            {
                MUID = muid,
                TypeNo = type
            };

            Insert(rowData, null, true);
        }

        #endregion Public


        #region Override methods

        protected override bool ValidationRequired()
        {
            return false;
        }


        public override IRowData GetRow(string muid)
        {
            var record = Get(muid) as ms_Tab;

            if (record == null)
            {
                // An unknown MUID returns the shared buffer unchanged, still holding the last row
                // read.
                return _currentRow;
            }

            // Each successful read overwrites the same buffer, so callers must copy values before
            // the next read.
            _currentRow.MUID = record.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = record.MUID;
            // TypeNo goes through the column's formatting even though it is an integer.
            _currentRow.Data[_columns.GetIndex("TypeNo")] = _columns[_columns.GetIndex("TypeNo")].GetValueInUserUnitAsString(record.TypeNo);
            _currentRow.Data[_columns.GetIndex("Description")] = record.Description;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }


        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID yields no command.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            // ms_TabD rows whose TabID equals the deleted MUID are the cascade targets, so a
            // curve's points are removed with it.
            var vRelations = new Dictionary<string, IEnumerable<string>>
            {
                { ms_TabD.TableName, new[] { ms_TabD.TabIDKey } }
            };

            // Tables and fields that can hold a curve ID, passed to the command as
            // relevantTableFieldsToValidate. The pump fields are given as literal names rather
            // than key constants.
            var nRelations = new Dictionary<string, IEnumerable<string>>
            {
                {msm_CurbInlet.TableName, new []{msm_CurbInlet.DQrelationIDKey}},
                {msm_Node.TableName, new []{msm_Node.GeometryIDKey, msm_Node.OutletQHIDKey}},
                {msm_Link.TableName, new []{msm_Link.FunctionIDKey}},
                {msm_Pump.TableName, new []{"QMaxSetID", "QMinSetID"}},
                {msm_Weir.TableName, new []{msm_Weir.QHIDKey}},
                {msm_Valve.TableName, new []{msm_Valve.RatingCurveIDKey}},
                {msm_SWQPollutant.TableName, new []{msm_SWQPollutant.SRCDataSetIDKey, msm_SWQPollutant.FRCDataSetIDKey, msm_SWQPollutant.TOTDataSetIDKey}},
                {msm_Catchment.TableName, new []{msm_Catchment.ModelATACurveIDKey}},
                {msm_HParA.TableName, new []{msm_HParA.TACurveIDKey}}
            };

            // The single-row delete lists the same relations as the multi-row delete
            // below, so the two paths treat msm_HParA references alike.
            var dbCommand = new DataTableCommands.DeleteCascade(this, muid, vRelations, relevantTableFieldsToValidate: nRelations);

            return dbCommand;
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // A null or empty list yields no command.
            if (muids == null || muids.Count == 0)
            {
                return null;
            }

            // Same relations as the single-row delete; a change to one dictionary needs the same
            // change in the other and in the rename list below.
            var vRelations = new Dictionary<string, IEnumerable<string>>
            {
                { ms_TabD.TableName, new[] { ms_TabD.TabIDKey } }
            };

            var nRelations = new Dictionary<string, IEnumerable<string>>
            {
                {msm_CurbInlet.TableName, new []{msm_CurbInlet.DQrelationIDKey}},
                {msm_Node.TableName, new []{msm_Node.GeometryIDKey, msm_Node.OutletQHIDKey}},
                {msm_Link.TableName, new []{msm_Link.FunctionIDKey}},
                {msm_Pump.TableName, new []{"QMaxSetID", "QMinSetID"}},
                {msm_Weir.TableName, new []{msm_Weir.QHIDKey}},
                {msm_Valve.TableName, new []{msm_Valve.RatingCurveIDKey}},
                {msm_SWQPollutant.TableName, new []{msm_SWQPollutant.SRCDataSetIDKey, msm_SWQPollutant.FRCDataSetIDKey, msm_SWQPollutant.TOTDataSetIDKey}},
                {msm_Catchment.TableName, new []{msm_Catchment.ModelATACurveIDKey}},
                {msm_HParA.TableName, new []{msm_HParA.TACurveIDKey}}
            };

            var dbCommand = new DataTableCommands.MultiDeleteCascade(this, muids, vRelations, relevantTableFieldsToValidate: nRelations);

            return dbCommand;
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Checked before the column switch, so a null or empty MUID returns null for every
            // column, not just MUID.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand command = null;

            switch (column)
            {
                case "MUID":
                    // A rename goes ahead only when newValue is not already a MUID; otherwise
                    // command stays null and the base path handles the edit.
                    if (!IsMUIDExist(newValue))
                    {
                        // Joins the cascade and validation relations of the delete commands into
                        // one dictionary, so RenameMuid receives every table and field that stores
                        // a curve ID.
                        var noRestrictedRelations = new Dictionary<string, IEnumerable<string>>
                        {
                            {ms_TabD.TableName, new[] {ms_TabD.TabIDKey}},
                            {msm_CurbInlet.TableName, new []{msm_CurbInlet.DQrelationIDKey}},
                            {msm_Node.TableName, new []{msm_Node.GeometryIDKey, msm_Node.OutletQHIDKey}},
                            {msm_Link.TableName, new []{msm_Link.FunctionIDKey}},
                            {msm_Pump.TableName, new []{"QMaxSetID", "QMinSetID"}},
                            {msm_Weir.TableName, new []{msm_Weir.QHIDKey}},
                            {msm_Valve.TableName, new []{msm_Valve.RatingCurveIDKey}},
                            {msm_SWQPollutant.TableName, new []{msm_SWQPollutant.SRCDataSetIDKey, msm_SWQPollutant.FRCDataSetIDKey, msm_SWQPollutant.TOTDataSetIDKey}},
                            {msm_Catchment.TableName, new []{msm_Catchment.ModelATACurveIDKey}},
                            {msm_HParA.TableName, new []{msm_HParA.TACurveIDKey}},
                        };
                        command = new DataTableCommands.RenameMuid(this, muid, newValue, noRestrictedRelations);
                    }
                    break;
            }

            // Any column other than MUID, and a rename refused above, falls through to the base
            // set-value command.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
        #endregion Override methods
    }
}
