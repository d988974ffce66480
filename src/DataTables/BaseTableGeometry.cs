using System;
using System.Collections.Generic;
using System.IO;
using GeoAPI.Geometries;
using LANNOLOR.Amelia.Infrastructure.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services.DataTableServiceInterfaces;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Class BaseTableGeometry.
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    public abstract class BaseTableGeometry<T1, T2> : BaseTable<T1>, IMUGeomTable, IMUTable
        where T1 : mu_GeomBase, new()
        where T2 : GeometryBase       // points, lines, polygons
    {
        #region Create Rows
        /// <summary>
        /// Creates a row data. This new row is not inserted into database immediately, but you may use
        /// <see cref="InsertRow(IMUData, IUndoRecorder, object, bool)"/> to insert into database
        /// as phantom row (table with FK might restrict). One could readily use <see cref="InsertRowData(IMUData, IUndoRecorder, object, bool)"/>
        /// to insert the new row instantly and update the view as well.
        /// </summary>
        /// <param name="geometry">The geometry.</param>
        /// <param name="newMuid">if provided, the new row will have this muid, otherwise system auto generated</param>
        /// <returns><see cref="IMUData"/>.</returns>
        public IMUData CreateRowData(List<Point2D> geometry, string newMuid = null)
        {
            // An empty or null point list still returns a new row; it just has no GeometryWKB.
            IMUData outMURow = CreateRowData(newMuid);
            if (geometry == null || geometry.Count == 0)
                return outMURow;

            // Only the first point is used for a point table; any extra points are ignored. If T2
            // matches none of the three types, the row is returned without geometry rather than
            // throwing.
            if (typeof(T2) == typeof(GeometryPoint))
                ((mu_GeomBase)(object)outMURow).GeometryWKB = GeoAPIHelper.GetWKBPoint(geometry[0]);
            else if (typeof(T2) == typeof(GeometryLine))
                ((mu_GeomBase)(object)outMURow).GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geometry);
            else if (typeof(T2) == typeof(GeometryPolygon))
                ((mu_GeomBase)(object)outMURow).GeometryWKB = GeoAPIHelper.GetWKBPolygonPoints(geometry);
            return outMURow;
        }

        /// <summary>
        /// Creates a row data. This new row is not inserted into database immediately, but you may use
        /// <see cref="InsertRow(IMUData, IUndoRecorder, object, bool)"/> to insert into database
        /// as phantom row (table with FK might restrict). One could readily use <see cref="InsertRowData(IMUData, IUndoRecorder, object, bool)"/>
        /// to insert the new row instantly and update the view as well.
        /// </summary>
        /// <param name="geometry">The geometry.</param>
        /// <param name="newMuid">if provided, the new row will have this muid, otherwise system auto generated</param>
        /// <returns><see cref="IMUData"/>.</returns>
        public IMUData CreateRowData(IGeometry geometry, string newMuid = null)
        {
            // The IGeometry overload follows the same rules. An empty geometry leaves the row
            // without WKB.
            IMUData outMURow = CreateRowData(newMuid);
            if (geometry == null || geometry.IsEmpty)
                return outMURow;

            // The casts assume the geometry's shape matches T2. Passing a line to a point table
            // throws InvalidCastException.
            if (typeof(T2) == typeof(GeometryPoint))
                ((mu_GeomBase)(object)outMURow).GeometryWKB = GeoAPIHelper.GetWKBIPoint((IPoint)geometry);
            else if (typeof(T2) == typeof(GeometryLine))
                ((mu_GeomBase)(object)outMURow).GeometryWKB = GeoAPIHelper.GetWKBILineString((ILineString)geometry);
            else if (typeof(T2) == typeof(GeometryPolygon))
                ((mu_GeomBase)(object)outMURow).GeometryWKB = GeoAPIHelper.GetWKBIPolygon((IPolygon)geometry);
            return outMURow;
        }
        #endregion

        #region GetSet Geometries

        /// <summary>
        /// Gets the geometry with points in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns><see cref="List"/> of <see cref="Point2D"/>; otherwise, null.</returns>
        public List<Point2D> GetGeometry(string muid)
        {
            // Reads the default geometry only; alternatives and parent fallback are not consulted
            // here.
            byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            if (wkb == null)
                return null;
            if (typeof(T2) == typeof(GeometryPoint))
            {
                // The point list holds exactly one element for point tables.
                Point2D p = GeoAPIHelper.GetPointFromWKB(wkb); // with point in initial coordinate system
                return new List<Point2D> { p };
            }
            if (typeof(T2) == typeof(GeometryLine))
                return GeoAPIHelper.GetLinePointsFromWKB(wkb);
            if (typeof(T2) == typeof(GeometryPolygon))
                return GeoAPIHelper.GetPolygonPointsFromWKB(wkb);
            // Reached only when T2 is a GeometryBase subtype other than point, line or polygon.
            throw new InvalidDataException();
        }

        /// <summary>
        /// Gets the geometry in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns><see cref="IGeometry" />; otherwise, null.</returns>
        public IGeometry GetGeometryEx(string muid)
        {
            byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            // The true flag is passed through to the helper; GetDerivedGeomInfo passes false for
            // the same call.
            return wkb != null ? GeoAPIHelper.GetIGeometryFromWKB(wkb, true) : null;
        }

        /// <summary>
        /// Sets the geometry with points in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <exception cref="System.IO.InvalidDataException"></exception>
        public void SetGeometry(string muid, List<Point2D> geometry)
        {
            // A null or empty list clears the stored geometry instead of being rejected.
            if (geometry == null || geometry.Count == 0)
            {
                _dataTables.DataSource.SetGeometry(_tableName, muid, null);
                return;
            }
            byte[] wkb;
            // For point tables only geometry[0] is written.
            if (typeof(T2) == typeof(GeometryPoint))
                wkb = GeoAPIHelper.GetWKBPoint(geometry[0]);
            else if (typeof(T2) == typeof(GeometryLine))
                wkb = GeoAPIHelper.GetWKBLinePoints(geometry);
            else if (typeof(T2) == typeof(GeometryPolygon))
                wkb = GeoAPIHelper.GetWKBPolygonPoints(geometry);
            else
                throw new InvalidDataException();

            // Writes go through DataSource, while reads in this class go through DataSourceBase.
            _dataTables.DataSource.SetGeometry(_tableName, muid, wkb);
        }

        /// <summary>
        /// Sets the geometry in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <exception cref="System.IO.InvalidDataException"></exception>
        public void SetGeometry(string muid, IGeometry geometry)
        {
            // A null or empty IGeometry clears the stored geometry as well.
            if (geometry == null || geometry.IsEmpty)
            {
                _dataTables.DataSource.SetGeometry(_tableName, muid, null);
                return;
            }
            byte[] wkb;
            if (typeof(T2) == typeof(GeometryPoint))
                wkb = GeoAPIHelper.GetWKBIPoint((IPoint)geometry);
            else if (typeof(T2) == typeof(GeometryLine))
                wkb = GeoAPIHelper.GetWKBILineString((ILineString)geometry);
            else if (typeof(T2) == typeof(GeometryPolygon))
                wkb = GeoAPIHelper.GetWKBIPolygon((IPolygon)geometry);
            else
                throw new InvalidDataException();

            _dataTables.DataSource.SetGeometry(_tableName, muid, wkb);
        }
        #endregion GetSet Geometries

        #region Command Functions

        /// <summary>
        /// Converts geometry into IDBCommand of <see cref="DataTableCommands.UpdateGeom"/> and Executes it without modifying, return the IDBCommand for undo operation (<see cref="ExecuteCommand"/>).
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="bNotidy">if set to <c>true</c> [b notidy].</param>
        /// <param name="usePlainCmd">if set to <c>true</c> [use plain command].</param>
        /// <returns>IDBCommand.</returns>
        // ReSharper disable once FunctionComplexityOverflow
        public IDBCommand UpdateGeomByCommand(string muid, List<Point2D> geometry, object sender = null, bool bNotidy = true, bool usePlainCmd = false)
        {
            // Returns null for a missing muid before any command is built, so nothing is executed.
            if (string.IsNullOrEmpty(muid))
                return null;

            // The plain command is built even for a null or empty geometry. GetUpdateGeomCommand
            // instead yields null for those, and that null is what gets passed to ExecuteCommand.
            IDBCommand cmd = usePlainCmd ? new DataTableCommands.UpdateGeom(this, muid, geometry) : GetUpdateGeomCommand(muid, geometry);
            return ExecuteCommand(cmd, sender, bNotidy);
        }

        /// <summary>
        /// Converts geometry into IDBCommand of <see cref="DataTableCommands.UpdateGeom"/> and Executes it without modifying, return the IDBCommand for undo operation (<see cref="ExecuteCommand"/>).
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="bNotidy">if set to <c>true</c> [b notidy].</param>
        /// <param name="usePlainCmd">if set to <c>true</c> [use plain command].</param>
        /// <returns>IDBCommand.</returns>
        // ReSharper disable once FunctionComplexityOverflow
        public IDBCommand UpdateGeomByCommand(string muid, IGeometry geometry, object sender = null, bool bNotidy = true, bool usePlainCmd = false)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            IDBCommand cmd = usePlainCmd ? new DataTableCommands.UpdateGeom(this, muid, geometry) : GetUpdateGeomCommand(muid, geometry);
            return ExecuteCommand(cmd, sender, bNotidy);
        }

        /// <summary>
        /// Gets the command of <see cref="DataTableCommands.UpdateGeom" /> without modifying, for undo operation, etc.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <returns>IDBCommand.</returns>
        public virtual IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // Null means there is nothing to apply: a missing muid, or an empty geometry. Callers
            // must expect no command in that case.
            return string.IsNullOrEmpty(muid) || geometry == null || geometry.Count == 0 ?
                null :
                new DataTableCommands.UpdateGeom(this, muid, geometry);
        }

        /// <summary>
        /// Gets the command of <see cref="DataTableCommands.UpdateGeom" /> without modifying, for undo operation, etc.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <returns>IDBCommand.</returns>
        public virtual IDBCommand GetUpdateGeomCommand(string muid, IGeometry geometry)
        {
            return string.IsNullOrEmpty(muid) || geometry == null || geometry.IsEmpty ?
                null :
                new DataTableCommands.UpdateGeom(this, muid, geometry);
        }
        #endregion

        #region centroid

        /// <summary>
        /// Gets the position, i.e., centroid, with the point in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns><see cref="Point2D"/>; otherwise, null.</returns>
        public Point2D GetPosition(string muid)
        {
            // Returns null instead of querying when the muid is empty.
            if (string.IsNullOrEmpty(muid))
                return null;
            byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            // Null when the row has no stored geometry.
            return wkb != null ? GeoAPIHelper.GetCentroidFromWKB(wkb) : null;
        }

        /// <summary>
        /// Gets the position, i.e., centroid, with the point in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns><see cref="IPoint" />; otherwise, null.</returns>
        public IPoint GetPositionEx(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;
            byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            return wkb != null ? GeoAPIHelper.GetIPointFromWKB(wkb) : null;
        }

        /// <summary>
        /// Sets the position with the point in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="p">The point.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void SetPosition(string muid, Point2D p)
        {

            // For point tables SetGeometry converts the given point from the user's unit. For
            // lines and polygons the point is converted here.
            if (string.IsNullOrEmpty(muid) || p == null)
                return;
            if (typeof(T2) == typeof(GeometryPoint))
            {
                SetGeometry(muid, new List<Point2D> { p });
                return;
            }
            // if not geomPoint
            double pX = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(p.X);
            double pY = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(p.Y);
            // get current centroid
            byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            if (wkb == null)
                return;
            // The centroid and the translation are computed in stored coordinates, since pX and pY
            // hold p converted to SI; p itself, the caller's point, is left as it is.
            var geometry = _wkbReader.Read(wkb);
            if (geometry == null || geometry.Centroid == null)
                return;
            IPoint centroid = geometry.Centroid;

            // The shape is moved rigidly so its centroid lands on p. For example, a centroid at
            // (10,4) and p at (13,2) shift every vertex by (+3,−2).
            double transDx = pX - centroid.X;
            double transDy = pY - centroid.Y;

            IGeometry newGeom = null;
            if (typeof(T2) == typeof(GeometryLine))
            {
                ILineString line = (ILineString)geometry;
                // The centroid was already null-checked above, so only an empty coordinate array
                // reaches the throw.
                if (centroid == null || line.Coordinates.Length == 0)
                    throw new InvalidOperationException("The geometry intending to set centroid is invalid.");
                // translate
                var newCoords = new GeoAPI.Geometries.ICoordinate[line.Coordinates.Length];
                // set xy by translation
                for (int i = 0; i < line.Coordinates.Length; i++)
                    newCoords[i] = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(line.Coordinates[i].X + transDx, line.Coordinates[i].Y + transDy);
                newGeom = _geometryFactory.CreateLineString(newCoords);
            }
            else if (typeof(T2) == typeof(GeometryPolygon))
            {
                IPolygon poly = (IPolygon)geometry;
                if (centroid == null || poly.Shell.NumPoints == 0)
                    throw new InvalidOperationException("The geometry intending to set centroid is invalid.");
                // The first and last shell coordinates stay equal after a uniform shift, so the
                // ring remains closed.
                var ring = TranslateRing(poly.Shell, transDx, transDy);
                newGeom = _geometryFactory.CreatePolygon(ring, null);
            }
            // Set 
            if (newGeom != null)
                _dataTables.DataSource.SetGeometry(_tableName, muid, _wkbWriter.Write(newGeom));
        }

        /// <summary>
        /// Sets the position with the point in SI.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="p">The point.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void SetPosition(string muid, IPoint p)
        {

            if (string.IsNullOrEmpty(muid) || p == null)
                return;
            if (typeof(T2) == typeof(GeometryPoint))
            {
                SetGeometry(muid, p);
                return;
            }
            // if not geomPoint
            double pX = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(p.X);
            double pY = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(p.Y);
            // get current centroid
            byte[] wkb = _dataTables.DataSourceBase.GetGeometry(_tableName, muid);
            if (wkb == null)
                return;
            var geometry = _wkbReader.Read(wkb);
            if (geometry == null || geometry.Centroid == null)
                return;
            IPoint centroid = geometry.Centroid;
            if (centroid == null)
                throw new InvalidOperationException("The geometry intending to set centroid is invalid.");

            // get translation
            double transDx = pX - centroid.X;
            double transDy = pY - centroid.Y;

            IGeometry newGeom = null;
            if (typeof(T2) == typeof(GeometryLine))
            {
                ILineString line = (ILineString)geometry;
                if (line.Coordinates.Length == 0)
                    throw new InvalidOperationException("The geometry intending to set centroid is invalid.");
                // translate
                var newCoords = new GeoAPI.Geometries.ICoordinate[line.Coordinates.Length];
                // set xy by translation
                for (int i = 0; i < line.Coordinates.Length; i++)
                    newCoords[i] = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(line.Coordinates[i].X + transDx, line.Coordinates[i].Y + transDy);
                newGeom = _geometryFactory.CreateLineString(newCoords);
            }
            else if (typeof(T2) == typeof(GeometryPolygon))
            {
                // The whole polygon, holes included, is rebuilt with every vertex shifted.
                IPolygon poly = (IPolygon)geometry;
                newGeom = _geometryFactory.CreatePolygon(TranslateRing(poly.Shell, transDx, transDy), Array.ConvertAll(poly.Holes, hole => TranslateRing(hole, transDx, transDy)));
            }
            // Set 
            if (newGeom != null)
                _dataTables.DataSource.SetGeometry(_tableName, muid, _wkbWriter.Write(newGeom));
        }

        private ILinearRing TranslateRing(ILineString ring, double dx, double dy)
        {
            var coords = ring.Coordinates;
            var newCoords = new GeoAPI.Geometries.ICoordinate[coords.Length];
            for (int i = 0; i < coords.Length; i++)
                newCoords[i] = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(coords[i].X + dx, coords[i].Y + dy);
            return _geometryFactory.CreateLinearRing(newCoords);
        }
        #endregion Position

        #region Derived attributes
        /// <summary>
        /// Splits if geometries intersect.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="blade">The blade.</param>
        /// <returns>System.Byte[].</returns>
        public byte[] Split(string muid, byte[] blade)
        {
            // Only the call to the data source is shown. The returned WKB comes straight from
            // DataSourceBase.Split.
            return _dataTables.DataSourceBase.Split(_tableName, muid, blade);
        }

        /// <summary>
        /// Gets the derived geom info: position (centroid) and area (if polygon WKB).
        /// </summary>
        /// <param name="wkb">The wkb.</param>
        /// <param name="geomArea">The geom area.</param>
        /// <returns><see cref="Point2D"/>; otherwise, null.</returns>
        public Point2D GetDerivedGeomInfo(byte[] wkb, out double geomArea)
        {
            Point2D p = null;
            // geomArea is 0 whenever the WKB cannot be parsed.
            geomArea = 0;
            IGeometry geom = GeoAPIHelper.GetIGeometryFromWKB(wkb, false);
            if (geom == null) return null;
            IPoint centroid = geom.Centroid;
            if (centroid != null)
            {
                // The centroid is converted to the user unit, the inverse of the SI conversion
                // that SetPosition applies.
                centroid.X = GeoAPIHelper.ConvertGeoCoordicateToUserUnit(centroid.X);
                centroid.Y = GeoAPIHelper.ConvertGeoCoordicateToUserUnit(centroid.Y);
                p = new Point2D(centroid.X, centroid.Y);
            }
            // For points and lines the area is 0. The area is not unit-converted, unlike the
            // centroid.
            geomArea = geom.Area;
            return p;
        }
        #endregion Derived attributes
    }
}
