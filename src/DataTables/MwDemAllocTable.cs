/*
 * Manages the demand-allocation point table: it defines the column schema, creates new rows with
 * default values and a starting position, formats a stored row into display strings, and turns
 * user edits into database commands. Edits to the coordinates, JunctionID, PipeID or
 * ConnectionTypeNo go through commands built on the "mw_DemAllocConn" connect-line table rather
 * than on this table. MUID renames and deletions also update the LocationID column of that table.
 * GetRow writes into the single shared _currentRow buffer, so each call overwrites what the
 * previous call returned. Columns not handled here, or edits that produce no special command, fall
 * back to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.DataModule.Services.SysCommonModule;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using GeoAPI.Geometries;
using Npgsql;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Point-geometry table whose rows are mw_DemAlloc records; coordinates are kept as WKB
    /// geometry, while GeomX and GeomY appear only as columns derived from it.
    /// </summary>
    public class MwDemAllocTable: BaseTableGeometry<mw_DemAlloc, GeometryPoint>
    {
        /// <summary>
        /// The order in which columns are added fixes their positions, and GetRow finds those
        /// positions through Columns.GetIndex. Columns are split into an identification group and a
        /// consumers group through the category resource passed second.
        /// </summary>
        public MwDemAllocTable()
        {
            _tableName = "mw_DemAlloc";

            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID,
                                              Properties.Resources.DataTable_Identification, DbType.String));
            // GeomX and GeomY have no stored field of their own; GetRow,
            // GetMuidAndDerivedFieldWhereOrder and GetSetValueCommand each handle them by reading
            // or rewriting the point geometry.
            _columns.Add(new ColumnDefinition("GeomX", Properties.Resources.X_coordinate,
                                              Properties.Resources.DataTable_Identification, DbType.Double,
                                              eumItem.eumIGeographicalCoordinate, false, true, false, false));
            _columns.Add(new ColumnDefinition("GeomY", Properties.Resources.Y_coordinate,
                                              Properties.Resources.DataTable_Identification, DbType.Double,
                                              eumItem.eumIGeographicalCoordinate, false, true, false, false));
            _columns.Add(new ColumnDefinition("ConnectionTypeNo", Properties.Resources.MwDemAllocTable_ConneTypeNo,
                                              Properties.Resources.DataTable_Identification, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("JunctionID", Properties.Resources.MwDemAllocTable_JunctionID,
                                              Properties.Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("PipeID", Properties.Resources.MwDemAllocTable_PipeID,
                                              Properties.Resources.DataTable_Identification, DbType.String));

            _columns.Add(new ColumnDefinition("Pattern", Properties.Resources.MwDemAllocTable_Pattern,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.String));
            _columns.Add(new ColumnDefinition("Dem_category", Properties.Resources.MwDemAllocTable_DemandCategory,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.String));
            _columns.Add(new ColumnDefinition("Dem_Location", Properties.Resources.MwDemAllocTable_DemLocation,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.String));
           
            // The numeric consumer columns carry an eumItem so that GetRow can convert the stored
            // value into the user's display unit.
            _columns.Add(new ColumnDefinition("Demand", Properties.Resources.MwDemAllocTable_Demand,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.Double,
                                              eumItem.eumIWaterDemand));
            _columns.Add(new ColumnDefinition("EstHeight", Properties.Resources.MwDemAllocTable_EstHeight,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.Double,
                                              eumItem.eumIWaterLevel));
            _columns.Add(new ColumnDefinition("Elevation", Properties.Resources.MwDemAllocTable_Elev,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.Double,
                                              eumItem.eumIElevation));
            _columns.Add(new ColumnDefinition("Metered_Demand", Properties.Resources.MwDemAllocTable_MeteredDem,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.Double,
                                              eumItem.eumIWaterDemand));
            _columns.Add(new ColumnDefinition("Dem_Owner", Properties.Resources.MwDemAllocTable_DemOwner,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.String));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description,
                                              Properties.Resources.MwDemAllocTable_ConsumersGroup, DbType.String));

            // Records how many columns this table defines before any others are added, and sizes
            // the shared row buffer to exactly that count.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];

        }

        public override string TableDisplayName
        {
            get
            {
                return Properties.Resources.DemandAllocTableDisplayName;
            }
        }

        /// <summary>
        /// Returns the same resource string as TableDisplayName.
        /// </summary>
        public override string Description
        {
            get
            {
                return Properties.Resources.DemandAllocTableDisplayName;
            }
        }

        protected override void InsertSpecific(IMUData mwData, ref IDbCommand command)
        {

        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("");
        }

        /// <summary>
        /// Builds an unsaved record. A null MUID is replaced by a generated one, AltID comes from
        /// the scenario manager's current alternative for this table, and most text and type fields
        /// take configured defaults. Demand, Metered_Demand, EstHeight, Elevation and Dem_category
        /// are not set by this initializer.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            if (newMuid == null)
                newMuid = CreateUniqueMuid();
            var currentMapExtent = CurrentMapExtent;
            // The default lookup returns a nullable value, so a missing default puts the point at
            // 0.
            double x = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
            double y = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;
            // A visible map extent overrides the configured defaults. With an extent whose
            // upper-right corner is (500, 300), the new point is placed at (500, 300) whatever the
            // defaults are.
            if (currentMapExtent != null)
            {
                x = currentMapExtent.UpperRightPoint.X;
                y = currentMapExtent.UpperRightPoint.Y;
            }

            return new mw_DemAlloc
            {
                MUID = newMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(x, y)),
                ConnectionTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ConnectionTypeNo"),
                JunctionID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "JunctionID"),
                PipeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PipeID"),
                Dem_Location = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Dem_Location"),
                Dem_Owner = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Dem_Owner"),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                Pattern = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Pattern")
            };
        }

        /// <summary>
        /// Fills and returns the shared _currentRow buffer. When no record exists for the MUID, the
        /// buffer is returned untouched.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var row = (mw_DemAlloc)Get(muid);

            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            // When the geometry cannot be read as a point, both coordinate cells are set to null.
            // string.Format uses the current culture, which matches the CurrentCulture parsing in
            // GetSetValueCommand, so a displayed value can be typed back in unchanged.
            Point2D point = GeoAPIHelper.GetPointFromWKB(row.GeometryWKB);
            _currentRow.Data[Columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[Columns.GetIndex("GeomX")] = point == null ? null : string.Format("{0}", point.X);
            _currentRow.Data[Columns.GetIndex("GeomY")] = point == null ? null : string.Format("{0}", point.Y);
            _currentRow.Data[Columns.GetIndex("ConnectionTypeNo")] = Convert.ToString(row.ConnectionTypeNo);
            _currentRow.Data[Columns.GetIndex("PipeID")] = row.PipeID;
            _currentRow.Data[Columns.GetIndex("JunctionID")] = row.JunctionID;
            
            // Converts the stored value to the unit the user has chosen for this column before
            // turning it into text; the same applies to the other numeric consumer columns below.
            _currentRow.Data[Columns.GetIndex("Demand")] = ((ColumnDefinition)Columns["Demand"]).GetValueInUserUnitAsString(row.Demand);
            _currentRow.Data[Columns.GetIndex("Description")] = row.Description;
            _currentRow.Data[Columns.GetIndex("Dem_category")] = row.Dem_category;
            _currentRow.Data[Columns.GetIndex("Dem_Location")] = row.Dem_Location;
            _currentRow.Data[Columns.GetIndex("Pattern")] = row.Pattern;
            _currentRow.Data[Columns.GetIndex("Dem_Owner")] = row.Dem_Owner;
            _currentRow.Data[Columns.GetIndex("Metered_Demand")] = ((ColumnDefinition)Columns["Metered_Demand"]).GetValueInUserUnitAsString(row.Metered_Demand);
            _currentRow.Data[Columns.GetIndex("EstHeight")] = ((ColumnDefinition)Columns["EstHeight"]).GetValueInUserUnitAsString(row.EstHeight);
            _currentRow.Data[Columns.GetIndex("Elevation")] = ((ColumnDefinition)Columns["Elevation"]).GetValueInUserUnitAsString(row.Elevation);

            // User-defined columns are filled by the base class, and the buffer it returns is what
            // callers receive.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Returns MUID-to-value pairs for one field, filtered and ordered by the given
        /// expressions. A null or empty field name gives null. GeomX and GeomY are computed here
        /// from the stored geometries; every other field is handled by the base class.
        /// </summary>
        public override Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            if (string.IsNullOrEmpty(derivedFieldToGet))
                return null;
            if (derivedFieldToGet == "GeomX" || derivedFieldToGet == "GeomY")
            {
                Dictionary<string, object> retVal = new Dictionary<string, object>();
                var dic = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereExpression, orderField, orderAsc);
                foreach (KeyValuePair<string, byte[]> kvp in dic)
                {
                    var blob = kvp.Value;
                    // A single record without geometry makes the whole call return null,
                    // discarding any pairs already collected.
                    if (blob == null) return null;

                    // A geometry that is not a point gives a null coordinate for that MUID rather
                    // than an error.
                    var g = _wkbReader.Read(blob) as IPoint;

                    double? value = null;
                    if (g != null)
                        value = derivedFieldToGet == "GeomX" ? g.X : g.Y;
                    retVal.Add(kvp.Key, value);
                }
                return retVal;
            }
            return base.GetMuidAndDerivedFieldWhereOrder(derivedFieldToGet, whereExpression, orderField, orderAsc);
        }

        /// <summary>
        /// Chooses a command for editing one cell; a null or empty MUID gives null.
        /// ConnectionTypeNo is read before the switch because the JunctionID and PipeID cases only
        /// accept a value that matches it.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;
            IDBCommand command = null;
            //we need special command for updates to the Id's because of the possibility of renaming the MUID, which is also a part of the PK in the database
            int? connTypeNo = GetInt(muid, "ConnectionTypeNo");

            switch (column)
            {
                case "MUID":
                    // A rename is built only when the new MUID is not already in use. If it is, no
                    // command is built here and the edit goes to the base class.
                    if (!IsMUIDExist(newValue))
                    {
                        Dictionary<string, IEnumerable<string>> affectedForeignKeysAndtables = new Dictionary<string, IEnumerable<string>>()
                        {
                            {"mw_DemAllocConn", new[] {"LocationID"}},
                        };
                        // RenameMuid also rewrites LocationID in mw_DemAllocConn, so connection
                        // rows keep pointing at the renamed point.
                        command = new RenameMuid(this, muid, newValue, affectedForeignKeysAndtables);
                    }
                    break;
                case "GeomX":
                    // With no coalescing value, only X changes and Y is taken from the stored
                    // geometry. With one, it supplies Y: newValue "10.5" and coalescingValue "20"
                    // move the point to (10.5, 20).
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var geom = GetGeometry(muid)[0];
                        double x;
                        // Parsing follows the current culture, so in a culture that uses a comma
                        // as the decimal mark "10,5" is read as 10.5. Text that does not parse
                        // raises InvalidDataException instead of falling back to the base update.
                        if (double.TryParse(newValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out x))
                            command = new MoveConnectLineSourceObj(((IConnectLineTable) DataTables["mw_DemAllocConn"]), muid, new Point2D(x, geom.Y));
                        else
                            throw new InvalidDataException(Properties.Resources.MsmLoadPointTable_The_node_coordinate_X_set_to_database_is_invalid);
                    }
                    else
                    {
                        double x, y;
                        if (double.TryParse(newValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out x))
                            if (double.TryParse(coalescingValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out y))
                                command = new MoveConnectLineSourceObj(((IConnectLineTable) DataTables["mw_DemAllocConn"]), muid,
                                                                       new Point2D(x, y));
                            else
                                throw new InvalidDataException(Properties.Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                        else
                            throw new InvalidDataException(Properties.Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                    }
                    break;
                case "GeomY":
                    // Mirrors the GeomX case: without a coalescing value X comes from the stored
                    // geometry, and with one the coalescing value supplies X and newValue supplies
                    // Y.
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var geom = GetGeometry(muid)[0];
                        double y;
                        if (double.TryParse(newValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out y))
                            command = new MoveConnectLineSourceObj(((IConnectLineTable) DataTables["mw_DemAllocConn"]), muid, new Point2D(geom.X, y));
                        else
                            throw new InvalidDataException(Properties.Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                    }
                    else
                    {
                        double x, y;
                        if (double.TryParse(coalescingValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out x))
                            if (double.TryParse(newValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out y))
                                command = new MoveConnectLineSourceObj(((IConnectLineTable) DataTables["mw_DemAllocConn"]), muid,
                                                                       new Point2D(x, y));
                            else
                                throw new InvalidDataException(Properties.Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                        else
                            throw new InvalidDataException(Properties.Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                    }
                    break;
                case "JunctionID":
                    // The connection is redirected only when the point is of type 1 and the new ID
                    // exists in mw_Junction. Otherwise no command is built here and the edit goes
                    // to the base class.
                    if (connTypeNo == 1 && _dataTables["mw_Junction"].IsMUIDExist(newValue))
                        command = new UpdateConnectLineLocationValueChange((IConnectLineTable)_dataTables["mw_DemAllocConn"], muid, newValue);
                    break;
                case "PipeID":
                    // Same rule as JunctionID, but for type 2 and IDs that exist in mw_Pipe.
                    if (connTypeNo == 2 && _dataTables["mw_Pipe"].IsMUIDExist(newValue))
                        command = new UpdateConnectLineLocationValueChange((IConnectLineTable)_dataTables["mw_DemAllocConn"], muid, newValue);
                    break;
                case "ConnectionTypeNo":
                    // Text that is not an integer becomes a null type: "2" passes 2, while "" or
                    // "abc" passes null. A command is built in every case, so this column never
                    // reaches the base class.
                    int? pTypeNo = null;
                    int val;
                    if(int.TryParse(newValue, out val))
                        pTypeNo = val;
                    command = new UpdateConnectLineLocationTypeChange((IConnectLineTable)DataTables["mw_DemAllocConn"], muid, pTypeNo);
                    break;
            }

            // Any column without a special command, or a special case whose checks failed, is
            // handled by the base class.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
        
        /// <summary>
        /// A null or empty list gives null. Only the first point is used, and any further points
        /// are ignored.
        /// </summary>
        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            if (geometry == null || geometry.Count == 0)
                return null;
            return new MoveConnectLineSourceObj((IConnectLineTable) DataTables["mw_DemAllocConn"], muid, geometry[0]);
        }

        /// <summary>
        /// Deletes all the listed points and cascades to rows of mw_DemAllocConn whose LocationID
        /// refers to them.
        /// </summary>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            Dictionary<string, IEnumerable<string>> affectedForeignKeysAndtables = new Dictionary<string, IEnumerable<string>>()
            {
                {"mw_DemAllocConn", new[] {"LocationID"}},
            };
            return new MultiDeleteCascade(this, muids, affectedForeignKeysAndtables);
        }

        /// <summary>
        /// Same cascade as the multi-delete for a single point; a null or empty MUID gives null.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;
            Dictionary<string, IEnumerable<string>> affectedForeignKeysAndtables = new Dictionary<string, IEnumerable<string>>()
            {
                {"mw_DemAllocConn", new[] {"LocationID"}},
            };
            return new DeleteCascade(this, muid, affectedForeignKeysAndtables);
        }
    }
}
