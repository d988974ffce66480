/*
 * Describes the pump table and its column layout, creates new pump records with per-column
 * defaults, turns a stored pump into a row of display strings, passes inserts to the data source
 * and validates pumps. The constructor fills `_columns` and sizes the shared `_currentRow` buffer
 * that `GetRow` rewrites on every call. Validation works in a pass: `PrepareTableForValidation`
 * loads two sets of curve MUIDs from `ms_Tab`, `DoValidateRow` checks each pump against them, and
 * `CleanupTableForValidation` clears them. When the sets are null, `DoValidateRow` queries the
 * data source for every row instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Welrilio.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Generic.MikeZero;
using WelrilioDefaultValues = LANNOLOR.Amelia.DataModule.Services.AmeliaDefaultValues;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
	/// <summary>
	/// Pump table whose rows are links between a from node and a to node, with `msm_Pump` as the
	/// record type.
	/// </summary>
	public class MsmPumpTable : BaseTableHasFromToNode<msm_Pump>,
			IMSMPumpTable
	{
		/// <summary>
		/// MUIDs returned by `GetCapacityCurvesQH`, kept only between `PrepareTableForValidation`
		/// and `CleanupTableForValidation`; null otherwise.
		/// </summary>
		private HashSet<string> _capacityCurveIds;
		/// <summary>
		/// MUIDs returned by `GetCapacityCurvesQdH`, with the same lifetime as `_capacityCurveIds`.
		/// </summary>
		private HashSet<string> _capacityCurveDIds;

        public MsmPumpTable()
		{
			// The table name is also the key for every default-value lookup and for the scenario
			// alternative in `CreateRowData`.
			_tableName = "msm_Pump";

            // `GetRow` finds each column by name through `GetIndex`, so it depends on the names
            // here rather than on their order.
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("_FromNodeID", Properties.Resources.From_node,Properties.Resources.DataTable_Identification, DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("_ToNodeID", Properties.Resources.To_node,Properties.Resources.DataTable_Identification, DbType.String, (eumItem)999, false, false, false, false));

            // Geometry
            _columns.Add(new ColumnDefinition("CapTypeNo", Properties.Resources.MsmPumpTable_Cap_Type, Properties.Resources.Geometry, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("StartLevel", Properties.Resources.Start_Level, Properties.Resources.Geometry, DbType.Double, (eumItem)100180, false, false, false, false));
            _columns.Add(new ColumnDefinition("StopLevel", Properties.Resources.Stop_Level, Properties.Resources.Geometry, DbType.Double, (eumItem)100180, false, false, false, false));
            _columns.Add(new ColumnDefinition("AccTime", Properties.Resources.MsmPumpTable_Acc_Time, Properties.Resources.Geometry, DbType.Double, (eumItem)100290, false, false, false, false));
            _columns.Add(new ColumnDefinition("DecTime", Properties.Resources.MsmPumpTable_Dec_Time, Properties.Resources.Geometry, DbType.Double, (eumItem)100290, false, false, false, false));
            // Capacity
            _columns.Add(new ColumnDefinition("DutyPoint", Properties.Resources.MsmPumpTable_Duty_Point, Properties.Resources.MsmPumpTable_Capacity, DbType.Double, (eumItem)100001, false, false, false, false));
            _columns.Add(new ColumnDefinition("QMaxSetID", Properties.Resources.MsmPumpTable_QMaxSet_ID, Properties.Resources.MsmPumpTable_Capacity, DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("QMinSetID", Properties.Resources.MsmPumpTable_QMinSet_ID, Properties.Resources.MsmPumpTable_Capacity, DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("OffSet1", Properties.Resources.MsmPumpTable_OffSet_1, Properties.Resources.MsmPumpTable_Capacity, DbType.Double, (eumItem)100180, false, false, false, false));
            _columns.Add(new ColumnDefinition("OffSet2", Properties.Resources.MsmPumpTable_OffSet_2, Properties.Resources.MsmPumpTable_Capacity, DbType.Double, (eumItem)100180, false, false, false, false));
            //Regulation
            _columns.Add(new ColumnDefinition("RegNo", Properties.Resources.MsmPumpTable_Use_Regulation, Properties.Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ControlTypeNo", Properties.Resources.Control_Type, Properties.Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("WetWellSetPoint", Properties.Resources.MsmPumpTable_Wet_Well_Set_Point, Properties.Resources.Regulation, DbType.Double, (eumItem)100180, false, false, false, false));
            _columns.Add(new ColumnDefinition("SpeedNo", Properties.Resources.MsmPumpTable_Speed, Properties.Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("MaxStartLevel", Properties.Resources.MsmPumpTable_MaxStartLevel, Properties.Resources.Regulation, DbType.Double, (eumItem)100000, false, false, false, false));
            _columns.Add(new ColumnDefinition("MinStopLevel", Properties.Resources.MsmPumpTable_MinStopLevel, Properties.Resources.Regulation, DbType.Double, (eumItem)100000, false, false, false, false));
			_columns.Add(new ColumnDefinition("MinTimeOn", Properties.Resources.MsmPumpTable_MinTimeOn, Properties.Resources.Regulation, DbType.Double, (eumItem)100290, false, false, false, false));
			_columns.Add(new ColumnDefinition("MinTimeOff", Properties.Resources.MsmPumpTable_MinTimeOff, Properties.Resources.Regulation, DbType.Double, (eumItem)100290, false, false, false, false));
            // Description
            _columns.Add(new ColumnDefinition("DataSource", Properties.Resources.MsmPumpTable_Data_Source,Properties.Resources.DataTable_Description, DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("AssetName", Properties.Resources.Asset_name, Properties.Resources.DataTable_Description, DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("Element_S", Properties.Resources.Status, Properties.Resources.DataTable_Description, 1));
            _columns.Add(new ColumnDefinition("NetTypeNo", Properties.Resources.Network_type, Properties.Resources.DataTable_Description, 4));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, 255));

            // Stores the number of columns defined above as the default column count.
            _columns.DefaultColumnCount = _columns.Count;
			// The buffer has exactly one slot per column defined above, and `GetRow` writes every
			// slot by column index.
			_currentRow.Data = new string[_columns.Count];
		}

		/// <summary>
		/// `msmData` is cast directly, so a null argument yields null and returns early, while an
		/// object of another type throws `InvalidCastException` before the check.
		/// </summary>
		protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
		{
			var msm_Pump = (msm_Pump)msmData;
			if (msm_Pump == null)
				return;
			_dataTables.DataSourceBase.Insert(msm_Pump, ref command);
		}

        /// <summary>
        /// `First()` throws on an empty sequence, so callers must pass at least one item. The first
        /// item is passed cast with `as`, which gives null if it is not an `msm_Pump`.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            var first = data.First() as msm_Pump;
            var command = _dataTables.DataSourceBase.MultiInsert(data, first);
            return command;
        }

        #region Implementation of IMSMPumpTable

        public override string Description
		{
			get { return Properties.Resources.MsmPumpTableDescription; }
		}

		public override string TableDisplayName
		{
			get
			{
                return Properties.Resources.PumpTableDisplayName;
			}
		}

		/// <summary>
		/// New MUIDs carry the `Pump_` prefix, and the base overload handles uniqueness.
		/// </summary>
		public override string CreateUniqueMuid()
		{
			return CreateUniqueMuid("Pump_");
		}

		/// <summary>
		/// Builds an unsaved pump record: an explicit MUID wins, otherwise a unique `Pump_` MUID is
		/// generated.
		/// </summary>
		public override IMUData CreateRowData(string newMuid = null)
		{
			var muid = newMuid ?? CreateUniqueMuid();

		    // The new pump is drawn at the upper-right corner of the current map extent, or at (0,
		    // 0) when there is no extent.
		    var extent = CurrentMapExtent;
		    double x = 0;
		    double y = 0;
		    if (extent != null)
		    {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;
		    }
		    // The geometry is a two-point line one unit long along x. For example, a corner at
		    // (500, 200) gives the line (500, 200)–(501, 200).
		    var geom = new List<Point2D> { new Point2D(x, y), new Point2D(x + 1, y) };

            // Every attribute comes from the per-table default values keyed by `msm_Pump` and the
            // column name, and the alternative comes from the scenario manager's current
            // alternative for this table.
            var msm_pump = new msm_Pump
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geom),
                _FromNodeID = WelrilioDefaultValues.GetDefaultValueString(_tableName, "_FromNodeID"),
                _ToNodeID = WelrilioDefaultValues.GetDefaultValueString(_tableName, "_ToNodeID"),
                StartLevel = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "StartLevel"),
                StopLevel = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "StopLevel"),
                DutyPoint = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "DutyPoint"),
                WetWellSetPoint = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "WetWellSetPoint"),
                CapTypeNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "CapTypeNo"),
                SpeedNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "SpeedNo"),
                RegNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "RegNo"),
                OffSet1 = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "OffSet1"),
                OffSet2 = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "OffSet2"),
                ControlTypeNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "ControlTypeNo"),
                AccTime = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "AccTime"),
                DecTime = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "DecTime"),
                Coupled2D = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "Coupled2D"),
                QMaxSetID = WelrilioDefaultValues.GetDefaultValueString(_tableName, "QMaxSetID"),
                QMinSetID = WelrilioDefaultValues.GetDefaultValueString(_tableName, "QMinSetID"),
                Description = WelrilioDefaultValues.GetDefaultValueString(_tableName, "Description"),
                DataSource = WelrilioDefaultValues.GetDefaultValueString(_tableName, "DataSource"),
                AssetName = WelrilioDefaultValues.GetDefaultValueString(_tableName, "AssetName"),
                Element_S = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "Element_S"),
                NetTypeNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "NetTypeNo"),
                MaxStartLevel = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "MaxStartLevel"),
                MinStopLevel = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "MinStopLevel"),
                MinTimeOff = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "MinTimeOff"),
                MinTimeOn = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "MinTimeOn")
            };

			// The record is only returned here, not inserted.
			return msm_pump;
		}

		/// <summary>
		/// Fills and returns the single shared `_currentRow`, so each call overwrites the last one
		/// and callers that keep several rows must copy the data. An unknown MUID returns the
		/// buffer unchanged, still holding whatever the previous call left.
		/// </summary>
		public override IRowData GetRow(string muid)
		{
			var msm_Pump = (msm_Pump)Get(muid);
			if (msm_Pump == null)
				return _currentRow;

			// String columns are copied as they are, so a null ID stays null in the row.
			_currentRow.MUID = msm_Pump.MUID;
			int index = _columns.GetIndex("MUID");
			_currentRow.Data[index] = msm_Pump.MUID;

			index = _columns.GetIndex("_FromNodeID");
			_currentRow.Data[index] = msm_Pump._FromNodeID;

			index = _columns.GetIndex("_ToNodeID");
			_currentRow.Data[index] = msm_Pump._ToNodeID;

			index = _columns.GetIndex("QMaxSetID");
			_currentRow.Data[index] = msm_Pump.QMaxSetID;

			index = _columns.GetIndex("QMinSetID");
			_currentRow.Data[index] = msm_Pump.QMinSetID;

			index = _columns.GetIndex("WetWellSetPoint");
            // Double columns go through the column's conversion to the user's unit before becoming
            // text, while integer columns use `Convert.ToString` with no unit.
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.WetWellSetPoint);

			index = _columns.GetIndex("RegNo");
			_currentRow.Data[index] = Convert.ToString(msm_Pump.RegNo);

			index = _columns.GetIndex("SpeedNo");
			_currentRow.Data[index] = Convert.ToString(msm_Pump.SpeedNo);

			index = _columns.GetIndex("ControlTypeNo");
			_currentRow.Data[index] = Convert.ToString(msm_Pump.ControlTypeNo);

			index = _columns.GetIndex("CapTypeNo");
			_currentRow.Data[index] = Convert.ToString(msm_Pump.CapTypeNo);

			index = _columns.GetIndex("DutyPoint");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.DutyPoint);

			index = _columns.GetIndex("StartLevel");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.StartLevel);

			index = _columns.GetIndex("StopLevel");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.StopLevel);

			index = _columns.GetIndex("OffSet1");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.OffSet1);

			index = _columns.GetIndex("OffSet2");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.OffSet2);

            index = _columns.GetIndex("AccTime");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.AccTime);

            index = _columns.GetIndex("DecTime");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.DecTime);

			index = _columns.GetIndex("DataSource");
			_currentRow.Data[index] = msm_Pump.DataSource;

			index = _columns.GetIndex("AssetName");
			_currentRow.Data[index] = msm_Pump.AssetName;

			index = _columns.GetIndex("Element_S");
			_currentRow.Data[index] = Convert.ToString(msm_Pump.Element_S);

			index = _columns.GetIndex("NetTypeNo");
			_currentRow.Data[index] = Convert.ToString(msm_Pump.NetTypeNo);

			index = _columns.GetIndex("Description");
			_currentRow.Data[index] = msm_Pump.Description;

			index = _columns.GetIndex("MaxStartLevel");
			_currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.MaxStartLevel);

			index = _columns.GetIndex("MinStopLevel");
			_currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.MinStopLevel);

			index = _columns.GetIndex("MinTimeOff");
			_currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.MinTimeOff);

			index = _columns.GetIndex("MinTimeOn");
			_currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(msm_Pump.MinTimeOn);

			// Columns the user has added are filled after the built-in ones.
			return FillRowValuesForUserDefinedColumns(_currentRow);
		}

		#endregion

		public List<string> GetCapacityCurvesQH()
		{
			// Builds the filter `TypeNo = 1`. Invariant-culture formatting keeps the SQL text the
			// same under any locale.
			var filter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} = 1", "TypeNo");
			// Returns the MUIDs of the `ms_Tab` rows that match the filter, in the order the data
			// source gives them.
			var strings = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab", "MUID", filter);
			return strings;
		}

		public List<string> GetCapacityCurvesQdH()
		{
			// The filter matches `TypeNo` 2 or 15, i.e. `TypeNo = 2 OR TypeNo = 15`.
			var filter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} = 2 OR {0} = 15", "TypeNo");
			var strings = _dataTables.DataSourceBase.GetStringsWhereAndOrdered("ms_Tab", "MUID", filter);
			return strings;
		}

		/// <summary>
		/// Runs before a validation pass. It loads both curve lists once into hash sets so that
		/// `DoValidateRow` checks membership in memory instead of querying for each pump.
		/// </summary>
		internal override void PrepareTableForValidation()
		{
			_capacityCurveIds = new HashSet<string>(); 
            _capacityCurveDIds = new HashSet<string>();

			// Both queries run on every preparation, so the sets reflect `ms_Tab` as it is at the
			// start of the pass.
			var capacityCurvesQH = GetCapacityCurvesQH();
			var capacityCurvesQdH = GetCapacityCurvesQdH();
			foreach (var capacityCurve in capacityCurvesQH)
				_capacityCurveIds.Add(capacityCurve);
			foreach (var capacityCurve in capacityCurvesQdH)
                _capacityCurveDIds.Add(capacityCurve);

			// The base preparation runs after the sets are built.
			base.PrepareTableForValidation();
		}

		/// <summary>
		/// Setting the sets to null makes any later `DoValidateRow` call fall back to querying the
		/// curve lists directly.
		/// </summary>
		internal override void CleanupTableForValidation()
		{
			_capacityCurveIds = null;
            _capacityCurveDIds = null;
			base.CleanupTableForValidation();
		}

		/// <summary>
		/// Checks one pump and returns true when it has no errors. Failures are recorded per field
		/// under the pump's MUID. Rows that are not `msm_Pump` pass without checks.
		/// </summary>
		protected override bool DoValidateRow(IMUData row)
		{
			var pump = row as msm_Pump;
			if (pump == null)
				return true;

			// Each field key is added at most once, because the from-node branches exclude each
			// other and `CapTypeNo` cannot be both 1 and 2, so `Add` never meets a duplicate key.
			var errors = new Dictionary<string, string>();
			// The from node is required and must exist.
			if (string.IsNullOrEmpty(pump._FromNodeID))
				errors.Add("_FromNodeID", Properties.Resources.Node_ID_should_not_be_empty);
			else
			{
                // Uses the shared node-ID cache when it is loaded, and otherwise asks the
                // `msm_Node` table whether the MUID exists.
                bool isValidFromNode = BaseMuTable._nodeIds == null
                        ? _dataTables["msm_Node"].IsMUIDExist(pump._FromNodeID)
						: BaseMuTable._nodeIds.Contains(pump._FromNodeID);
				if (!isValidFromNode)
					errors.Add("_FromNodeID", Properties.Resources.NodeID_is_invalid);
			}
            // The to node is optional: an empty value passes, but a non-empty one must name an
            // existing node.
            if (!string.IsNullOrEmpty(pump._ToNodeID))
			{
                bool isValidToNode = BaseMuTable._nodeIds == null
                            ? _dataTables["msm_Node"].IsMUIDExist(pump._ToNodeID)
                            : BaseMuTable._nodeIds.Contains(pump._ToNodeID);
                if (!isValidToNode)
					errors.Add("_ToNodeID", Properties.Resources.NodeID_is_invalid);
			}
			// When `CapTypeNo` is 1, `QMaxSetID` must name a curve from the `TypeNo = 1` list.
			// Values other than 1 and 2 skip the curve check.
			if (pump.CapTypeNo == 1)
			{
				// The cast to `ICollection<string>` lets the cached `HashSet` and the freshly
				// queried `List` share one type in the `??` expression.
				var localCurves = (ICollection<string>)_capacityCurveIds ?? GetCapacityCurvesQH();
				if (string.IsNullOrEmpty(pump.QMaxSetID) || !localCurves.Contains(pump.QMaxSetID))
					errors.Add("QMaxSetID", Properties.Resources.MsmPumpTable_Capacity_curve_is_invalid);
			}
			// When `CapTypeNo` is 2, `QMaxSetID` must name a curve from the `TypeNo` 2-or-15 list
			// instead.
			if (pump.CapTypeNo == 2)
			{
				var localCurves = (ICollection<string>)_capacityCurveDIds ?? GetCapacityCurvesQdH();
				if (string.IsNullOrEmpty(pump.QMaxSetID) || !localCurves.Contains(pump.QMaxSetID))
					errors.Add("QMaxSetID", Properties.Resources.MsmPumpTable_Capacity_curve_is_invalid);
			}
			// `QMinSetID` is checked only for the combination `RegNo` 1, `ControlTypeNo` 1 and
			// `SpeedNo` 2; any other combination ignores it.
			if (pump.RegNo == 1 && pump.ControlTypeNo == 1 && pump.SpeedNo == 2)
			{
				var localCurvesH = (ICollection<string>)_capacityCurveIds ?? GetCapacityCurvesQH();
				var localCurvesdH = (ICollection<string>)_capacityCurveDIds ?? GetCapacityCurvesQdH();
				// `&&` binds tighter than `||`, so the test reads "empty, or found in neither
				// list". For example, an ID found only in the `TypeNo` 2-or-15 list makes the
				// second part false, so no error is added.
				if (string.IsNullOrEmpty(pump.QMinSetID) || !localCurvesH.Contains(pump.QMinSetID) && !localCurvesdH.Contains(pump.QMinSetID))
					errors.Add("QMinSetID", Properties.Resources.MsmPumpTable_Capacity_curve_is_invalid);
			}

			// Only pumps with at least one error get an entry in `validationInfo`.
			if (errors.Count > 0)
				validationInfo.Add(pump.MUID, errors);
			return errors.Count == 0;
		}
	}
}
