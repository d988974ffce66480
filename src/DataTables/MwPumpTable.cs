/*
 * Keeps the pump table of a network model: the layout of its columns, the creation of new pump
 * records and the conversion of a stored pump into text values for display and editing. Edits come
 * back as command objects. A rename and a coordinate change each become a dedicated command, and a
 * delete becomes a cascade that also reaches linked pipes and pump station connections. Validation
 * checks the downstream pipe, the control node and the curve and pattern ids, looking up other
 * tables through the shared `_dataTables` collection. Moving a pump stores its new position, has
 * the pipe and pump station connection tables rewrite attached geometry, and returns the changed
 * geometries grouped by table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using LANNOLOR.Welrilio.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Generic.MikeZero;
using GeoAPI.Geometries;
using WelrilioDefaultValues = LANNOLOR.Amelia.DataModule.Services.AmeliaDefaultValues;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Mike Urban Data Table MwPumpTable
    /// </summary>
    internal class MwPumpTable : BaseTableNetNode<mw_Pump>
    {
        /// <summary>
        /// Constructor of class
        /// </summary>
        public MwPumpTable()
        {
            // The table name is used both as the key for default values and scenario alternatives
            // and in database queries, so it must match the stored table exactly.
            _tableName = "mw_Pump";
            // The order of these additions fixes each column's index, which `Columns.GetIndex`
            // later uses to place values in `_currentRow.Data`. The unit item on each definition
            // decides how `GetValueInUserUnitAsString` converts the value for display in `GetRow`.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("GeomX", Resources.X_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIX, false, true, false));
            _columns.Add(new ColumnDefinition("GeomY", Resources.Y_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIX, false, true, false));
            _columns.Add(new ColumnDefinition("_ToPipeID", Resources.MwPumpTankTable_DSPipeID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("TypeNo", Resources.MwPumpTable_TypeNo, Resources.MwPumpTable_PumpProperties, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("QHCurveID", Resources.MwPumpTable_Curve, Resources.MwPumpTable_PumpProperties, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("Setting", Resources.MwPumpTable_RelativeSpeed, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("StatusNo", Resources.StatusNo, Resources.MwPumpTable_PumpProperties, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("Enabled", Resources.Table_Enabled, Resources.MwPumpTable_PumpProperties, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("Elev", Resources.MwJunctionTable_Elevation, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIElevation, true, false, false));
            _columns.Add(new ColumnDefinition("Par2", Resources.MwPumpTable_DesignHead, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIHead, false, false, false));
            _columns.Add(new ColumnDefinition("Par3", Resources.MwPumpTable_DesignFlow, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIFlow, false, false, false));
            _columns.Add(new ColumnDefinition("Par1", Resources.MwPumpTable_ShutoffHead, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIHead, false, false, false));
            _columns.Add(new ColumnDefinition("Par4", Resources.MwPumpTable_HighHead, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIHead, false, false, false));
            _columns.Add(new ColumnDefinition("Par5", Resources.MwPumpTable_HighFlow, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIFlow, false, false, false));
            _columns.Add(new ColumnDefinition("Par6", Resources.MwPumpTable_ConstantPower, Resources.MwPumpTable_PumpProperties, DbType.Double, eumItem.eumIPower, false, false, false));
            _columns.Add(new ColumnDefinition("VSD_TypeNo", Resources.MwPumpTable_ControlTypeNo, Resources.MwPumpTable_VariableSpeed, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("VSD_Node", Resources.ControlNode, Resources.MwPumpTable_VariableSpeed, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("VSD_Pressure", Resources.MwPumpTable_ControlPressure, Resources.MwPumpTable_VariableSpeed, DbType.Double, eumItem.eumIHead, false, false, false));
            _columns.Add(new ColumnDefinition("VSD_HGLPressure", "-", Resources.MwPumpTable_VariableSpeed, DbType.Double, eumItem.eumIHead, true, true, false, true));
            _columns.Add(new ColumnDefinition("VSD_MinSpeed", Resources.MwPumpTable_miniSpeed, Resources.MwPumpTable_VariableSpeed, DbType.Double, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("VSD_MaxSpeed", Resources.MwPumpTable_maxSpeed, Resources.MwPumpTable_VariableSpeed, DbType.Double, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("EPrice", Resources.MwPumpTable_EPrice, Resources.MwPumpTable_Energy, DbType.Double, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("EPatternID", Resources.MwPumpTable_EPattern, Resources.MwPumpTable_Energy, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("EfCurveID", Resources.MwPumpTable_ECurve, Resources.MwPumpTable_Energy, DbType.String, eumItem.eumIItemUndefined, false, false, false));

            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("Asset", Resources.Asset_ID, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            // This column uses a shorter constructor overload that passes a number instead of a
            // database type and unit item.
            _columns.Add(new ColumnDefinition("Element_S", Resources.Status, Resources.DataTable_Description, 5));
            _columns.Add(new ColumnDefinition("DataSource", Resources.DataTable_DataSource, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("StreetName", Resources.MwTableDescription_StreetName, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, true));
            _columns.Add(new ColumnDefinition("CDate", Resources.MwPumpTable_Date, Resources.DataTable_Description, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false, true));

            // Records how many columns are built in, so later columns can be told apart from these
            // defaults, e.g. by `FillRowValuesForUserDefinedColumns` in `GetRow`.
            _columns.DefaultColumnCount = _columns.Count;

            // The row buffer is sized once, to the column count at this point, and every `GetRow`
            // call fills this same array.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        /// <value>
        /// The table display name.
        /// </value>
        public override string TableDisplayName
        {
            // The name shown to users comes from the localized resources, not from `_tableName`.
            get { return Resources.PumpTableDisplayName; }
        }

        /// <summary>
        /// Creates the unique muid.
        /// Return the new MUID created
        /// </summary>
        /// <returns>String</returns>
        public override string CreateUniqueMuid()
        {
            // New ids start with the prefix "Pump_"; the base overload decides what follows the
            // prefix.
            return CreateUniqueMuid("Pump_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">When set, the new muid is not automatically generated </param>
        /// <returns>
        /// The new defined MUData
        /// </returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied id is used as given; a new one is generated only when the argument
            // is null. An empty string is not null, so it passes through unchanged.
            string muid = newMuid ?? CreateUniqueMuid();

            // Position rule: the configured defaults for GeomX and GeomY are used, falling back to
            // 0 when none is configured. When a map extent is known, the pump is placed at the
            // extent's upper right corner instead. For example, an extent from (0, 0) to (100, 50)
            // gives a new pump at (100, 50), whatever the defaults are.
            var rect = CurrentMapExtent;
            var x = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
            var y = WelrilioDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;
            if (rect != null)
            {
                x = rect.UpperRightPoint.X;
                y = rect.UpperRightPoint.Y;
            }

            // Only the id, the current alternative, the type, control type, enabled and status
            // defaults, and the point geometry are set here. Every other property keeps the value
            // that `mw_Pump` gives it.
            return new mw_Pump
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                TypeNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                VSD_TypeNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "VSD_TypeNo"),
                Enabled = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "Enabled"),
                StatusNo = WelrilioDefaultValues.GetDefaultValueInt(_tableName, "StatusNo"),
                GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(x, y))
            };
        }

        /// <summary>
        /// Gets the row of the specific muid in the current text format
        /// </summary>
        /// <param name="muid">The muid of the item to get</param>
        /// <returns>An arrya containing the value fields in Text format</returns>
        public override IRowData GetRow(string muid)
        {
            // Reads the stored record and writes each field as text into the shared `_currentRow`,
            // so the returned object is overwritten by the next call.
            var data = Get(muid) as mw_Pump;
            // When the id is not found, `_currentRow` is returned as it stands, still holding
            // whatever the previous call wrote into it.
            if (data == null) return _currentRow;

            // The row's id and its MUID cell are set before the other fields, so the id stays
            // consistent with the data.
            _currentRow.MUID = data.MUID;

            _currentRow.Data[Columns.GetIndex("MUID")] = data.MUID;

            // The coordinates are decoded from the stored WKB geometry. If it yields no point,
            // both coordinate cells become null instead of text.
            var point = GeoAPIHelper.GetPointFromWKB(data.GeometryWKB);
            _currentRow.Data[Columns.GetIndex("MUID")] = data.MUID;
            _currentRow.Data[Columns.GetIndex("_ToPipeID")] = data._ToPipeID;
            // Coordinates are formatted with the current culture, which matches the
            // current-culture parsing in `GetSetValueCommand`, so a displayed value can be edited
            // and read back.
            _currentRow.Data[Columns.GetIndex("GeomX")] = point == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", point.X);
            _currentRow.Data[Columns.GetIndex("GeomY")] = point == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", point.Y);
            // Integer, plain double and date fields are converted with `Convert.ToString`, without
            // any unit conversion.
            _currentRow.Data[Columns.GetIndex("TypeNo")] = Convert.ToString(data.TypeNo);
            _currentRow.Data[Columns.GetIndex("QHCurveID")] = data.QHCurveID;
            _currentRow.Data[Columns.GetIndex("Setting")] = Convert.ToString(data.Setting);
            _currentRow.Data[Columns.GetIndex("StatusNo")] = Convert.ToString(data.StatusNo);
            // Physical quantities are passed through their column definition, so elevation, head,
            // flow, power and pressure appear in the user's units rather than in stored units.
            _currentRow.Data[Columns.GetIndex("Elev")] = ((ColumnDefinition)_columns[Columns.GetIndex("Elev")]).GetValueInUserUnitAsString(data.Elev);
            _currentRow.Data[Columns.GetIndex("Par2")] = ((ColumnDefinition)_columns[Columns.GetIndex("Par2")]).GetValueInUserUnitAsString(data.Par2);
            _currentRow.Data[Columns.GetIndex("Par3")] = ((ColumnDefinition)_columns[Columns.GetIndex("Par3")]).GetValueInUserUnitAsString(data.Par3);
            _currentRow.Data[Columns.GetIndex("Par1")] = ((ColumnDefinition)_columns[Columns.GetIndex("Par1")]).GetValueInUserUnitAsString(data.Par1);
            _currentRow.Data[Columns.GetIndex("Par4")] = ((ColumnDefinition)_columns[Columns.GetIndex("Par4")]).GetValueInUserUnitAsString(data.Par4);
            _currentRow.Data[Columns.GetIndex("Par5")] = ((ColumnDefinition)_columns[Columns.GetIndex("Par5")]).GetValueInUserUnitAsString(data.Par5);
            _currentRow.Data[Columns.GetIndex("Par6")] = ((ColumnDefinition)_columns[Columns.GetIndex("Par6")]).GetValueInUserUnitAsString(data.Par6);
            _currentRow.Data[Columns.GetIndex("Enabled")] = Convert.ToString(data.Enabled);
            _currentRow.Data[Columns.GetIndex("VSD_TypeNo")] = Convert.ToString(data.VSD_TypeNo);
            _currentRow.Data[Columns.GetIndex("VSD_Node")] = data.VSD_Node;
            _currentRow.Data[Columns.GetIndex("VSD_Pressure")] = ((ColumnDefinition)_columns[Columns.GetIndex("VSD_Pressure")]).GetValueInUserUnitAsString(data.VSD_Pressure);
            // This value is derived and is not stored: it is control pressure plus elevation,
            // converted as a head. For example, a pressure of 30 and an elevation of 12.5 give
            // 42.5 in stored units before conversion.
            _currentRow.Data[Columns.GetIndex("VSD_HGLPressure")] = ((ColumnDefinition)_columns[Columns.GetIndex("VSD_HGLPressure")]).GetValueInUserUnitAsString(data.VSD_Pressure + data.Elev);
            _currentRow.Data[Columns.GetIndex("VSD_MinSpeed")] = Convert.ToString(data.VSD_MinSpeed);
            _currentRow.Data[Columns.GetIndex("VSD_MaxSpeed")] = Convert.ToString(data.VSD_MaxSpeed);
            _currentRow.Data[Columns.GetIndex("EPrice")] = Convert.ToString(data.EPrice);
            _currentRow.Data[Columns.GetIndex("EPatternID")] = data.EPatternID;
            _currentRow.Data[Columns.GetIndex("EfCurveID")] = data.EfCurveID;
            _currentRow.Data[Columns.GetIndex("Description")] = data.Description;
            _currentRow.Data[Columns.GetIndex("Asset")] = data.Asset;
            _currentRow.Data[Columns.GetIndex("Element_S")] = Convert.ToString(data.Element_S);
            _currentRow.Data[Columns.GetIndex("DataSource")] = data.DataSource;
            _currentRow.Data[Columns.GetIndex("StreetName")] = data.StreetName;
            _currentRow.Data[Columns.GetIndex("CDate")] = Convert.ToString(data.CDate);

            // Values of user-defined columns, added after the default ones, are filled in by the
            // base class before the row is returned.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override void InsertSpecific(IMUData mwData, ref IDbCommand command)
        {
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        /// <summary>
        /// Validate a row in this table.
        /// Implemented to check the downstream pipe, the control node and the curve and pattern ids.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <returns>
        /// bool
        /// </returns>
        protected override bool DoValidateRow(IMUData row)
        {
            // A row of another type is not rejected here; it returns true without any checks.
            mw_Pump data = row as mw_Pump;
            if (data == null)
                return true;

            // Problems are collected per column name, with a message for each, so all failing
            // fields of one pump are reported together.
            var info = new Dictionary<string, string>();
            // The downstream pipe must be set and must exist among the active records of the pipe
            // table.
            if (string.IsNullOrEmpty(data._ToPipeID))
            {
                info.Add("_ToPipeID", Resources.MwTable_DownstreamPipeID_Empty);
            }
            else if (_dataTables["mw_Pipe"].IsMuidExistInActive(data._ToPipeID) == false)
            {
                info.Add("_ToPipeID", Resources.MwTable_DownstreamPipeID_Invalid);
            }

            // A control node is required only when the pump is not a constant-speed pump, and that
            // node must exist among the active junctions.
            if (data.VSD_TypeNo != (int)ePumpControlTypeNo.C0_ConstantSpeedPump)
            {
                if (string.IsNullOrEmpty(data.VSD_Node))
                {
                    info.Add("VSD_Node", Resources.MwTable_ControlNodeID_Empty);
                }
                else if (_dataTables["mw_Junction"].IsMuidExistInActive(data.VSD_Node) == false)
                {
                    info.Add("VSD_Node", Resources.MwTable_ControlNodeID_Invalid);
                }
            }

            // A QH curve id is required only for the pump type tested here. The efficiency curve
            // id and the energy pattern id below are required for every type.
            if (data.TypeNo == (int)ePumpTypeNo.pq && string.IsNullOrEmpty(data.QHCurveID))
            {
                info.Add("QHCurveID", "Curve ID should not be empty.");
            }
            if (string.IsNullOrEmpty(data.EfCurveID))
            {
                info.Add("EfCurveID", "Curve ID should not be empty.");
            }

            if (string.IsNullOrEmpty(data.EPatternID))
            {
                info.Add("EPatternID", "Pattern ID should not be empty.");
            }

            // Messages are stored under the pump's id only when there is at least one problem.
            if (info.Count > 0)
            {
                validationInfo.Add(data.MUID, info);
            }

            // Because of the short-circuit, the base validation runs only when this method found
            // no problems itself.
            return info.Count == 0 && base.DoValidateRow(row);
        }

        /// <summary>
        /// Gets a list of muids and ordered derived fields from their geometry.
        /// </summary>
        /// <param name="derivedFieldToGet">The derived fields to get. ex. 'GeomX, GeomY'</param>
        /// <param name="whereExpression">An optional expression that should contain valid T-SQL where criteria.
        /// This is inserted at the existing where expression from the data module.
        /// It should not contain the initial 'where ' statement and table prefix, EX: 'username = 'someone''.</param>
        /// <param name="orderField">The order by clause is optional. You can change the field to order by. 
        /// Defaults to table's primary key. You should not add ' order by '.You can also modify order by direction.</param>
        /// <param name="orderAsc">true to order ascending, false to order descending. Only used if you set orderField</param>
        /// <returns>A list of muids, and a list of muids with their associated derived field in ordered sequence.</returns>
        public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null,
            string orderField = null, bool orderAsc = true)
        {
            // An empty or null field name returns null instead of an empty dictionary.
            if (string.IsNullOrEmpty(derivedFieldToGet)) return null;

            // Coordinates are not stored as columns, so GeomX and GeomY are derived from each
            // record's geometry. Every other field is handled by the base implementation.
            if (derivedFieldToGet == "GeomX" || derivedFieldToGet == "GeomY")
            {
                Dictionary<string, object> derived = new Dictionary<string, object>();

                // The filter and order arguments go to the data source, so the results keep the
                // requested order, keyed by id.
                Dictionary<string, byte[]> tblWithGeom = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression, orderField, orderAsc, null);
                foreach (var kv in tblWithGeom)
                {
                    var g = kv.Value;
                    // A single record without a geometry makes the whole call return null,
                    // discarding the values already collected.
                    if (g == null) return null;

                    // Geometry that decodes to something other than a point is kept in the result
                    // with a null value instead of failing.
                    var pnt = _wkbReader.Read(g) as IPoint;

                    double? d = null;
                    if (pnt != null)
                    {
                        // For example, a point at (512.3, 88.1) yields 512.3 for GeomX and 88.1
                        // for GeomY.
                        d = derivedFieldToGet == "GeomX" ? pnt.X : pnt.Y;
                    }
                    derived.Add(kv.Key, d);
                }
                return derived;
            }
            else
            {
                return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);
            }
        }

        /// <summary>
        /// Gets an IDBCommand to set the value of a certain cell given the row's muid
        /// </summary>
        /// <param name="muid">The row's object identifier</param>
        /// <param name="column">The column name</param>
        /// <param name="newValue">The new value of the cell</param>
        /// /// <param name="coalescingValue">Used to coalesce / combine values in case of multiple changes. Ex. x and y coordinate change at the same time</param>
        /// <returns>An IDBCommand to set the value of the cell</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty id yields no command at all, and the base method is not consulted.
            if (string.IsNullOrEmpty(muid))
                return null;

            IDBCommand command = null;


            switch (column)
            {
                // When the new id already exists in this table, no rename command is built, so the
                // base implementation handles the request.
                case "MUID":
                    if (IsMUIDExist(newValue)) break;
                    // The rename is handed the pipe columns that hold node ids, so pipes that
                    // reference this pump by its old id can be taken into account.
                    Dictionary<string, IEnumerable<string>> linkTableChecks = new Dictionary<string, IEnumerable<string>>
                    {
                        { "mw_Pipe", new[] {"_FromNodeID", "_ToNodeID"}},
                    };

                    command = new RenameMuid(this, muid, newValue, linkTableChecks);
                    break;

                // `coalescingValue` carries the other coordinate when X and Y change together, so
                // one move command covers both. For example, a new value of "10.5" with a
                // coalescing value of "20" moves the pump to (10.5, 20).
                case "GeomX":
                    double d;
                    if (string.IsNullOrEmpty(coalescingValue) == false)
                    {
                        // Both numbers are parsed with the current culture, so in a culture with a
                        // comma as decimal separator "10,5" is read as 10.5. If either value fails
                        // to parse, an exception is thrown instead of returning null.
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out d) &&
                          double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out double y2))
                        {
                            command = new MoveNode(this, muid, new Point2D(d, y2));
                        }
                        else
                        {
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }
                    else
                    {
                        // Without a coalescing value, the stored Y is read from the first geometry
                        // returned for this id and kept, and only X changes.
                        var node = ((IMUGeomTable)this).GetGeometry(muid)[0];
                        //Coordinate x changed
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                        {
                            command = new MoveNode(this, muid, new Point2D(d, node.Y));
                        }
                        else
                        {
                            throw new InvalidDataException("The node coordinate X set to database is invalid");
                        }
                    }
                    
                    break;
                case "GeomY":
                    // For Y the roles are swapped: the new value is Y and the coalescing value is
                    // X. So a new value of "20" with a coalescing value of "10.5" gives (10.5,
                    // 20).
                    if (string.IsNullOrEmpty(coalescingValue) == false)
                    {
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out d) &&
                            double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out double y))
                        {
                            command = new MoveNode(this, muid, new Point2D(y, d));
                        }
                        else
                        {
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }
                    else
                    {
                        // Only Y changes here; the stored X is taken from the first geometry
                        // returned for this id.
                        var node2 = ((IMUGeomTable)this).GetGeometry(muid)[0];
                        //Coordinate y changed
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out double v))
                        {
                            command = new MoveNode(this, muid, new Point2D(node2.X, v));
                        }
                        else
                        {
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }
                    break;
            }
            
            // Columns not handled above, and a rename that was skipped, fall through to the base
            // implementation.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Get the delete command for specified muid.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>
        /// IDBCommand
        /// </returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty id yields no delete command.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Records in the pump station connection table whose PumpID matches this pump are
            // passed as parent-key links.
            var linkTableParentKey = new Dictionary<string, IEnumerable<string>>
            {
                { "mw_PumpStationConn", new[] { "PumpID" } }
            };
            // This table gives no base-table link keys, so an empty dictionary is passed.
            var baseTableLinkKey = new Dictionary<string, KeyValuePair<string, int[]>>();

            // The pipe columns that hold node ids are passed as link keys to remove, tying pipes
            // that start or end at this pump to the delete.
            var linkTableRemoveKey = new Dictionary<string, IEnumerable<string>>
            {
                { "mw_Pipe", new[] {"_FromNodeID", "_ToNodeID"}},
            };
            BaseDBCommand command = new DeleteCascade(this, muid, linkTableParentKey, baseTableLinkKey, linkTableRemoveKey);

            return command;
        }

        /// <summary>
        /// Modifies the position of a node and adjusts any base table associations with a link table
        /// </summary>
        /// <param name="muid">The muid of the node to move</param>
        /// <param name="newNode">The new position of the node</param>
        /// <param name="forceUpdateLinkBaseTableName">A link base table name that should be forced to udpate it's nodes</param>
        /// <param name="forceUpdateLinkBaseMuid">A link base table muid that should be forced to udpate it's nodes</param>
        /// <returns></returns>
        public override Dictionary<string, Dictionary<string, byte[]>> MoveNodeWithFromToAssociations(string muid, Point2D newNode, string forceUpdateLinkBaseTableName = null, string forceUpdateLinkBaseMuid = null)
        {
            var calcPoints = new Dictionary<string, Dictionary<string, byte[]>>();
            var pscCalcPoints = new Dictionary<string, byte[]>();

            // The position is changed only when an id and a target point are given, the current
            // position is known and differs from the target. Otherwise nothing is moved and no
            // link geometry is gathered.
            if (!string.IsNullOrEmpty(muid) && newNode != null)
            {
                Point2D pnt = GetPosition(muid);
                if (pnt != null && !pnt.Equals(newNode))
                {
                    // The node's own position is stored first, so the linked tables update their
                    // geometry from the new location.
                    SetPosition(muid, newNode);

                    // Each linked table returns the geometries it changed, keyed by record id.
                    // Only non-empty results are added, under that table's name.
                    var updatedLinkPoints = ((IMUFromToNodesTable)_dataTables["mw_Pipe"]).UpdateGeometryOnNodeMove(muid, newNode);
                    var updatedMwPscConnPoints = ((IMWPumpStationConnTable)_dataTables["mw_PumpStationConn"]).UpdateGeometryOnNodeMove(muid, newNode);

                    if (updatedLinkPoints != null && updatedLinkPoints.Count > 0)
                    {
                        calcPoints.Add("mw_Pipe", updatedLinkPoints);
                    }
                    if (updatedMwPscConnPoints != null && updatedMwPscConnPoints.Count > 0)
                    {
                        calcPoints.Add("mw_PumpStationConn", updatedMwPscConnPoints);
                    }
                }
            }

            // The forced record is added with a null geometry unless it is already present; an
            // existing geometry for that id is not replaced.
            if (!string.IsNullOrEmpty(forceUpdateLinkBaseTableName) && !string.IsNullOrEmpty(forceUpdateLinkBaseMuid))
            {
                if (calcPoints.ContainsKey(forceUpdateLinkBaseTableName))
                {
                    if (!calcPoints[forceUpdateLinkBaseTableName].ContainsKey(forceUpdateLinkBaseMuid))
                        calcPoints[forceUpdateLinkBaseTableName].Add(forceUpdateLinkBaseMuid, null); // Add Key with null geometry to force update BaseTable
                }
                else
                    calcPoints.Add(forceUpdateLinkBaseTableName, new Dictionary<string, byte[]> { { forceUpdateLinkBaseMuid, null } }); // Add Key with null geometry to force update BaseTable
            }

            // With both force arguments given, the record for that id is then taken out of its
            // table's dictionary again. The dictionary itself stays in the result, possibly empty.
            if (!string.IsNullOrEmpty(forceUpdateLinkBaseTableName) && !string.IsNullOrEmpty(forceUpdateLinkBaseMuid))
            {
                // Delete entry from BaseTable which shouldn't be updated on node moved
                calcPoints[forceUpdateLinkBaseTableName].Remove(forceUpdateLinkBaseMuid);
            }

            // add pscCalcPoints after force updated calcpoints removed from global calc points list
            if (pscCalcPoints.Count > 0)
            {
                calcPoints.Add("mw_PumpStationConn", pscCalcPoints);
            }

            // The result maps a table name to the geometries changed for each id, and is empty
            // when nothing moved and nothing was forced.
            return calcPoints;
        }
    }
}
