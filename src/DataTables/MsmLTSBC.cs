/*
 * Four table classes for LTS job start, job stop, result and local result records, each built on
 * BaseTable over its own data type. Each constructor sets the table name, adds its column
 * definitions, records DefaultColumnCount and sizes the shared _currentRow.Data buffer to the
 * column count; GetRow later fills that same buffer cell by cell, by column index, from the record
 * fetched with Get. Inserts go to DataSourceBase with the concrete record type, and CreateRowData
 * tags each new record with the AltID of the table's current alternative. Two of the classes
 * validate location references against the selection, node and link tables and store failures in
 * validationInfo under the row's MUID. MsmLTSResultLocal also adds commands that clear dependent
 * fields when ElementTypeNo changes.
 */
using System.Collections.Generic;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;
using System.Linq;
using System;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;


namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Amelia MsmLTSJobStart Table. Inherits BaseTable
    /// </summary>
    internal class MsmLTSJobStart : BaseTable<msm_LTSJobStart>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmLTSJobStart"/> class.
        /// </summary>
        public MsmLTSJobStart()
        {
            // _tableName is also the key passed to ScenarioManager.GetCurrentAlternative in
            // CreateRowData, so it must match the name the scenario manager knows.
            _tableName = "msm_LTSJobStart";

            // add columns:
            _columns.Add(
                new ColumnDefinition(
                    "MUID",
                    Resources.DataTable_ID,
                    Resources.DataTable_Identification,
                    DbType.String,
                    eumItem.eumIReferenceString,
                    false,
                    false,
                    false,
                    false));
            // ConditionNo and LocationNo carry no unit item, unlike MUID; GetRow writes them with
            // Convert.ToString rather than through a unit conversion.
            _columns.Add(
                new ColumnDefinition(
                    "ConditionNo",
                    Resources.DataTable_Type,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    true,
                    false,
                    null));
            _columns.Add(
                new ColumnDefinition(
                    "LocationNo",
                    Resources.Location_type,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    true,
                    false,
                    null));
            // How LocationID is read depends on LocationNo: DoValidateRow checks it against the
            // selection list when LocationNo is 2 and against the node table when it is 3.
            _columns.Add(
                new ColumnDefinition(
                    "LocationID",
                    Resources.Location,
                    Resources.DataTable_Misc,
                    DbType.String,
                    256,
                    false,
                    false,
                    null));
            // StartValue and StartTime carry unit items for water level and duration, and GetRow
            // formats both through the column's GetValueInUserUnitAsString.
            _columns.Add(
                new ColumnDefinition(
                    "StartValue",
                    Resources.Threshold,
                    Resources.DataTable_Misc,
                    DbType.Double,
                    eumItem.eumIWaterLevelAbsolute,
                    false,
                    false,
                    false,
                    false));
            _columns.Add(
                new ColumnDefinition(
                    "StartTime",
                    Resources.Duration,
                    Resources.DataTable_Misc,
                    DbType.Double,
                    eumItem.eumIDuration,
                    false,
                    false,
                    false,
                    false));

            // Set after the last built-in Add, so it counts all six columns defined above.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer is sized once here; a column added after this line would get an index
            // past the end of Data when GetRow writes to it.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description => Resources.LTSJobStartDisplayName;

        /// <summary>
        /// Gets the display name of the table shown in the tree
        /// </summary>
        public override string TableDisplayName => Resources.LTSJobStartDisplayName;

        /// <summary>
        /// Returns true only when no check fails; problems are collected as column name to message
        /// pairs before being stored.
        /// </summary>
        protected override bool DoValidateRow(IMUData rowData)
        {
            var row = rowData as msm_LTSJobStart;
            if (row == null)
            {
                // A row of another type has nothing this table can check, so it passes.
                return true;
            }

            var checks = new Dictionary<string, string>();

            // With LocationNo 2, LocationID must be one of the names in the m_Selection table's
            // selection list; for example "S1" missing from that list adds an invalid-selection
            // message.
            if (row.LocationNo == 2)
            {
                if (!((MSelectionTable)_dataTables["m_Selection"]).GetSelectionList().Contains(row.LocationID))
                {
                    checks.Add("LocationID", Resources.MsmLTSJobStart_Selection_ID_is_invalid);
                }
            }

            // With LocationNo 3, LocationID must name a node that IsSpecialTypeNodeExist accepts
            // for types 1 or 2. LocationNo cannot be both 2 and 3, so the "LocationID" key is
            // never added twice.
            if (row.LocationNo == 3)
            {
                if (!((MsmNodeTable)_dataTables["msm_Node"]).IsSpecialTypeNodeExist(row.LocationID, new[] { 1, 2 }))
                    checks.Add("LocationID", Resources.NodeID_is_invalid);
            }

            if (checks.Count > 0)
                validationInfo.Add(rowData.MUID, checks);
            // Any other LocationNo passes unchecked, and unlike MsmLTSResultLocal this override
            // does not call base.DoValidateRow.
            return checks.Count == 0;
        }
        #region Database specific (overridden) methods
        /// <summary>
        /// Multis the insert specific.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element only picks the MultiInsert overload by its concrete type;
            // Enumerable.First throws on an empty sequence, so data must hold at least one row.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSJobStart);
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The PF data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as-cast yields null for a row of another type, and that null is passed on
            // unchanged.
            var data = msmData as msm_LTSJobStart;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }
        #endregion

        /// <summary>
        /// Creates a unique muid
        /// </summary>
        /// <returns>Unique muid</returns>
        public override string CreateUniqueMuid()
        {
            // Only the prefix is chosen here; the base overload builds the unique identifier from
            // it.
            return CreateUniqueMuid("Job_Start_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given, even an empty string; only null triggers
            // generating one.
            var muid = newMuid ?? CreateUniqueMuid();
            // Only MUID, AltID and the three defaulted fields are set; LocationID and StartValue
            // stay at their type's defaults.
            return new msm_LTSJobStart
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                StartTime = AmeliaDefaultValues.GetDefaultValueDouble(TableName, "StartTime"),
                LocationNo = AmeliaDefaultValues.GetDefaultValueInt(TableName, "LocationNo"),
                ConditionNo = AmeliaDefaultValues.GetDefaultValueInt(TableName, "ConditionNo"),
            };
        }

        /// <summary>
        /// Every call returns the same _currentRow object, so a caller holding an earlier result
        /// sees it overwritten by the next call.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            // Get is called with both flags false.
            var mikeZeroRow = (msm_LTSJobStart)Get(muid, false, false);

            // When no record matches, _currentRow is returned as the previous call left it.
            if (mikeZeroRow == null)
                return _currentRow;

            _currentRow.MUID = mikeZeroRow.MUID;
            // Each cell is placed with GetIndex by column name, so writes stay correct whatever
            // order the constructor added the columns in.
            _currentRow.Data[_columns.GetIndex("MUID")] = mikeZeroRow.MUID;
            _currentRow.Data[_columns.GetIndex("ConditionNo")] = Convert.ToString(mikeZeroRow.ConditionNo);
            _currentRow.Data[_columns.GetIndex("LocationNo")] = Convert.ToString(mikeZeroRow.LocationNo);
            _currentRow.Data[_columns.GetIndex("LocationID")] = mikeZeroRow.LocationID;
            _currentRow.Data[_columns.GetIndex("StartValue")] = _columns["StartValue"].GetValueInUserUnitAsString(mikeZeroRow.StartValue);
            _currentRow.Data[_columns.GetIndex("StartTime")] = _columns["StartTime"].GetValueInUserUnitAsString(mikeZeroRow.StartTime);
            // Values for user-defined columns are filled in after the built-in cells, and that
            // call's result is what the caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }

    /// <summary>
    /// Amelia MsmLTSJobStop Table. Inherits BaseTable
    /// </summary>
    internal class MsmLTSJobStop : BaseTable<msm_LTSJobStop>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmLTSJobStop"/> class.
        /// </summary>
        public MsmLTSJobStop()
        {
            // Unlike the start table, this one has no Description, TableDisplayName or
            // DoValidateRow override, so the base versions apply.
            _tableName = "msm_LTSJobStop";

            // add columns:
            _columns.Add(
                new ColumnDefinition(
                    "MUID",
                    Resources.DataTable_ID,
                    Resources.DataTable_Identification,
                    DbType.String,
                    eumItem.eumIReferenceString,
                    false,
                    false,
                    false,
                    false));
            // StopValue and StopTime mirror StartValue and StartTime of the start table, with the
            // same unit items.
            _columns.Add(
                new ColumnDefinition(
                    "StopValue",
                    Resources.Threshold,
                    Resources.DataTable_Misc,
                    DbType.Double,
                    eumItem.eumIWaterLevelAbsolute,
                    false,
                    false,
                    false,
                    false));
            _columns.Add(
                new ColumnDefinition(
                    "StopTime",
                    Resources.Duration,
                    Resources.DataTable_Misc,
                    DbType.Double,
                    eumItem.eumIDuration,
                    false,
                    false,
                    false,
                    false));

            // Set after the last built-in Add, so it counts the three columns above.
            _columns.DefaultColumnCount = _columns.Count;
            // Sized once; columns must all be added before this line.
            _currentRow.Data = new string[_columns.Count];
        }
        #region Database specific (overridden) methods
        /// <summary>
        /// Multis the insert specific.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element picks the overload by type, so data must not be empty.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSJobStop);
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The PF data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // A row of another type becomes null here and is passed on as null.
            var data = msmData as msm_LTSJobStop;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// ClearRecords runs first so the one fixed-MUID record is inserted into an emptied table
        /// rather than beside existing rows.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            ClearRecords();

            // StopTime and StopValue come from AmeliaDefaultValues for this table.
            _CreateDefaultRecord("Global_LTS_Job_Stop",
                AmeliaDefaultValues.GetDefaultValueDouble(TableName, "StopTime"),
                AmeliaDefaultValues.GetDefaultValueDouble(TableName, "StopValue"));
        }

        /// <summary>
        /// The default record gets no AltID, unlike rows built by CreateRowData.
        /// </summary>
        private void _CreateDefaultRecord(string muid, double? stopTime,
            double? stopValue)
        {
            var row = new msm_LTSJobStop
            {
                MUID = muid,
                StopTime = stopTime,
                StopValue = stopValue,
            };
            // Goes through the base Insert rather than calling InsertSpecific directly.
            Insert(row, null, true);
        }

        /// <summary>
        /// Creates a unique muid
        /// </summary>
        /// <returns>Unique muid</returns>
        public override string CreateUniqueMuid()
        {
            // Only the prefix is chosen here; the base overload makes it unique.
            return CreateUniqueMuid("Job_Stop_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given; only null triggers generating one.
            var muid = newMuid ?? CreateUniqueMuid();
            // Only MUID and AltID are set, so StopValue and StopTime start empty, unlike the
            // default record, which takes them from AmeliaDefaultValues.
            return new msm_LTSJobStop
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
            };
        }

        /// <summary>
        /// Returns the shared _currentRow; its contents are overwritten by the next call.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var mikeZeroRow = (msm_LTSJobStop)Get(muid, false, false);

            // No match returns the buffer as the previous call left it.
            if (mikeZeroRow == null)
                return _currentRow;

            _currentRow.MUID = mikeZeroRow.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = mikeZeroRow.MUID;
            // Both values pass through the column's unit formatting, like the start table's
            // StartValue and StartTime.
            _currentRow.Data[_columns.GetIndex("StopValue")] = _columns["StopValue"].GetValueInUserUnitAsString(mikeZeroRow.StopValue);
            _currentRow.Data[_columns.GetIndex("StopTime")] = _columns["StopTime"].GetValueInUserUnitAsString(mikeZeroRow.StopTime);
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
        #endregion
    }

    /// <summary>
    /// Amelia MsmLTSResult Table. Inherits BaseTable
    /// </summary>
    internal class MsmLTSResult : BaseTable<msm_LTSResult>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmLTSResult"/> class.
        /// </summary>
        public MsmLTSResult()
        {
            // Holds five settings columns besides MUID; it has no validation override.
            _tableName = "msm_LTSResult";

            // add columns:
            _columns.Add(
                new ColumnDefinition(
                    "MUID",
                    Resources.DataTable_ID,
                    Resources.DataTable_Identification,
                    DbType.String,
                    eumItem.eumIReferenceString,
                    false,
                    false,
                    false,
                    false));
            // DtQTn, DtQV and Dth are Int32 yet carry a duration unit item, so GetRow formats them
            // through GetValueInUserUnitAsString.
            _columns.Add(
                new ColumnDefinition(
                    "DtQTn",
                    Resources.MsmLTSResult_DtQTn,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    eumItem.eumIDuration,
                    false,
                    false,
                    false,
                    false));
            _columns.Add(
                new ColumnDefinition(
                    "DtQV",
                    Resources.MsmLTSResult_DtQV,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    eumItem.eumIDuration,
                    false,
                    false,
                    false,
                    false));
            _columns.Add(
                new ColumnDefinition(
                    "Dth",
                    Resources.MsmLTSResult_Dth,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    eumItem.eumIDuration,
                    false,
                    false,
                    false,
                    false));
            // EmissionsNo and StatFrequencyNo carry no unit item and are written with
            // Convert.ToString.
            _columns.Add(
                new ColumnDefinition(
                    "EmissionsNo",
                    Resources.MsmLTSResult_Emissions_No,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    true,
                    false,
                    null));
            _columns.Add(
                new ColumnDefinition(
                    "StatFrequencyNo",
                    Resources.MsmLTSResult_Stat_Frequency_No,
                    Resources.DataTable_Misc,
                    DbType.Int32,
                    true,
                    false,
                    null));

            // Set after the last built-in Add, so it counts all six columns.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }
        #region Database specific (overridden) methods
        /// <summary>
        /// Multis the insert specific.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element picks the overload by type, so data must not be empty.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSResult);
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The PF data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_LTSResult;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// The fixed record replaces whatever ClearRecords removed.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            ClearRecords();

            // Arguments map by the parameter order, which differs from the column order: 120, 120,
            // 0, 120, 1 gives DtQTn 120, DtQV 120, EmissionsNo 0, Dth 120 and StatFrequencyNo 1.
            _CreateDefaultRecord("Global_LTS_Result",
                120,
                120,
                0,
                120,
                1);
        }

        /// <summary>
        /// Keep calls in this parameter order; putting the 0 in the dth slot would swap EmissionsNo
        /// and Dth.
        /// </summary>
        private void _CreateDefaultRecord(string muid, int? qtn,
            int? qv, int? emissionsNo, int? dth, int? statFrequencyNo)
        {
            var row = new msm_LTSResult
            {
                MUID = muid,
                DtQTn = qtn,
                DtQV = qv,
                EmissionsNo = emissionsNo,
                Dth = dth,
                StatFrequencyNo = statFrequencyNo
            };
            // The default record has no AltID and goes through the base Insert.
            Insert(row, null, true);
        }

        /// <summary>
        /// Creates a unique muid
        /// </summary>
        /// <returns>Unique muid</returns>
        public override string CreateUniqueMuid()
        {
            // Only the prefix is chosen here.
            return CreateUniqueMuid("LTS_Result_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // Only MUID and AltID are set; all five settings start empty, unlike the default
            // record.
            return new msm_LTSResult
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
            };
        }

        public override IRowData GetRow(string muid)
        {
            // Returns the shared _currentRow; a missing MUID leaves it as the previous call left
            // it.
            var mikeZeroRow = (msm_LTSResult)Get(muid, false, false);

            if (mikeZeroRow == null)
                return _currentRow;

            _currentRow.MUID = mikeZeroRow.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = mikeZeroRow.MUID;
            _currentRow.Data[_columns.GetIndex("StatFrequencyNo")] = Convert.ToString(mikeZeroRow.StatFrequencyNo);
            _currentRow.Data[_columns.GetIndex("EmissionsNo")] = Convert.ToString(mikeZeroRow.EmissionsNo);
            // Reusing one name variable keeps the index lookup and the column lookup on the same
            // column for each of the three duration cells.
            var name = "DtQTn";
            _currentRow.Data[_columns.GetIndex(name)] = _columns[name].GetValueInUserUnitAsString(mikeZeroRow.DtQTn);
            name = "DtQV";
            _currentRow.Data[_columns.GetIndex(name)] = _columns[name].GetValueInUserUnitAsString(mikeZeroRow.DtQV);
            name = "Dth";
            _currentRow.Data[_columns.GetIndex(name)] = _columns[name].GetValueInUserUnitAsString(mikeZeroRow.Dth);
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion
    }


    /// <summary>
    /// Amelia Msm_LTSResultLocal table. Inherits BaseTable
    /// </summary>
    internal class MsmLTSResultLocal : BaseTable<msm_LTSResultLocal>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmLTSResultLocal"/> class.
        /// </summary>
        public MsmLTSResultLocal()
        {
            // Its columns use a separate category label, held in misc below.
            _tableName = "msm_LTSResultLocal";
            // MUID uses a shorter ColumnDefinition overload than the other tables.
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            var misc = Resources.MsmLTSResultLocal_Network;
            _columns.Add(
                new ColumnDefinition("ElementTypeNo", Resources.MsmLTSResultLocal_Element_type, misc, DbType.Int32, true, false, null));
            // ResultNo and StatLocationNo name ElementTypeNo as their last argument;
            // GetSetValueCommand clears some of their values when ElementTypeNo changes.
            _columns.Add(
                new ColumnDefinition("ResultNo", Resources.MsmLTSResultLocal_Result_type, misc, DbType.Int32, true, false, "ElementTypeNo"));
            _columns.Add(
                new ColumnDefinition("StatLocationNo", Resources.Location_type, misc, DbType.Int32, true, false, "ElementTypeNo"));
            // StatLocation is read according to StatLocationNo and ElementTypeNo; see
            // DoValidateRow.
            _columns.Add(
                new ColumnDefinition("StatLocation", Resources.Location, misc, DbType.String, 255, false, false, null));
            _columns.Add(
                 new ColumnDefinition("SaveNo", Resources.MsmLTSResultLocal_Save_type, misc, DbType.Int32, true, false, null));
            // EventLimit is Int32 with a reference-string unit item and is formatted through
            // GetValueInUserUnitAsString in GetRow.
            _columns.Add(
                 new ColumnDefinition("EventLimit", Resources.MsmLTSResultLocal_Limit, misc, DbType.Int32, eumItem.eumIReferenceString, false, false, false, false));

            // Set after the last built-in Add, so it counts all seven columns.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description => Resources.LTSResultLocalDisplayName;

        /// <summary>
        /// Gets the display name of the table shown in the tree
        /// </summary>
        public override string TableDisplayName => Resources.LTSResultLocalDisplayName;

        #region Database specific (overridden) methods
        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The PF data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_LTSResultLocal;

            // A row of another type reaches Insert as null.
            _dataTables.DataSourceBase.Insert(data, ref command);       
        }

        /// <summary>
        /// Multi insert specific.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element picks the overload by type, so data must not be empty.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSResultLocal);
        }
        #endregion

        /// <summary>
        /// creates a unique muid.
        /// </summary>
        /// <returns>Unique muid</returns>
        public override string CreateUniqueMuid()
        {
            // Only the prefix is chosen here.
            return CreateUniqueMuid("LTS_ResultL_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given; only null triggers generating one.
            var muid = newMuid ?? CreateUniqueMuid();
            // All five integer settings come from AmeliaDefaultValues; StatLocation stays empty
            // until set.
            return new msm_LTSResultLocal
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ElementTypeNo = AmeliaDefaultValues.GetDefaultValueInt(TableName, "ElementTypeNo"),
                StatLocationNo = AmeliaDefaultValues.GetDefaultValueInt(TableName, "StatLocationNo"),
                SaveNo = AmeliaDefaultValues.GetDefaultValueInt(TableName, "SaveNo"),
                ResultNo = AmeliaDefaultValues.GetDefaultValueInt(TableName, "ResultNo"),
                EventLimit = AmeliaDefaultValues.GetDefaultValueInt(TableName, "EventLimit")
            };
        }

        public override IRowData GetRow(string muid)
        {
            // Returns the shared _currentRow; a missing MUID leaves it as the previous call left
            // it.
            var mikeZeroRow = (msm_LTSResultLocal)Get(muid, false, false);

            if (mikeZeroRow == null)
                return _currentRow;

            _currentRow.MUID = mikeZeroRow.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = mikeZeroRow.MUID;
            _currentRow.Data[_columns.GetIndex("ElementTypeNo")] = Convert.ToString(mikeZeroRow.ElementTypeNo);
            _currentRow.Data[_columns.GetIndex("ResultNo")] = Convert.ToString(mikeZeroRow.ResultNo);
            _currentRow.Data[_columns.GetIndex("SaveNo")] = Convert.ToString(mikeZeroRow.SaveNo);
            _currentRow.Data[_columns.GetIndex("StatLocationNo")] = Convert.ToString(mikeZeroRow.StatLocationNo);
            _currentRow.Data[_columns.GetIndex("StatLocation")] = mikeZeroRow.StatLocation;
            // Only EventLimit goes through unit formatting; the other numbers use
            // Convert.ToString.
            _currentRow.Data[_columns.GetIndex("EventLimit")] = _columns["EventLimit"].GetValueInUserUnitAsString(mikeZeroRow.EventLimit);
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// The first command always sets the requested column; extra clearing commands are added
        /// only for an ElementTypeNo change.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // An empty or null MUID yields null rather than a command, so callers must check for
            // it.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }
            var list = new List<IDBCommand>
            {
                base.GetSetValueCommand(muid, column, newValue, coalescingValue)
            };

            switch (column)
            {
                case "ElementTypeNo":
                    {
                        // The commands are only being built here, so GetRow still shows the values
                        // from before the change.
                        var row = GetRow(muid);
                        // The old value is the string from the row cell and is compared with
                        // newValue as text, so "1" and "01" count as different.
                        var oldMsmTypeNo = row.Data[_columns.GetIndex("ElementTypeNo")];   // type no field

                        // both "node location" and "link location" have elementtypeno.
                        // if the location number is 4,5,6 (link type no), we need to remove location as well.
                        // it does not show in the view, but there is a data definition relationship between eletypeno and statlocno.
                        // if we dont remove, then all the link location id will still remain and foreign key check will fail.
                        var statLocationNo = row.Data[_columns.GetIndex("StatLocationNo")];
                        // Example: old ElementTypeNo "1", newValue "2", StatLocationNo "5" adds a
                        // command setting StatLocationNo to null; an unchanged ElementTypeNo adds
                        // nothing.
                        if ((statLocationNo == "4" || statLocationNo == "5" || statLocationNo == "6") && oldMsmTypeNo != newValue)
                        {
                            list.Add(base.GetSetValueCommand(muid,  "StatLocationNo", null, coalescingValue));
                        }
                        // similarly for result number
                        var resultNumber = row.Data[_columns.GetIndex("ResultNo")];
                        // ResultNo values 3, 5, 6, 7, 8 and 9 are cleared on a type change; 1, 2
                        // and 4 are kept. With both clears added the list holds three commands.
                        if ((resultNumber == "3" || resultNumber == "5" || resultNumber == "6" || resultNumber == "7" || resultNumber == "8" || resultNumber == "9") && oldMsmTypeNo != newValue)
                        {
                            list.Add(base.GetSetValueCommand(muid, "ResultNo", null, coalescingValue));
                        }
                        break;
                    }
            }
            // A lone command is returned as is; two or more are wrapped in a CommandGroup together
            // with DataTables.
            return (list.Count > 1) ? (new CommandGroup(list, DataTables)) : list[0];
        }

        /// <summary>
        /// Returns true only when the local checks find nothing and the base validation also
        /// passes.
        /// </summary>
        protected override bool DoValidateRow(IMUData row)
        {
            var stdRow = row as msm_LTSResultLocal;
            // A row of another type passes unchecked.
            if (stdRow == null)
                return true;
            var validationResult = new Dictionary<string, string>();

            // check for selection
            if (stdRow.StatLocationNo == 2)
            {
                // When _selectionListToTables is set, it answers the lookup instead of querying
                // the selection table; either way, the named selection is valid only if it
                // includes msm_Node.
                var selectionTable = (IMSSelectionTable)_dataTables["m_Selection"];
                bool isExisted = _selectionListToTables == null ?
                    selectionTable.GetTablesInSelection(stdRow.StatLocation).Contains("msm_Node"):
                    (_selectionListToTables.ContainsKey(stdRow.StatLocation) && _selectionListToTables[stdRow.StatLocation].Contains("msm_Node"));
                if (!isExisted)
                {
                    validationResult.Add("StatLocation",
                        Resources.MuTable_Selection_ID_is_invalid);
                }
            }
            else
            {
                // With ElementTypeNo 1 and StatLocationNo 3, StatLocation must be a non-empty node
                // ID, looked up in _nodeIds when set and otherwise among active msm_Node records.
                if (stdRow.ElementTypeNo == 1 && stdRow.StatLocationNo == 3)
                {
                    if (string.IsNullOrEmpty(stdRow.StatLocation))
                    {
                        validationResult.Add("StatLocation",
                            Resources.Node_ID_should_not_be_empty);
                    }
                    else
                    {
                        if (_nodeIds != null ? !_nodeIds.Contains(stdRow.StatLocation) :
                                            !_dataTables["msm_Node"].IsMuidExistInActive(stdRow.StatLocation))
                        {
                            validationResult.Add("StatLocation",
                                Resources.NodeID_is_invalid);
                        }
                    }
                }
                // With ElementTypeNo 2 and StatLocationNo 3, StatLocation must be a non-empty link
                // ID, looked up in _linkIds when set and otherwise among active msm_Link records.
                // ElementTypeNo cannot be both 1 and 2, so the "StatLocation" key is added at most
                // once.
                if (stdRow.ElementTypeNo == 2 && stdRow.StatLocationNo == 3)
                {
                    if (string.IsNullOrEmpty(stdRow.StatLocation))
                    {
                        validationResult.Add("StatLocation",
                            Resources.MsmRTCSensorTable_Link_ID_should_not_be_empty);
                    }
                    else
                    {
                        if (_linkIds != null ? !_linkIds.Contains(stdRow.StatLocation) :
                                            !_dataTables["msm_Link"].IsMuidExistInActive(stdRow.StatLocation))
                        {
                            validationResult.Add("StatLocation",
                                Resources.Link_ID_is_invalid);
                        }
                    }
                }
            }
            // Other StatLocationNo and ElementTypeNo combinations add no local message.
            if (validationResult.Count > 0)
            {
                validationInfo.Add(row.MUID, validationResult);
            }
            // Because && short-circuits, base.DoValidateRow runs only when the local checks found
            // nothing, so base findings are not collected alongside local ones.
            return validationResult.Count == 0 && base.DoValidateRow(row);
        }
    }
}
