/*
 * Defines the valve table: its column layout, the creation of a new valve with default values and
 * a short line geometry, the conversion of a stored valve into a row of display strings, and row
 * validation. Validation checks both end nodes against a cached node id set or the msm_Node table.
 * It also checks the rating curve id against the MUIDs of ms_Tab rows whose TypeNo is 10.
 * PrepareTableForValidation caches those rating curve ids for a validation run and
 * CleanupTableForValidation drops them. Without that cache, DoValidateRow queries the data source
 * again for every row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmValveTable:BaseTableHasFromToNode<msm_Valve>, IMSMValveTable
    {
        /// <summary>
        /// Rating curve ids cached between PrepareTableForValidation and CleanupTableForValidation;
        /// null outside a validation run.
        /// </summary>
        private List<string> _ratingCurveIds;
     
        /// <summary>
        /// The order in which columns are added here fixes each column's index in the row data
        /// array. DefaultColumnCount records the number of columns added here, and the row buffer
        /// is sized to the same count.
        /// </summary>
        public MsmValveTable()
        {
            _tableName = "msm_Valve";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("_FromNodeID", Resources.From_node, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("_ToNodeID", Resources.To_node, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("InvertLevel", Resources.Bottom_level, Resources.Geometry, DbType.Double, eumItem.eumIBottomLevel));
            _columns.Add(new ColumnDefinition("Area", Resources.Area, Resources.Geometry, DbType.Double, eumItem.eumIArea));
            _columns.Add(new ColumnDefinition("Diameter", Resources.MsmValveTable_Diameter, Resources.Geometry, DbType.Double, eumItem.eumIDiameter));
            _columns.Add(new ColumnDefinition("Opening", Resources.MsmValveTable_Opening, Resources.Geometry, DbType.Double, eumItem.eumIValveOpening));
            _columns.Add(new ColumnDefinition("RatingCurveID", Resources.MsmValveTable_Rating_Curve_ID, Resources.Geometry, DbType.String, eumItem.eumIItemUndefined));
            // The two integer regulation columns use the ColumnDefinition overload that takes a
            // boolean instead of a unit item.
            _columns.Add(new ColumnDefinition("ControlTypeNo", Resources.Control_Type, Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("FlapNo", Resources.Flap_Type, Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("MaxValveOpening", Resources.MsmValveTable_MaxValveOpening, Resources.Regulation, DbType.Double, eumItem.eumIDischarge));
            _columns.Add(new ColumnDefinition("MinValveOpening", Resources.MsmValveTable_MinValveOpening, Resources.Regulation, DbType.Double, eumItem.eumIDischarge));
            _columns.Add(new ColumnDefinition("maxvalvespeed", Resources.MsmValveTable_MaxGateLevelIncreaseSpeed, Resources.Regulation, DbType.Double, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("DataSource", Resources.MsmValveTable_Data_Source, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("AssetName", Resources.Asset_name, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Element_S", Resources.Status, Resources.DataTable_Description, 1));
            _columns.Add(new ColumnDefinition("NetTypeNo", Resources.Network_type, Resources.DataTable_Description, 4));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255));
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast requires msmData to be an msm_Valve; any other type throws
            // InvalidCastException.
            var valveData = (msm_Valve)msmData;
            _dataTables.DataSourceBase.Insert(valveData, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // Passes the whole sequence along with its first item as msm_Valve. First throws
            // InvalidOperationException when data is empty, and the as-cast yields null if that
            // item is not an msm_Valve.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_Valve);
        }

        #region Overrides of BaseTable

        public override string Description
        {
            get { return Resources.MsmValveTableDescription; }
        }

        public override string TableDisplayName
        {
            get
            {
                return Resources.ValveTableDisplayName;
            }
        }

        #endregion

        public List<string> GetRatingCurveStrings()
        {

            // Builds the filter text TypeNo = 10, formatted with the invariant culture so it reads
            // the same under every locale.
            string where = string.Format(CultureInfo.InvariantCulture, "{0} = 10", "TypeNo");

            // Queries the data source on every call, which is why validation caches the result in
            // _ratingCurveIds instead of calling this once per row.
            var ratingCurveIDs = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab",
                "MUID", where, null, true, false, null);
          
            return ratingCurveIDs;
        }

        #region Overrides of BaseTable

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Valve_");
        }

        /// <summary>
        /// Uses newMuid when given and otherwise generates one. The geometry is a two-point line
        /// starting at the upper-right corner of the current map extent and ending one unit to its
        /// right, or running from (0,0) to (1,0) when there is no extent. Example: an upper-right
        /// point of (500, 200) gives the line (500,200)-(501,200).
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();
            Rectangle extent = CurrentMapExtent;
            double x = 0.0;
            double y = 0.0;
            if (extent != null)
            {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;
            }
            var points = new List<Point2D>
                             {
                                 new Point2D(x, y),
                                 new Point2D(x + 1, y)
                             };
            // Each attribute comes from the configured defaults for msm_Valve, looked up by column
            // name. MaxValveSpeed is read under the lowercase key maxvalvespeed, matching its
            // column name. AltID ties the new row to the current alternative that the scenario
            // manager reports for this table.
            var validStructureConduit = new msm_Valve
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(points),
                _FromNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_FromNodeID"),
                _ToNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_ToNodeID"),
                ControlTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ControlTypeNo"),
                Opening = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Opening"),
                FlapNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "FlapNo"),
                InvertLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InvertLevel"),
                Area = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Area"),
                Diameter = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Diameter"),
                RatingCurveID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "RatingCurveID"),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                DataSource = AmeliaDefaultValues.GetDefaultValueString(_tableName, "DataSource"),
                AssetName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "AssetName"),
                Element_S = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Element_S"),
                NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NetTypeNo"),
                MaxValveOpening = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxValveOpening"),
                MinValveOpening = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MinValveOpening"),
                MaxValveSpeed = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "maxvalvespeed")
            };
            return validStructureConduit;
        }

        #endregion

        #region Overrides of BaseTable

        /// <summary>
        /// Fills and returns the single shared _currentRow buffer, so each call overwrites the
        /// previous result. When the muid is not found, the buffer is returned unchanged, still
        /// holding whatever it last contained.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var valve = (msm_Valve)Get(muid);
            if (valve == null) return _currentRow;

            _currentRow.MUID = valve.MUID;
            // Each value is written at the index looked up by its column name, so these
            // assignments need not follow the constructor's column order.
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = valve.MUID;

            index = _columns.GetIndex("_FromNodeID");
            _currentRow.Data[index] = valve._FromNodeID;

            index = _columns.GetIndex("_ToNodeID");
            _currentRow.Data[index] = valve._ToNodeID;

            index = _columns.GetIndex("Description");
            _currentRow.Data[index] = valve.Description;

            index = _columns.GetIndex("InvertLevel");
            // Measured values are converted to the user's unit and formatted as text through their
            // column definition, while integer codes are written with Convert.ToString.
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.InvertLevel);

            index = _columns.GetIndex("Diameter");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.Diameter);

            index = _columns.GetIndex("ControlTypeNo");
            _currentRow.Data[index] = Convert.ToString(valve.ControlTypeNo);

            index = _columns.GetIndex("Area");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.Area);

            index = _columns.GetIndex("Opening");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.Opening);

            index = _columns.GetIndex("MaxValveOpening");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.MaxValveOpening);

            index = _columns.GetIndex("MinValveOpening");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.MinValveOpening);

            index = _columns.GetIndex("maxvalvespeed");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(valve.MaxValveSpeed);

            index = _columns.GetIndex("FlapNo");
            _currentRow.Data[index] = Convert.ToString(valve.FlapNo);

            index = _columns.GetIndex("RatingCurveID");
            _currentRow.Data[index] = Convert.ToString(valve.RatingCurveID);

            index = _columns.GetIndex("DataSource");
            _currentRow.Data[index] = valve.DataSource;

            index = _columns.GetIndex("AssetName");
            _currentRow.Data[index] = valve.AssetName;

            index = _columns.GetIndex("Element_S");
            _currentRow.Data[index] = Convert.ToString(valve.Element_S);

            index = _columns.GetIndex("NetTypeNo");
            _currentRow.Data[index] = Convert.ToString(valve.NetTypeNo);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion

        #region Overrides of BaseMuTable<msm_Valve>

        internal override void PrepareTableForValidation()
        {
            // Loading the ids once here means DoValidateRow avoids one data source query per
            // validated row.
            _ratingCurveIds = GetRatingCurveStrings();
            base.PrepareTableForValidation();
        }

        internal override void CleanupTableForValidation()
        {
            _ratingCurveIds = null;
            base.CleanupTableForValidation();
        }

        /// <summary>
        /// Returns true for rows that are not valves. Otherwise it collects one message per failing
        /// column, keyed by column name, and returns false when any check failed. Example: a valve
        /// with an empty _FromNodeID and a RatingCurveID missing from ms_Tab yields two messages
        /// and returns false.
        /// </summary>
        protected override bool DoValidateRow(IMUData row)
        {
            var valve = row as msm_Valve;
            if (valve == null) return true;
            var msgDic = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(valve._FromNodeID))
            {
                msgDic.Add("_FromNodeID", Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                // Uses the cached node id set when present and otherwise asks the msm_Node table
                // whether the id exists; the same rule is applied to the to-node below.
                var IsValid = _nodeIds == null
                              ? _dataTables["msm_Node"].IsMUIDExist(valve._FromNodeID)
                              : _nodeIds.Contains(valve._FromNodeID);
                if (!IsValid)
                {
                    msgDic.Add("_FromNodeID", Resources.NodeID_is_invalid);
                }
            }
            if (string.IsNullOrEmpty(valve._ToNodeID))
            {
                msgDic.Add("_ToNodeID", Resources.Node_ID_should_not_be_empty);
            }
            else
            {
                var IsValid = _nodeIds == null
                              ? _dataTables["msm_Node"].IsMUIDExist(valve._ToNodeID)
                              : _nodeIds.Contains(valve._ToNodeID);
                if (!IsValid)
                {
                    msgDic.Add("_ToNodeID", Resources.NodeID_is_invalid);
                }
            }
            // Outside a prepared validation run the rating curve ids are queried again for every
            // row. A null or empty RatingCurveID fails the check without searching the list.
            var ratingCurveIDs = _ratingCurveIds ?? GetRatingCurveStrings();
            if (string.IsNullOrEmpty(valve.RatingCurveID) || !ratingCurveIDs.Contains(valve.RatingCurveID))
            {
                msgDic.Add("RatingCurveID", Resources.MsmValveTable_Capacity_curve_is_invalid);
            }
            if (msgDic.Count > 0)
            {
                // Only rows with at least one message are recorded under the valve's muid, so a
                // valid row leaves no entry in validationInfo.
                validationInfo.Add(valve.MUID, msgDic);
            }
            return msgDic.Count == 0;
        }

        #endregion
    }
}
