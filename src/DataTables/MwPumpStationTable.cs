/*
 * Manages pump stations stored as polygons in mw_PumpStation and their links to pumps, which are
 * kept in mw_PumpStationConn. Each connection row ties one station to one pump through its
 * PumpStationID and PumpID columns. A new station gets a small square around a default or
 * map-derived point, and display rows report the polygon's centre and area instead of raw
 * geometry. A connection row is created by putting the station's position in front of the pump's
 * geometry. The delete, rename and move commands all name mw_PumpStationConn, so linked
 * connections are handed to the same command as the station. Coordinate edits arrive as text, are
 * parsed in the current culture, and are combined with either the stored coordinate or a supplied
 * second one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Combines the generic table behaviour with polygon geometry handling and implements the
    /// pump-station methods of IMwPumpStationTable below.
    /// </summary>
    internal class MwPumpStationTable : BaseTableGeometry<mw_PumpStation, GeometryPolygon>, IMwPumpStationTable
    {
        public MwPumpStationTable()
        {
            // _tableName is the key for the default values and the scenario alternative in
            // CreateRowData, and for the geometry lookup in GetArea.
            _tableName = "mw_PumpStation";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, isReadOnly: true));
            // GeomX, GeomY and GeomArea are filled in GetRow from the polygon rather than from
            // record fields. Edits to GeomX and GeomY are routed to UpdatePolygonBasedCentroid in
            // GetSetValueCommand.
            _columns.Add(new ColumnDefinition("GeomX", Resources.X_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true, false, false));
            _columns.Add(new ColumnDefinition("GeomY", Resources.Y_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true, false, false));
            _columns.Add(new ColumnDefinition("GeomArea", Resources.MsmCatchmentTable_Geom_Area, Resources.DataTable_Identification, DbType.Double, eumItem.eumIArea, true, true, false, false));
            _columns.Add(new ColumnDefinition("Comment", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("Picture", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String));
            // Records that seven built-in columns exist before any user-defined ones. It also
            // sizes _currentRow.Data to match, so GetRow can index each of them.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string TableDisplayName
        {
            get
            {
                return Resources.PumpStationsTableDisplayName;
            }
        }

        /// <summary>
        /// Gets a unique muid
        /// </summary>
        public override string CreateUniqueMuid()
        {
            // Generated MUIDs start with the PumpStation_ prefix, which is passed to the base
            // overload.
            return CreateUniqueMuid("PumpStation_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // The configured default X and Y, or 0 when none is set, are only a fallback. When a
            // map extent is available, its upper-right corner replaces both.
            var centroidX = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
            var centroidY = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;
            var currentMapExtent = CurrentMapExtent;
            if (currentMapExtent != null)
            {
                centroidX = currentMapExtent.UpperRightPoint.X;
                centroidY = currentMapExtent.UpperRightPoint.Y;
            }

            // Builds a closed 2 by 2 square around the chosen point, with the first point repeated
            // last. For the point (100, 50) the ring runs (99, 49), (101, 49), (101, 51), (99,
            // 51), (99, 49).
            var geom = new List<Point2D>()
            {
                new Point2D(centroidX - 1, centroidY - 1),
                new Point2D(centroidX + 1, centroidY - 1),
                new Point2D(centroidX + 1, centroidY + 1),
                new Point2D(centroidX - 1, centroidY + 1),
                new Point2D(centroidX - 1, centroidY - 1),
            };
           
            // The record is not inserted here; the caller receives it with its MUID, AltID, text
            // defaults and the square encoded as WKB.
            return new mw_PumpStation
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                Comment = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Comment"),
                Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                Picture = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"),
                GeometryWKB = GeoAPIHelper.GetWKBPolygonPoints(geom)
            };
        }

        /// <summary>
        /// Gets a dbcommand for update of the geometry in the geom table
        /// </summary>
        /// <param name="muid">the muid whose geometry to update</param>
        /// <param name="geometry">the geometry to update to</param>
        /// <returns>The dbcommand </returns>
        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // A missing MUID or a null or empty point list yields a null command instead of an
            // exception.
            if (string.IsNullOrEmpty(muid) || geometry == null || geometry.Count == 0)
            {
                return null;
            }
            // The connection table name is handed to the command together with the new outline.
            return new UpdatePolygonBasedGeometry(this, muid, geometry, "mw_PumpStationConn");
        }

        /// <summary>
        /// Gets a data row from the input muid
        /// </summary>
        /// <param name="muid">The muid.</param>
        public override IRowData GetRow(string muid)
        {
            var mwPumpStation = (mw_PumpStation)Get(muid);
            if (mwPumpStation == null)
            {
                // When no record matches, the previous row's values are returned unchanged.
                return _currentRow;
            }
            double area;
            // The centre and the area both come from the stored WKB. The area arrives through the
            // out parameter and is formatted with the extra argument 4, which the coordinates
            // don't get.
            var geom = GetDerivedGeomInfo(mwPumpStation.GeometryWKB, out area);
            _currentRow.MUID = mwPumpStation.MUID;
            _currentRow.Data[Columns.GetIndex("MUID")] = mwPumpStation.MUID;
           _currentRow.Data[_columns.GetIndex("GeomX")] = ColumnDefinition.GetValueAsString(geom.X);
            _currentRow.Data[_columns.GetIndex("GeomY")] = ColumnDefinition.GetValueAsString(geom.Y);
            _currentRow.Data[_columns.GetIndex("GeomArea")] = ColumnDefinition.GetValueAsString(area, 4);
            _currentRow.Data[Columns.GetIndex("Comment")] = Convert.ToString(mwPumpStation.Comment);
            _currentRow.Data[Columns.GetIndex("Picture")] = Convert.ToString(mwPumpStation.Picture);
            _currentRow.Data[Columns.GetIndex("Description")] = Convert.ToString(mwPumpStation.Description);

            //Fill values for user defined columns
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Method for doing specific insert-work for inherited tables
        /// </summary>
        /// <param name="mwData"></param>
        /// <param name="command"></param>
        protected override void InsertSpecific(IMUData mwData, ref IDbCommand command)
        {
            return;
        }

        /// <summary>
        /// Method for doing specific multi-insert for inherited tables
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        /// <summary>
        /// Validates the row to be inserted 
        /// Implemented to give option for overridding DataTable class-method without having to re-implement it
        /// This validation method return always true.
        /// </summary>
        protected override bool DoValidateRow(IMUData row)
        {
            var mw_Pump = row as mw_Pump;
            return mw_Pump != null || true;
        }

        /// <summary>
        /// Gets the pumps info.
        /// </summary>
        /// <param name="pumpStationMuid">The pump station muid.</param>
        public Dictionary<string, List<string>> GetPumpsInfoFromMuid(string pumpStationMuid)
        {
            // Keys are connection MUIDs, and each value holds the pump MUID first and that pump's
            // Description second. A station with connections C1 and C2 yields two entries, and a
            // station without connections yields an empty dictionary.
            var pumpsInfo = new Dictionary<string, List<string>>();
            // Looks up connection MUIDs in mw_PumpStationConn by the PumpStationID column and the
            // given station.
            var pumpConnIds = _dataTables["mw_PumpStationConn"].GetMUIDs("PumpStationID", pumpStationMuid, false, "MUID");

            foreach (var connId in pumpConnIds)
            {
                var defaultValue = new List<string>();
                var pumpId = _dataTables["mw_PumpStationConn"].GetString(connId, "PumpID");
                var decription = _dataTables["mw_Pump"].GetString(pumpId, "Description");
                defaultValue.Add(pumpId);
                defaultValue.Add(decription);
                // Dictionary.Add throws ArgumentException if the same connection MUID is returned
                // twice.
                pumpsInfo.Add(connId, defaultValue);
            }
            return pumpsInfo;
        }

        /// <summary>
        /// Inserts to pump connection table.
        /// </summary>
        /// <param name="pumpStatioId">The pump statio id.</param>
        /// <param name="pumpId">The pump id.</param>
        public List<string> InsertPumpConnInfo(string pumpStatioId, string pumpId)
        {
            var defaultValue = new List<string>();

            var attributesAndValues = new Dictionary<string, object>()
            {
                { "PumpStationID", pumpStatioId},
                { "PumpID", pumpId}
            };

            string newId = null;
            // The connection's geometry is the pump's geometry with the station position inserted
            // at index 0, so it begins at the station. For a pump geometry of (10, 20) and a
            // station at (0, 0), the points are (0, 0), (10, 20).
            var geom = ((IMUGeomTable)_dataTables["mw_Pump"]).GetGeometry(pumpId);
            var pumpStationCentroid = ((IMUGeomTable)_dataTables["mw_PumpStation"]).GetPosition(pumpStatioId);
            geom.Insert(0, pumpStationCentroid);
            // InsertByCommand fills newId through the ref argument. That value is returned first,
            // followed by the pump's Description.
            _dataTables["mw_PumpStationConn"].InsertByCommand(ref newId, geom, attributesAndValues);
            defaultValue.Add(newId);

            var description = _dataTables["mw_Pump"].GetString(pumpId, "Description");
            defaultValue.Add(description);
            return defaultValue;
        }

        /// <summary>
        /// Gets the connection ids of the given pump station.
        /// </summary>
        /// <param name="polyBasedMuid">The pump station muid.</param>
        public List<string> GetConnectionIDsFromPolygonBasedID(string polyBasedMuid)
        {
            // Runs the same PumpStationID lookup as GetPumpsInfoFromMuid but returns only the
            // connection MUIDs.
            return _dataTables["mw_PumpStationConn"].GetMUIDs("PumpStationID", polyBasedMuid, false, "MUID");
        }

        /// <summary>
        /// Gets the area of given muid
        /// </summary>
        /// <param name="muid">the muid to get the area for</param>
        /// <param name="area">the area of given muid</param>
        /// <returns>true if a valid area was found, false otherwise</returns>
        public bool GetArea(string muid, out double area)
        {
            // area is set to 0 first, so it has a defined value when false is returned for a
            // missing geometry.
            area = 0;

            var geomwkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            if (geomwkb == null)
                return false;
            var geometry = GeoAPIHelper.GetIPolygonFromWKB(geomwkb);
            // The polygon's area in geographic coordinates is converted to the user's unit before
            // it is returned.
            area = GeoAPIHelper.ConvertGeoCoordicateToUserUnit(geometry.Area);
            return true;
        }

        /// <summary>
        /// Gets a dbcommand for deletion of a pump station
        /// </summary>
        /// <param name="muid">the unique id of the row to be deleted</param>
        /// <returns>The dbcommand</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // An empty or null MUID yields no command.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }
            // Passes PumpStationID in mw_PumpStationConn to DeleteCascade as the column that
            // refers to a pump station.
            var referencingTables = new Dictionary<string, IEnumerable<string>>
            {
                { "mw_PumpStationConn", new[] { "PumpStationID" } }
            };
            var dc = new DeleteCascade(this, muid, referencingTables);
            return dc;
        }

        /// <summary>
        /// Creates a command for deleting multiple pump stations
        /// </summary>
        /// <param name="muids">list of muids to delete</param>
        /// <returns>the delete command</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Uses the same referencing table as the single delete. Unlike GetDeleteCommand there
            // is no guard here, so the list goes to MultiDeleteCascade as given, together with two
            // null arguments.
            var referencingTables = new Dictionary<string, IEnumerable<string>>
            {
                { "mw_PumpStationConn", new[] { "PumpStationID" } }
            };
            var dc = new MultiDeleteCascade(this, muids, referencingTables, null, null);
            return dc;
        }
        
        /// <summary>
        /// Gets a dbcommand for updating a value in a column for a pump station
        /// </summary>
        /// <param name="muid">the unique id of the pump station</param>
        /// <param name="column">the column to be updated</param>
        /// <param name="newValue">the new value</param>
        /// <param name="coalescingValue">the other coordinate to use together with the new value</param>
        /// <returns>The dbcommand</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // An empty or null MUID yields no command, and the base is not consulted.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }
            IDBCommand updateCommand = null;
            switch (column)
            {
                case "MUID":
                    // A rename is built only when newValue isn't already an existing MUID.
                    // Otherwise updateCommand stays null and the request falls through to the base
                    // implementation at the end.
                    if (!IsMUIDExist(newValue))
                    {
                        var referencingTables = new Dictionary<string, IEnumerable<string>>
                        {
                            { "mw_PumpStationConn", new[] { "PumpStationID" } }
                        };
                        // RenameMuid is also given the PumpStationID column of mw_PumpStationConn
                        // as a referencing column.
                        updateCommand = new RenameMuid(this, muid, newValue, referencingTables);
                    }
                    break;
                case "GeomX":
                    // Without a coalescing value the stored Y is kept. Setting X to "250" on a
                    // station centred at (100, 80) moves it to (250, 80).
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var oldPosition = GetPosition(muid);
                        double x;
                        // Parsing uses the current culture and NumberStyles.Float, so "12,5" reads
                        // as 12.5 where the decimal separator is a comma. Text that doesn't parse
                        // throws InvalidDataException instead of producing a null command.
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x))
                            updateCommand = new UpdatePolygonBasedCentroid(this, muid, new Point2D(x, oldPosition.Y), "mw_PumpStationConn");
                        else
                        {
                            throw new InvalidDataException("The pump station centroid X set to database is invalid");
                        }
                    }
                    else
                    {
                        // With a coalescing value, that value is taken as Y, so X "250" with "80"
                        // gives (250, 80) without reading the stored position.
                        double x, y;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x) && double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            updateCommand = new UpdatePolygonBasedCentroid(this, muid, new Point2D(x, y), "mw_PumpStationConn");
                        else
                        {
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }
                    break;
                case "GeomY":
                    // Works like the GeomX branch: the stored X is kept when no coalescing value
                    // is given.
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var oldPosition = GetPosition(muid);
                        double y;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            updateCommand = new UpdatePolygonBasedCentroid(this, muid, new Point2D(oldPosition.X, y), "mw_PumpStationConn");
                        else
                        {
                            throw new InvalidDataException("The pump station centroid Y set to database is invalid");
                        }
                    }
                    else
                    {
                        // Here the coalescing value is X and newValue is Y, the reverse of the
                        // GeomX branch.
                        double x;
                        double y;
                        if (double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out x) && double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                            updateCommand = new UpdatePolygonBasedCentroid(this, muid, new Point2D(x, y), "mw_PumpStationConn");
                        else
                        {
                            throw new InvalidDataException("The node coordinate Y set to database is invalid");
                        }
                    }
                    break;
            }
            // Any other column, or a MUID rename to a value that already exists, goes to the base
            // GetSetValueCommand with the original arguments.
            return updateCommand ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
