/*
 * Defines the schema of the msm_BBoundary table and handles editing, validating, displaying and
 * time-range queries for its rows. The constructor registers the column definitions.
 * ConstantValue, StartupValue and CyclicValue take their unit from a TypeNo-keyed map.
 * GetSetValueCommand turns a cell edit into a command: a MUID change becomes a rename, and a
 * TypeNo change is bundled with derived GroupNo and ConnectionTypeNo edits into one CommandGroup.
 * DoValidateRow gathers per-column messages into validationInfo, and GetRow copies a stored row
 * into one shared string buffer. The GetValidityInterval overloads merge time spans read from DFS
 * time series files with each row's own validity columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Generic.MikeZero.DFS;
using Microsoft.Practices.ObjectBuilder;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// MsmBBoundaryTable class.
    /// </summary>
    public class MsmBBoundaryTable : BaseTable<msm_BBoundary>, IMSMBBoundaryTable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MsmBBoundaryTable()
        {
            // The table name is also the key used by CreateRowData for default-value lookups and
            // for asking the scenario manager for the current alternative.
            _tableName = "msm_BBoundary";

            // Gives the column collection a reference back to this table before any definitions
            // are added.
            _columns.MuTable = this;

            // Columns are added in display order. GetRow finds each one by name through GetIndex,
            // so reordering these lines does not affect how rows are filled.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("TypeNo", Resources.Boundary_type, Resources.DataTable_Identification, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("GroupNo", Resources.MsmBBoundaryTable_Group_No, Resources.DataTable_Identification, DbType.Int32, true, true));
            _columns.Add(new ColumnDefinition("GridTypeNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ApplyBoundaryNo", Resources.MsmBBoundaryTable_Apply_Boundary, Resources.DataTable_Identification, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ConnectionTypeNo", Resources.Connection_Type, Resources.MsmBBoundaryTable_Spatial_extent, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ListName", Resources.MsmBBoundaryTable_List_Name, Resources.MsmBBoundaryTable_Spatial_extent, DbType.String,eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LoadCategoryNo", Resources.Load_category, Resources.MsmBBoundaryTable_Spatial_extent, 2));
            _columns.Add(new ColumnDefinition("SourceLocationNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("SourceXCoor", DbType.Double, true));
            _columns.Add(new ColumnDefinition("SourceYCoor", DbType.Double, true));
            _columns.Add(new ColumnDefinition("CatchID", Resources.Catchment_ID, Resources.MsmBBoundaryTable_Spatial_extent, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("NodeID", Resources.Node_ID, Resources.MsmBBoundaryTable_Spatial_extent, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LinkID", Resources.Link_ID, Resources.MsmBBoundaryTable_Spatial_extent, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Distance", DbType.Double, true));
            _columns.Add(new ColumnDefinition("DistributeNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("Kmix", DbType.Double, true));
            _columns.Add(new ColumnDefinition("CatchLoadNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("OpenBoundaryNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("VariationNo", Resources.Variation_No, Resources.Temporal_Variation, DbType.Int32, true));

            // The ConstantValue unit is not fixed. DynamicEumTypeControlField names TypeNo as the
            // field whose value picks the unit from the map below.
            ColumnDefinition constColumn = new ColumnDefinition("ConstantValue", Resources.Constant_Value, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined)
            { DynamicEumTypeControlField = "TypeNo" };
            // Maps each TypeNo from 1 to 14 to a unit item. For example, a row with TypeNo 9 shows
            // its ConstantValue, StartupValue and CyclicValue as discharge, and TypeNo 12 shows
            // them as water level.
            var constTypes = new Dictionary<int, eumItem>()
            {   { 12, eumItem.eumIWaterLevel }, { 2, eumItem.eumITemperature }, { 3, eumItem.eumIEvaporation }, { 1, (eumItem)100070 },
                { 9, eumItem.eumIDischarge }, { 10, eumItem.eumIDischarge }, { 11, eumItem.eumIDischarge },
                { 4, eumItem.eumIDischarge }, { 5, eumItem.eumIDischarge }, { 6, eumItem.eumIDischarge }, { 7, eumItem.eumIDischarge }, { 8, eumItem.eumIDischarge }, { 13, eumItem.eumIDischarge }, { 14, eumItem.eumIDischarge },
            };
            // ToList turns the map into a list of key/value pairs. Each of the three value columns
            // gets its own list built from the same dictionary.
            constColumn.SetDynamicEumTypes(constTypes.ToList());
            _columns.Add(constColumn);
            
            _columns.Add(new ColumnDefinition("StartupNo", Resources.Startup_No, Resources.Temporal_Variation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("StartupTime", Resources.Startup_Time, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined));
            // StartupValue follows the same TypeNo-driven unit as ConstantValue.
            ColumnDefinition startupValueColumn = new ColumnDefinition("StartupValue", Resources.StartUp_Value, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined)
            { DynamicEumTypeControlField = "TypeNo" };
            startupValueColumn.SetDynamicEumTypes(constTypes.ToList());
            _columns.Add(startupValueColumn);

            // CyclicValue also follows TypeNo. Here the control field is set by assignment instead
            // of an object initializer, with the same effect.
            ColumnDefinition cyclicValueColumn = new ColumnDefinition("CyclicValue", Resources.MsmBBoundaryTable_Cyclic_Value, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined);
            cyclicValueColumn.DynamicEumTypeControlField = "TypeNo";
            cyclicValueColumn.SetDynamicEumTypes(constTypes.ToList());
            _columns.Add(cyclicValueColumn);
            _columns.Add(new ColumnDefinition("DPProfileID", Resources.DP_Profile_ID, Resources.Temporal_Variation, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("TSConnection", Resources.TS_Connection, Resources.Temporal_Variation, DbType.String, 255, true));
            _columns.Add(new ColumnDefinition("TimeseriesName", Resources.Timeseries_Name, Resources.Temporal_Variation, DbType.String, eumItem.eumIItemUndefined, true));
            _columns.Add(new ColumnDefinition("DataTypeName", Resources.MsmBBoundaryTable_Data_Type_Name, Resources.Temporal_Variation, DbType.String, eumItem.eumIItemUndefined, true));
            _columns.Add(new ColumnDefinition("ValidityIntervalNo", Resources.MsmBBoundaryTable_ValidityInterval_No, Resources.MsmBBoundaryTable_Limited_interval, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ValidityBegin", Resources.MsmBBoundaryTable_Validity_Start, Resources.MsmBBoundaryTable_Limited_interval, DbType.DateTime, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("ValidityEnd", Resources.MsmBBoundaryTable_Validity_End, Resources.MsmBBoundaryTable_Limited_interval, DbType.DateTime, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Fraction", Resources.Fraction, Resources.Scaling_factor, DbType.Double, (eumItem)100239));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255));
            _columns.Add(new ColumnDefinition("LoadTypeNo", Resources.MsmBBoundaryTable_Load_Type, Resources.DataTable_Description, DbType.Int32, true));
            // Records how many columns are built in. Any column added after this point lies beyond
            // DefaultColumnCount.
            _columns.DefaultColumnCount = _columns.Count;

            // One string slot per column defined so far. This single array is the buffer that
            // every GetRow call overwrites.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// The as-cast yields null when the item is of another type, and that null is passed on to
        /// the data source unchanged.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_BBoundary;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        /// <summary>
        /// The first item serves as the typed sample for the data source's MultiInsert. First()
        /// throws InvalidOperationException on an empty sequence.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_BBoundary);
        }

        /// <summary>
        /// Description of the table
        /// </summary>
        /// <returns>String, containing table description</returns>
        public override string Description => Resources.MsmBBoundaryTableDescription;

        /// <summary>
        /// Table name to be displayed in interface.
        /// </summary>
        /// <returns>String, containing table display name</returns>
        public override string TableDisplayName => Resources.BBoundaryTableDisplayName;

        /// <summary>
        /// Get command for setting a value
        /// </summary>
        /// <param name="muid"></param>
        /// <param name="column"></param>
        /// <param name="newValue"></param>
        /// <param name="coalescingValue"></param>
        /// <returns></returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Stays null when a rename is refused, so the caller then receives null instead of a
            // command.
            IDBCommand baseCommand = null;
            List<IDBCommand> additionalCommands = new List<IDBCommand>();
            if (column == "MUID") //renaming
            {
                // A rename is only built when the new MUID is not already in use. A duplicate name
                // produces no command at all.
                if (!IsMUIDExist(newValue))
                {
                    // The msm_WQBoundaryProperties table and its BoundaryID column are passed to
                    // RenameMuid alongside the rename of this row.
                    var additionalcolumns = new Dictionary<string, IEnumerable<string>>()
                        {{"msm_WQBoundaryProperties",new []{"BoundaryID"} }};
                    baseCommand = new DataTableCommands.RenameMuid(this, muid, newValue, additionalcolumns);
                }
            }
            else
            {
                // Builds the plain edit for the column first. For a TypeNo change it is still this
                // command that writes the new type.
                baseCommand = base.GetSetValueCommand(muid, column, newValue, coalescingValue);
                if (column == "TypeNo") //special stuff related to things that need to be cleared & set
                {
                    // Int32.Parse throws on a null or non-integer value, so a TypeNo edit must
                    // carry a valid integer string.
                    int boundaryType = Int32.Parse(newValue);
                    // GroupNo is derived from the boundary type. For example, TypeNo 4 gives
                    // GroupNo 1, TypeNo 13 gives 2, and TypeNo 12 gives 3. A type outside 1 to 14,
                    // such as 15, leaves GroupNo at 0.
                    int newTypeNo = 0; //no type
                    if (new[] { 1, 2, 3, 4, 5, 6 }.Contains(boundaryType)) //Point
                        newTypeNo = 1;
                    else if (new[] { 7, 8, 9, 10, 11, 13, 14 }.Contains(boundaryType)) //radiation & point
                        newTypeNo = 2;
                    else if (boundaryType == 12) //outlet
                        newTypeNo = 3;

                    // The derived GroupNo is written with the invariant culture, so the digit
                    // string does not depend on the user's locale.
                    additionalCommands.Add(base.GetSetValueCommand(muid, "GroupNo", newTypeNo.ToString(CultureInfo.InvariantCulture), coalescingValue));

                    // Types 7 and 8 also force ConnectionTypeNo to 5. DoValidateRow skips all
                    // temporal-variation checks for that connection type, so these rows need no
                    // constant, profile or time series.
                    if (boundaryType == 7 || boundaryType == 8)
                    {
                        additionalCommands.Add(base.GetSetValueCommand(muid, "ConnectionTypeNo", "5", coalescingValue));
                    }
                }
            }


            // When extra edits exist, the TypeNo command is appended last. The group's list order
            // is then GroupNo, then ConnectionTypeNo if added, then TypeNo. Edits to other columns
            // return the single base command.
            if (additionalCommands.Count > 0)
            {
                additionalCommands.Add(baseCommand);
                return new DataTableCommands.CommandGroup(additionalCommands, DataTables);
            }
            return baseCommand;
        }

        /// <summary>
        /// New MUIDs use the "BBoundary_" prefix; the base overload makes the name unique within
        /// the table.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("BBoundary_");
        }

        /// <summary>
        /// A null newMuid gets a generated unique name. The row joins the scenario's current
        /// alternative for this table. Only the listed fields get configured defaults; every other
        /// property keeps its type default.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();
            return new msm_BBoundary
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                ConnectionTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ConnectionTypeNo"),
                Fraction = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Fraction"),
                ApplyBoundaryNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ApplyBoundaryNo"),
                VariationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "VariationNo"),
                StartupNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "StartupNo"),
                ValidityIntervalNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ValidityIntervalNo"),
                SourceLocationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SourceLocationNo"),
                LoadCategoryNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LoadCategoryNo")
            };
        }

        /// <summary>
        /// Anything that is not an msm_BBoundary counts as valid and records nothing. Messages are
        /// keyed by column name, and at most one message is added per key.
        /// </summary>
        protected override bool DoValidateRow(IMUData rowData)
        {
            var row = rowData as msm_BBoundary;
            if (row == null) return true;

            var messages = new Dictionary<string, string>();

            // The order check only runs when the row uses individual validity and both dates are
            // set. A begin later than the end flags ValidityEnd; equal dates pass.
            if (row.ValidityIntervalNo == (int)VariationTableValidityHandling.individual && row.ValidityIntervalNo.HasValue)
            {
                var validityBegin = row.ValidityBegin;
                var validityEnd = row.ValidityEnd;
                if (validityBegin.HasValue && validityEnd.HasValue)
                {
                    if (validityBegin.GetValueOrDefault() > validityEnd.GetValueOrDefault())
                        messages.Add("ValidityEnd", Resources.MsmBBoundaryTable_Validity_end_validity_start);
                }
            }
            // The connection type is required regardless of the boundary type.
            if (!row.ConnectionTypeNo.HasValue)
            {
                messages.Add("ConnectionTypeNo", Resources.MsmBBoundaryTable_Boundary_connection_type_must_be_set);
            }

            // Without a type, none of the type-specific checks below can run.
            if (!row.TypeNo.HasValue)
            {
                messages.Add("TypeNo", Resources.MsmBBoundaryTable_Boundary_type_must_be_set);
            }
            else
            {
                // && binds tighter than ||. So the test reads: type 1, 2 or 3 with VariationNo 2,
                // or type 11 with any VariationNo other than 3. For example, TypeNo 11 with
                // VariationNo null is flagged, because null != 3 is true.
                if ((row.TypeNo == 1 || row.TypeNo == 2 || row.TypeNo == 3) && row.VariationNo == 2 ||
                   (row.TypeNo == 11 && row.VariationNo != 3))
                {
                    messages.Add("VariationNo", Resources.VariationNoTypeInvalid);
                }

                // Only types 1, 9, 10 and 12 have reference checks, and each applies only when
                // ConnectionTypeNo is 3. The type decides which table the referenced ID must exist
                // in.
                switch (row.TypeNo)
                {
                    case 1:
                        // An empty CatchID fails before any lookup in msm_Catchment is attempted.
                        if (row.ConnectionTypeNo == 3 && (string.IsNullOrEmpty(row.CatchID) || !_dataTables["msm_Catchment"].IsMUIDExist(row.CatchID)))
                        {
                            messages.Add("CatchID", Resources.Catchment_ID_is_invalid);
                        }
                        break;
                    case 9:
                        // The node must exist with one of the node types 1 or 2, as checked by
                        // MsmNodeTable.IsSpecialTypeNodeExist. Unlike the catchment and link
                        // cases, an empty NodeID is left to that method.
                        if (row.ConnectionTypeNo == 3 && !((MsmNodeTable)_dataTables["msm_Node"]).IsSpecialTypeNodeExist(row.NodeID, new int[] { 1, 2 }))
                        {
                            messages.Add("NodeID", Resources.NodeID_is_invalid);
                        }
                        break;
                    case 10:
                        // An empty LinkID fails without querying msm_Link.
                        if (row.ConnectionTypeNo == 3 && (string.IsNullOrEmpty(row.LinkID) || !_dataTables["msm_Link"].IsMUIDExist(row.LinkID)))
                        {
                            messages.Add("LinkID", Resources.Link_ID_is_invalid);
                        }
                        break;
                    case 12:
                        // Same node check as type 9, but only node type 3 is accepted, and the
                        // message is the outlet-specific one.
                        if (row.ConnectionTypeNo == 3 && !((MsmNodeTable)_dataTables["msm_Node"]).IsSpecialTypeNodeExist(row.NodeID, new int[] { 3 }))
                        {
                            messages.Add("NodeID", Resources.MsmBBoundaryTable_Outlet_ID_is_invalid);
                        }
                        break;
                }
            }

            // For a nullable int, ConnectionTypeNo == 5 already implies HasValue. Rows with
            // connection type 5 skip every value check below.
            if (!(row.ConnectionTypeNo == 5 && row.ConnectionTypeNo.HasValue))
            {
                // A VariationNo that is null, or not 1, 2 or 3, gets no value check.
                switch (row.VariationNo)
                {
                    case 1:
                        if (!row.ConstantValue.HasValue)
                            messages.Add("ConstantValue", Resources.MsmBBoundaryTable_Constant_value_is_not_defined);
                        break;
                    case 2:
                        // The daily profile must name an existing row in ms_DPProfile. An empty ID
                        // fails without a lookup.
                        if (string.IsNullOrEmpty(row.DPProfileID) || !_dataTables["ms_DPProfile"].IsMUIDExist(row.DPProfileID))
                            messages.Add("DPProfileID", Resources.MsmBBoundaryTable_Daily_profile_ID_is_invalid);
                        break;
                    case 3:
                        // Only emptiness is checked here; whether the file exists is not tested
                        // during validation.
                        if (string.IsNullOrEmpty(row.TSConnection))
                            messages.Add("TSConnection", Resources.MsmBBoundaryTable_Time_series_file_name_is_missing);

                        // Type 11 needs only the file name; every other type also needs a series
                        // name.
                        if (row.TypeNo != 11 && string.IsNullOrEmpty(row.TimeseriesName))
                            messages.Add("TimeseriesName", Resources.MsmBBoundaryTable_Time_series_ID_is_missing);
                        break;
                }
            }

            // Only rows with at least one message are added to validationInfo, under the row's
            // MUID.
            if (messages.Count > 0)
            {
                validationInfo.Add(rowData.MUID, messages);
            }


            return messages.Count == 0;
        }

        /// <summary>
        /// An unknown MUID returns the shared buffer as it stands, still holding whatever the
        /// previous call wrote.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var data = (msm_BBoundary)Get(muid);
            if (data == null) return _currentRow;

            // The same _currentRow instance is returned on every call. A caller that keeps it will
            // see its contents replaced by the next GetRow.
            _currentRow.MUID = data.MUID;
            int index;
            index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;
            index = _columns.GetIndex("TypeNo");
            // Convert.ToString turns a null nullable int into an empty string, so unset integer
            // fields show as blank cells.
            _currentRow.Data[index] = Convert.ToString(data.TypeNo);
            index = _columns.GetIndex("GroupNo");
            _currentRow.Data[index] = Convert.ToString(data.GroupNo);
            index = _columns.GetIndex("GridTypeNo");
            _currentRow.Data[index] = Convert.ToString(data.GridTypeNo);
            index = _columns.GetIndex("ApplyBoundaryNo");
            _currentRow.Data[index] = Convert.ToString(data.ApplyBoundaryNo);
            index = _columns.GetIndex("ConnectionTypeNo");
            _currentRow.Data[index] = Convert.ToString(data.ConnectionTypeNo);
            index = _columns.GetIndex("ListName");
            _currentRow.Data[index] = data.ListName;
            index = _columns.GetIndex("LoadCategoryNo");
            _currentRow.Data[index] = Convert.ToString(data.LoadCategoryNo);
            index = _columns.GetIndex("SourceLocationNo");
            _currentRow.Data[index] = Convert.ToString(data.SourceLocationNo);
            index = _columns.GetIndex("SourceXCoor");
            // Doubles are formatted by their column definition, which applies the column's unit.
            // For the three TypeNo-driven columns, the unit is the one mapped from the row's type.
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.SourceXCoor);
            index = _columns.GetIndex("SourceYCoor");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.SourceYCoor);
            index = _columns.GetIndex("CatchID");
            _currentRow.Data[index] = data.CatchID;
            index = _columns.GetIndex("NodeID");
            _currentRow.Data[index] = data.NodeID;
            index = _columns.GetIndex("LinkID");
            _currentRow.Data[index] = data.LinkID;
            index = _columns.GetIndex("Distance");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.Distance);
            index = _columns.GetIndex("DistributeNo");
            _currentRow.Data[index] = Convert.ToString(data.DistributeNo);
            index = _columns.GetIndex("Kmix");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.Kmix);
            index = _columns.GetIndex("CatchLoadNo");
            _currentRow.Data[index] = Convert.ToString(data.CatchLoadNo);
            index = _columns.GetIndex("OpenBoundaryNo");
            _currentRow.Data[index] = Convert.ToString(data.OpenBoundaryNo);
            index = _columns.GetIndex("LoadTypeNo");
            _currentRow.Data[index] = Convert.ToString(data.LoadTypeNo);
            index = _columns.GetIndex("VariationNo");
            _currentRow.Data[index] = Convert.ToString(data.VariationNo);
            index = _columns.GetIndex("StartupNo");
            _currentRow.Data[index] = Convert.ToString(data.StartupNo);
            index = _columns.GetIndex("ConstantValue");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.ConstantValue);
            index = _columns.GetIndex("StartupValue");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.StartupValue);
            index = _columns.GetIndex("CyclicValue");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.CyclicValue);
            index = _columns.GetIndex("StartupTime");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.StartupTime);
            index = _columns.GetIndex("DPProfileID");
            _currentRow.Data[index] = data.DPProfileID;
            index = _columns.GetIndex("TSConnection");
            _currentRow.Data[index] = data.TSConnection;
            index = _columns.GetIndex("TimeseriesName");
            _currentRow.Data[index] = data.TimeseriesName;
            index = _columns.GetIndex("DataTypeName");
            _currentRow.Data[index] = data.DataTypeName;

            index = _columns.GetIndex("ValidityIntervalNo");
            _currentRow.Data[index] = Convert.ToString(data.ValidityIntervalNo);
            index = _columns.GetIndex("ValidityBegin");
            // Dates are formatted in the current culture; a null date becomes an empty string.
            _currentRow.Data[index] = Convert.ToString(data.ValidityBegin, CultureInfo.CurrentCulture);
            index = _columns.GetIndex("ValidityEnd");
            _currentRow.Data[index] = Convert.ToString(data.ValidityEnd, CultureInfo.CurrentCulture);
            index = _columns.GetIndex("Fraction");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(data.Fraction);
            index = _columns.GetIndex("Description");
            _currentRow.Data[index] = data.Description;
         
            // Fills any columns beyond the built-in ones before the buffer is returned.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Returns the smallest span that covers every boundary whose ApplyBoundaryNo is 1. For
        /// example, spans of day 1 to day 10 and day 5 to day 20 merge to day 1 to day 20, and gaps
        /// between spans are included. Boundaries without an interval are skipped. The result is
        /// null if none of them has one.
        /// </summary>
        public ITimeInterval GetValidityInterval()
        {
            var applyingBoundaries = GetMUIDs("ApplyBoundaryNo", "1", true);
            TimeInterval totalinterval = null;
            foreach (var MUID in applyingBoundaries)
            {
                var interval = GetValidityInterval(MUID);
                if (interval == null)
                {
                    continue;
                }
                if (totalinterval == null)
                {
                    // Copies the first interval so that widening the total never changes the
                    // object returned for that boundary.
                    totalinterval = new TimeInterval { Start = interval.Start, End = interval.End };
                }
                else
                {
                    // Start only moves earlier and End only moves later, so the order of the MUIDs
                    // does not change the result.
                    if (totalinterval.Start > interval.Start) totalinterval.Start = interval.Start;
                    if (totalinterval.End < interval.End) totalinterval.End = interval.End;
                }
            }
            return totalinterval;
        }

        /// <summary>
        /// Starts from the span of the row's time series file. Rows without individual validity
        /// return that span as is, which may be null.
        /// </summary>
        public ITimeInterval GetValidityInterval(string MUID)
        {
            var data = (msm_BBoundary) Get(MUID);
            TimeInterval interval = GetTSTime(MUID);
            if (data.ValidityIntervalNo == (int) VariationTableValidityHandling.individual)
            {
                if (interval == null)
                {
                    // With no file span, both validity dates are required, and they form the
                    // interval directly.
                    if (data.ValidityBegin == null || data.ValidityEnd == null)
                        return null;
                    else
                    {
                        interval = new TimeInterval()
                        {
                            Start = data.ValidityBegin.Value,
                            End = data.ValidityEnd.Value
                        };
                    }
                }
                else
                {
                    // Validity dates can only narrow a file span, never widen it. A date outside
                    // the span is ignored. For example, a file covering hour 0 to 100 with
                    // validity from hour 10 to 200 gives hour 10 to 100.
                    if (data.ValidityBegin != null && interval.Start < data.ValidityBegin.Value &&
                        data.ValidityBegin.Value < interval.End)
                    {
                        interval.Start = data.ValidityBegin.Value;
                    }
                    if (data.ValidityEnd != null && interval.End > data.ValidityEnd.Value &&
                        interval.Start < data.ValidityEnd.Value)
                    {
                        interval.End = data.ValidityEnd.Value;
                    }
                }

            }
            return interval;
        }

        /// <summary>
        /// Returns null when the container has no WorkItem. Otherwise it asks the work item's
        /// services for the project file operations and returns that project's file path.
        /// </summary>
        private string GetProjectFilePath()
        {
            if (((DataTableContainer)DataTables).WorkItem == null)
                return null;
            var projectHandler = ((DataTableContainer)DataTables).WorkItem.Services.Get<IProjectFileOperations>();
            return projectHandler.ProjectFilePath;
        }

        /// <summary>
        /// Reads a span only for rows whose VariationNo is the time series file value and whose
        /// TSConnection is set. A relative path is resolved against the project file's folder. A
        /// missing file or a .crf file yields null.
        /// </summary>
        protected TimeInterval GetTSTime(string MUID)
        {
            var data = (msm_BBoundary)Get(MUID);
            if (data.VariationNo == (int)VariationValues.TSFile && !string.IsNullOrEmpty(data.TSConnection))
            {
                var fileName = data.TSConnection;
                if (!System.IO.Path.IsPathRooted(fileName))
                {
                    // Path.GetDirectoryName returns null for a null path, so without a project the
                    // name is left relative.
                    var projectPath = System.IO.Path.GetDirectoryName(GetProjectFilePath());
                    if (!string.IsNullOrEmpty(projectPath)) fileName = System.IO.Path.Combine(projectPath, fileName);
                }
                if (!System.IO.File.Exists(fileName) || fileName.EndsWith(".crf", StringComparison.OrdinalIgnoreCase)) return null;
                var file = DfsFileFactory.DfsGenericOpen(fileName);

                var result = new TimeInterval();

                // Seconds per file time unit. Any unit other than minute, hour or day is treated
                // as seconds.
                int timeUnitConstant = 1;
                switch (file.FileInfo.TimeAxis.TimeUnit)
                {
                    case eumUnit.eumUminute:
                        timeUnitConstant = 60;
                        break;
                    case eumUnit.eumUhour:
                        timeUnitConstant = 3600;
                        break;
                    case eumUnit.eumUday:
                        timeUnitConstant = 86400;
                        break;
                }

                switch (file.FileInfo.TimeAxis.TimeAxisType)
                {
                    case TimeAxisType.CalendarEquidistant:
                        var axis = file.FileInfo.TimeAxis as IDfsEqCalendarAxis;
                        if (axis != null)
                        {
                            result.Start = axis.StartDateTime;
                            // The end is the start plus (steps − 1) timesteps, because the first
                            // step sits at the start time. For example, 49 steps of 0.5 hours give
                            // 0.5 × 48 × 3600 = 86400 seconds, one day after the start.
                            result.End = result.Start.AddSeconds(axis.TimeStep * (axis.NumberOfTimeSteps - 1) * timeUnitConstant);
                        }
                        break;
                    case TimeAxisType.CalendarNonEquidistant:
                        var naxis = file.FileInfo.TimeAxis as IDfsNonEqCalendarAxis;
                        if (naxis != null)
                        {
                            result.Start = naxis.StartDateTime;
                            // A non-equidistant calendar axis stores its total length in TimeSpan,
                            // which is given in the file's time unit.
                            result.End = result.Start.AddSeconds(naxis.TimeSpan * timeUnitConstant);
                        }
                        break;
                    // Any other axis type, such as one without calendar times, gives no interval.
                    default:
                        result = null;
                        break;
                }
                // The file is closed before the interval is returned, on each axis-type branch.
                file.Close();
                return result;
            }
            return null;
        }

    }
}
