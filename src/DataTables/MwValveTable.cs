/*
 * Maps mw_Valve records to and from a grid of string cells. The constructor fixes the column
 * schema and sizes the shared _currentRow buffer. CreateRowData builds a new valve from configured
 * defaults and the visible map. GetRow copies one stored valve into that buffer, and DoValidateRow
 * checks it before the base rules run. Edits and deletes return command objects instead of writing
 * directly. GetRow reuses the single _currentRow instance on every call, so callers see each later
 * call overwrite the previous result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using MUCommands = LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;


namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
	// Valve.
	internal class MwValveTable : BaseTableNetNode<mw_Valve>
	{
		// create a new table with valve columns
		public MwValveTable()
		{
			// The table name also serves as the key for the AmeliaDefaultValues lookups, the
			// scenario alternative and the geometry queries below.
			_tableName = "mw_Valve";

			// Each definition takes one slot in the row buffer. GetRow finds slots by column name
			// through Columns.GetIndex, not by position.
			_columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String));
			_columns.Add(new ColumnDefinition("GeomX", Resources.X_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true));
			_columns.Add(new ColumnDefinition("GeomY", Resources.Y_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true));
			_columns.Add(new ColumnDefinition("_ToPipeID", Resources.MwPumpTankTable_DSPipeID, Resources.DataTable_Identification, DbType.String));
			_columns.Add(new ColumnDefinition("Diameter", Resources.MwValveTable_Diameter, Resources.MwValveTable_ValveProperties, DbType.Double));
			_columns.Add(new ColumnDefinition("Setting", Resources.Setting, Resources.MwValveTable_ValveProperties, DbType.Double));
			_columns.Add(new ColumnDefinition("LossCoeff", Resources.LossCoefficient, Resources.MwValveTable_ValveProperties, DbType.Double));
			_columns.Add(new ColumnDefinition("TypeNo", Resources.MwValveTable_ValveType, Resources.MwValveTable_ValveProperties, DbType.Int32, true, false, (string)null));
			_columns.Add(new ColumnDefinition("StatusNo", Resources.StatusNo, Resources.MwValveTable_ValveProperties, DbType.Int32, true, false, (string)null));
			_columns.Add(new ColumnDefinition("HLCurveID", Resources.MwValveTable_HLCurve, Resources.MwValveTable_ValveProperties, DbType.String));
			_columns.Add(new ColumnDefinition("ValveCurveID", Resources.MwValveTable_Curve, Resources.MwValveTable_ValveProperties, DbType.String));
			_columns.Add(new ColumnDefinition("Enabled", Resources.Table_Enabled, Resources.MwValveTable_ValveProperties, DbType.Int32, true, false, (string)null));
			_columns.Add(new ColumnDefinition("Elev", Resources.MwJunctionTable_Elevation, Resources.MwValveTable_ValveProperties, DbType.Double, eumItem.eumIElevation, true));
			_columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String));
			_columns.Add(new ColumnDefinition("Asset", Resources.Asset_ID, Resources.DataTable_Description, DbType.String));
			_columns.Add(new ColumnDefinition("Element_S", Resources.Status, Resources.DataTable_Description, SqlDbTypeDb2.Char));
			_columns.Add(new ColumnDefinition("DataSource", Resources.DataTable_DataSource, Resources.DataTable_Description, DbType.String));
			_columns.Add(new ColumnDefinition("StreetName", Resources.DataTable_DataSource, Resources.DataTable_Description, DbType.String));
			// Hidden columns still take slots in the buffer, and GetRow fills them like the
			// visible ones.
			_columns.Add(new ColumnDefinition("CDate", DbType.Date, isHiddenColumn: true));
            _columns.Add(new ColumnDefinition("LCoeff", DbType.Double, isHiddenColumn: true));
            _columns.Add(new ColumnDefinition("Material", DbType.String, isHiddenColumn: true));
            // At this point 21 built-in columns exist, so DefaultColumnCount is 21 and the Data
            // array has 21 cells. User-defined columns are counted beyond this number.
            _columns.DefaultColumnCount = _columns.Count;
			_currentRow.Data = new string[_columns.Count];
		}

		public override string CreateUniqueMuid()
		{
			return CreateUniqueMuid("Valve_");
		}

		public override IMUData CreateRowData(string newMuid = null)
		{
			// An explicit MUID is used as given. Otherwise a fresh one is generated with the
			// "Valve_" prefix.
			string muid = newMuid ?? CreateUniqueMuid();
			Rectangle mapExtent = CurrentMapExtent;
			// If no default is configured for a coordinate, it falls back to 0.
			double x = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
			double y = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;
			// When a map extent is known, it replaces the configured defaults. The new valve is
			// then placed at the upper-right corner of the current view, ignoring any default
			// coordinates.
			if (mapExtent != null)
			{
				x = mapExtent.UpperRightPoint.X;
				y = mapExtent.UpperRightPoint.Y;
			}

			return new mw_Valve
			{
				MUID = muid,
				AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
				StatusNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "StatusNo"),
				TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
				Enabled = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Enabled"),
				GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(x, y)),
			};
		}

		public override IRowData GetRow(string muid)
		{
			// If the MUID is unknown or not a valve, the buffer comes back unchanged and still
			// holds whatever the previous call left in it.
			var row = Get(muid) as mw_Valve;
			if (row == null)
				return _currentRow;
			_currentRow.MUID = row.MUID;
			_currentRow.Data[Columns.GetIndex("MUID")] = row.MUID;
			// A missing geometry leaves both GeomX and GeomY cells null.
			var geometry = GeoAPIHelper.GetPointFromWKB(row.GeometryWKB);
			_currentRow.Data[Columns.GetIndex("MUID")] = row.MUID;
			// Coordinates are formatted with the current culture, matching the parse in
			// GetSetValueCommand. For example, 1234.5 becomes "1234,5" under a comma-decimal
			// culture and parses back to the same value.
			_currentRow.Data[Columns.GetIndex("GeomX")] = geometry == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", geometry.X);
			_currentRow.Data[Columns.GetIndex("GeomY")] = geometry == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", geometry.Y);
			_currentRow.Data[Columns.GetIndex("_ToPipeID")] = row._ToPipeID;
			// Diameter, LCoeff, Elev and LossCoeff go through their column definitions to produce
			// user-unit strings. The other numeric fields use Convert.ToString, which gives an
			// empty string for a null value.
			_currentRow.Data[Columns.GetIndex("Diameter")] = ((ColumnDefinition)_columns[Columns.GetIndex("Diameter")]).GetValueInUserUnitAsString(row.Diameter);
			_currentRow.Data[Columns.GetIndex("Setting")] = Convert.ToString(row.Setting);
			_currentRow.Data[Columns.GetIndex("LCoeff")] = ((ColumnDefinition)_columns[Columns.GetIndex("LCoeff")]).GetValueInUserUnitAsString(row.LCoeff);
			_currentRow.Data[Columns.GetIndex("TypeNo")] = Convert.ToString(row.TypeNo);
			_currentRow.Data[Columns.GetIndex("StatusNo")] = Convert.ToString(row.StatusNo);
			_currentRow.Data[Columns.GetIndex("HLCurveID")] = row.HLCurveID;
			_currentRow.Data[Columns.GetIndex("ValveCurveID")] = row.ValveCurveID;
			_currentRow.Data[Columns.GetIndex("Enabled")] = Convert.ToString(row.Enabled);
			_currentRow.Data[Columns.GetIndex("Elev")] = ((ColumnDefinition)_columns[Columns.GetIndex("Elev")]).GetValueInUserUnitAsString(row.Elev);
			_currentRow.Data[Columns.GetIndex("Description")] = row.Description;
			_currentRow.Data[Columns.GetIndex("Asset")] = row.Asset;
			_currentRow.Data[Columns.GetIndex("Element_S")] = Convert.ToString(row.Element_S);
			_currentRow.Data[Columns.GetIndex("DataSource")] = row.DataSource;
			_currentRow.Data[Columns.GetIndex("StreetName")] = row.StreetName;
			_currentRow.Data[Columns.GetIndex("CDate")] = Convert.ToString(row.CDate);
            _currentRow.Data[Columns.GetIndex("LossCoeff")] = ((ColumnDefinition)_columns[Columns.GetIndex("LossCoeff")]).GetValueInUserUnitAsString(row.LossCoeff);
            _currentRow.Data[Columns.GetIndex("Material")] = row.Material;
            // Cells for user-defined columns are filled after the built-in ones before the buffer
            // is returned.
            return FillRowValuesForUserDefinedColumns(_currentRow);
		}

		public override string TableDisplayName
		{
			get { return Resources.ValveTableDisplayName; }
		}

		protected override void InsertSpecific(IMUData mwData, ref IDbCommand command)
		{
		}

		protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
		{
			return null;
		}

		//String foreign key in spatial table 
		protected override bool DoValidateRow(IMUData row)
		{
            // Rows that are not valves pass this check and skip the base validation.
            var mwRow = row as mw_Valve;
			if (mwRow == null)
				return true;
			var errors = new Dictionary<string, string>();
			// The downstream pipe ID must be non-empty and must also name a MUID present in the
			// active mw_Pipe table.
			if (string.IsNullOrEmpty(mwRow._ToPipeID))
				errors.Add("_ToPipeID", Resources.MwTable_DownstreamPipeID_Empty);
			else if (!_dataTables["mw_Pipe"].IsMuidExistInActive(mwRow._ToPipeID))
				errors.Add("_ToPipeID", Resources.MwTable_DownstreamPipeID_Invalid);
			// A head-loss curve ID is required only when TypeNo equals the TimeControlled or
			// PressureControlled value.
			if (mwRow.TypeNo == (int)ValveTypes.TimeControlled && mwRow.TypeNo != null || mwRow.TypeNo == (int)ValveTypes.PressureControlled && mwRow.TypeNo != null)
				if (string.IsNullOrEmpty(mwRow.HLCurveID))
					errors.Add("HLCurveID", Resources.MwCurveTable_ID_Empty);
			// A null or negative diameter is rejected, while zero is accepted.
			if (mwRow.Diameter == null || mwRow.Diameter < 0)
				errors.Add("Diameter", Resources.MwTableGeometry_Diameter_Invalid);
			// Errors are stored under the valve's MUID only when at least one was found. Because
			// of the && in the return, base validation runs only if this method found none.
			if (errors.Count > 0)
				validationInfo.Add(mwRow.MUID, errors);
			return errors.Count == 0 && base.DoValidateRow(row);
		}

		// Include derived component GeomX and GeomY
		public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
		{
			// An empty field name yields null rather than an empty dictionary.
			if (string.IsNullOrEmpty(derivedFieldToGet))
				return null;
			if (derivedFieldToGet == "GeomX" || derivedFieldToGet == "GeomY")
			{
				var muidValueList = new Dictionary<string, object>();
				// The data source returns a WKB geometry per MUID, already filtered by
				// whereExpression and sorted by orderField.
				var muidGeometryList = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression, orderField, orderAsc);
				foreach (var keyValuePair in muidGeometryList)
				{
					var wkbBytes = keyValuePair.Value;
					// A single null geometry makes the whole call return null, not just a null
					// entry for that MUID.
					if (wkbBytes == null)
						return null;
					var point = (_wkbReader.Read(wkbBytes)) as GeoAPI.Geometries.IPoint;
					double? valObj = null;
					// A geometry that does not read as a point gives a null value for its MUID.
					if (point != null)
						valObj = derivedFieldToGet == "GeomX" ? point.X : point.Y;
					muidValueList.Add(keyValuePair.Key, valObj);
				}
				return muidValueList;
			}
			// Any field other than the two derived coordinates is resolved by the base table.
			return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);
		}

		public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
		{	
			if (string.IsNullOrEmpty(muid))
				return null;
            IDBCommand cmd = null;
			switch (column)
			{
			    case "MUID":
			        // The rename command is built only when the new MUID is not already in use.
			        // Otherwise cmd stays null and the base method handles the request.
			        if (!IsMUIDExist(newValue))
			        {
			            // The rename command receives mw_Control.ControlJunctionID as the column
			            // that refers to this table's MUIDs.
			            var refRelationships = new Dictionary<string, IEnumerable<string>>
			            {
			                {"mw_Control", new[] {"ControlJunctionID"}},
			            };
			            cmd = new DataTableCommands.RenameMuid(this, muid, newValue, refRelationships);
			        }
			        break;
				case "GeomX":
					// Without a coalescing value, only X changes and Y is kept from the stored
					// geometry. With one, coalescingValue supplies Y. For example, newValue "10.5"
					// with coalescingValue "20" moves the node to (10.5, 20).
					if (string.IsNullOrEmpty(coalescingValue))
					{
					    var geom = ((IMUGeomTable)this).GetGeometry(muid)[0];
						double x;
						// An unparsable coordinate throws InvalidDataException instead of
						// returning null, so callers must handle the exception.
						if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x))
							cmd = new MUCommands.MoveNode(this, muid, new Point2D(x, geom.Y));
						else
							throw new InvalidDataException("The node coordinate X set to database is invalid");
					}
					else
					{
						double x;
						double y;
						if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x) &&
							double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
							cmd = new MUCommands.MoveNode(this, muid, new Point2D(x, y));
						else
							throw new InvalidDataException("The node coordinate Y set to database is invalid");
					}
					break;
				case "GeomY":
					// This mirrors the GeomX case with the roles swapped: coalescingValue, when
					// present, supplies X.
					if (string.IsNullOrEmpty(coalescingValue))
					{
					    var geom = ((IMUGeomTable)this).GetGeometry(muid)[0];
						double y;
						if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
							cmd = new MUCommands.MoveNode(this, muid, new Point2D(geom.X, y));
						else
							throw new InvalidDataException("The node coordinate Y set to database is invalid");
					}
					else
					{
						double x;
						double y;
						if (double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x) &&
							double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
							cmd = new MUCommands.MoveNode(this, muid, new Point2D(x, y));
						else
							throw new InvalidDataException("The node coordinate Y set to database is invalid");
					}
					break;
			}
            // For columns not handled above, and for a MUID rename to an existing ID, cmd is null
            // and the base command is used.
            return cmd ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
		}

		public override IDBCommand GetDeleteCommand(string muid)
		{
			if (string.IsNullOrEmpty(muid))
				return null;
			// References and related parameters are passed empty. Only the mw_Pipe columns
			// _FromNodeID and _ToNodeID are handed to the cascade as columns that link pipes to
			// this valve.
			var references = new Dictionary<string, IEnumerable<string>>();
			var onRelatedParam = new Dictionary<string, KeyValuePair<string, int[]>>();
			var relationships = new Dictionary<string, IEnumerable<string>>
			{
				{"mw_Pipe", new[] {"_FromNodeID", "_ToNodeID"}},
			};
			
			var cmd = new MUCommands.DeleteCascade(this, muid, references, onRelatedParam, relationships);
			return cmd;
		}
	}
}
