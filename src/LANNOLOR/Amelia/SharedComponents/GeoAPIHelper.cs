using System;
using System.Collections.Generic;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;
using GisSharpBlog.NetTopologySuite.IO;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// Converts geometries to and from OGC Well-Known Binary, the form the model database stores
    /// them in, and geographical coordinates between the user's unit and the SI unit the database
    /// keeps them in.
    /// The <see cref="Point2D"/> methods work in the user's unit: they convert to SI when writing
    /// WKB and back to the user's unit when reading it. The GeoAPI geometry methods keep the
    /// stored coordinates unless <c>convertUnit</c> is set; then writing converts from the user's
    /// unit to SI and reading converts from SI to the user's unit.
    /// </summary>
    public static class GeoAPIHelper
    {
        private static readonly GeometryFactory _geometryFactory = new GeometryFactory();
        private static readonly WKBReader _wkbReader = new WKBReader();
        private static readonly WKBWriter _wkbWriter = new WKBWriter();

        #region Unit conversion

        /// <summary>
        /// Converts a geographical coordinate (or a length measured in coordinates) from the
        /// user's unit to SI.
        /// </summary>
        public static double ConvertGeoCoordicateToSIUnit(double value)
        {
            int userUnitKey, sIunitKey;
            GetCoordinateUnits(out userUnitKey, out sIunitKey);
            return ConvertUnit(userUnitKey, value, sIunitKey);
        }

        /// <summary>
        /// Converts a geographical coordinate (or a length measured in coordinates) from SI to the
        /// user's unit.
        /// </summary>
        public static double ConvertGeoCoordicateToUserUnit(double value)
        {
            int userUnitKey, sIunitKey;
            GetCoordinateUnits(out userUnitKey, out sIunitKey);
            return ConvertUnit(sIunitKey, value, userUnitKey);
        }

        // The user unit is looked up on every call, so a change of the user's unit settings
        // applies at once. Entry 1 of the item's unit sequence is the SI unit.
        private static void GetCoordinateUnits(out int userUnitKey, out int sIunitKey)
        {
            const int item = (int)eumItem.eumIGeographicalCoordinate;
            EUMWrapper.eumGetItemUserUnit(item, out userUnitKey);
            string sIunitDescription;
            if (!EUMWrapper.eumGetItemUnitSeq(item, 1, out sIunitKey, out sIunitDescription))
                throw new Exception("eumGetItemUnitSeq failed");
        }

        private static double ConvertUnit(int fromUnitKey, double value, int toUnitKey)
        {
            // A unit key of zero or less, or equal keys, means there is nothing to convert.
            if (fromUnitKey <= 0 || toUnitKey <= 0 || fromUnitKey == toUnitKey)
                return value;
            double valueUnitConv;
            if (!EUMWrapper.eumConvertUnit(fromUnitKey, value, toUnitKey, out valueUnitConv))
                throw new Exception("eumConvertUnit failed");
            return valueUnitConv;
        }

        private static Point2D ToUserPoint(ICoordinate coordinate)
        {
            return new Point2D(ConvertGeoCoordicateToUserUnit(coordinate.X), ConvertGeoCoordicateToUserUnit(coordinate.Y));
        }

        private static ICoordinate ToSICoordinate(Point2D point)
        {
            return new Coordinate(ConvertGeoCoordicateToSIUnit(point.X), ConvertGeoCoordicateToSIUnit(point.Y));
        }

        private static List<Point2D> ToUserPoints(ICoordinate[] coordinates)
        {
            var points = new List<Point2D>(coordinates.Length);
            foreach (ICoordinate coordinate in coordinates)
                points.Add(ToUserPoint(coordinate));
            return points;
        }

        private static ICoordinate[] ToSICoordinates(List<Point2D> points)
        {
            var coordinates = new ICoordinate[points.Count];
            for (int i = 0; i < points.Count; i++)
                coordinates[i] = ToSICoordinate(points[i]);
            return coordinates;
        }

        /// <summary>Replaces every vertex of the geometry by its converted value.</summary>
        private static T ConvertVertices<T>(T geometry, Func<double, double> convert) where T : IGeometry
        {
            ICoordinate[] coordinates = geometry.Coordinates;
            for (int i = 0; i < coordinates.Length; i++)
                coordinates[i] = new Coordinate(convert(coordinates[i].X), convert(coordinates[i].Y));
            geometry.GeometryChanged();
            return geometry;
        }

        #endregion

        #region Reading WKB

        /// <summary>
        /// Reads the geometry; null when the bytes are missing.
        /// </summary>
        private static IGeometry Read(byte[] wkb, bool convertUnit)
        {
            if (wkb == null || wkb.Length == 0)
                return null;
            IGeometry geometry = _wkbReader.Read(wkb);
            return convertUnit && geometry != null ? ConvertVertices(geometry, ConvertGeoCoordicateToUserUnit) : geometry;
        }

        /// <summary>
        /// Gets the geometry; with <paramref name="convertUnit"/> its coordinates are converted to
        /// the user's unit. Null when the WKB is missing or unreadable.
        /// </summary>
        public static IGeometry GetIGeometryFromWKB(byte[] wkb, bool convertUnit)
        {
            return Read(wkb, convertUnit);
        }

        /// <summary>
        /// Gets the line string; null when the WKB is missing, unreadable or not a line string.
        /// </summary>
        public static ILineString GetILineStringFromWKB(this byte[] wkb, bool convertUnit = false)
        {
            return Read(wkb, convertUnit) as ILineString;
        }

        /// <summary>
        /// Gets the polygon; null when the WKB is missing, unreadable or not a polygon.
        /// </summary>
        public static IPolygon GetIPolygonFromWKB(byte[] wkb)
        {
            return Read(wkb, false) as IPolygon;
        }

        /// <summary>
        /// Gets the position of the geometry: the point itself for a point, otherwise the
        /// centroid. Null when the WKB is missing, unreadable or empty.
        /// </summary>
        public static IPoint GetIPointFromWKB(byte[] wkb, bool convertUnit = false)
        {
            IGeometry geometry = Read(wkb, convertUnit);
            if (geometry == null)
                return null;
            return geometry as IPoint ?? geometry.Centroid;
        }

        /// <summary>
        /// Gets the centroid of the geometry (e.g. a polygon) in stored coordinates.
        /// </summary>
        public static IPoint GetCentroidOfIPolygonFromWKB(byte[] wkb)
        {
            IGeometry geometry = Read(wkb, false);
            return geometry == null ? null : geometry.Centroid;
        }

        /// <summary>
        /// Gets the mid point of a line string in stored coordinates: the middle vertex for an odd
        /// number of vertices, otherwise the middle of the two middle vertices (the same rule as
        /// the link tables' GetMidPoint).
        /// </summary>
        public static IPoint GetMidPointOfLineStringFromWKB(byte[] wkb)
        {
            ILineString line = GetILineStringFromWKB(wkb);
            if (line == null || line.NumPoints == 0)
                return null;
            ICoordinate[] coordinates = line.Coordinates;
            int midIndex = coordinates.Length / 2;
            if (coordinates.Length % 2 == 1)
                return _geometryFactory.CreatePoint(new Coordinate(coordinates[midIndex].X, coordinates[midIndex].Y));
            ICoordinate below = coordinates[midIndex - 1];
            ICoordinate above = coordinates[midIndex];
            return _geometryFactory.CreatePoint(new Coordinate((below.X + above.X) / 2, (below.Y + above.Y) / 2));
        }

        /// <summary>
        /// Gets the point in the user's unit: the point of a point geometry, otherwise the first
        /// vertex. Null when the WKB is missing, unreadable or empty.
        /// </summary>
        public static Point2D GetPointFromWKB(byte[] wkb)
        {
            IGeometry geometry = Read(wkb, false);
            if (geometry == null || geometry.IsEmpty)
                return null;
            return ToUserPoint(geometry.Coordinates[0]);
        }

        /// <summary>
        /// Gets the vertices in the user's unit. Null when the WKB is missing or unreadable.
        /// </summary>
        public static List<Point2D> GetLinePointsFromWKB(byte[] wkb)
        {
            IGeometry geometry = Read(wkb, false);
            return geometry == null ? null : ToUserPoints(geometry.Coordinates);
        }

        /// <summary>
        /// Gets the vertices of the polygon's exterior ring (closed: the last equals the first) in
        /// the user's unit; for another kind of geometry all of its vertices. Null when the WKB is
        /// missing or unreadable.
        /// </summary>
        public static List<Point2D> GetPolygonPointsFromWKB(byte[] wkb)
        {
            IGeometry geometry = Read(wkb, false);
            if (geometry == null)
                return null;
            var polygon = geometry as IPolygon;
            return ToUserPoints(polygon != null ? polygon.Shell.Coordinates : geometry.Coordinates);
        }

        /// <summary>
        /// Gets the centroid in the user's unit; null when the WKB is missing, unreadable or empty.
        /// </summary>
        public static Point2D GetCentroidFromWKB(byte[] wkb)
        {
            IGeometry geometry = Read(wkb, false);
            IPoint centroid = geometry == null ? null : geometry.Centroid;
            return centroid == null ? null : ToUserPoint(centroid.Coordinate);
        }

        #endregion

        #region Writing WKB

        /// <summary>
        /// Writes the point; with <paramref name="convertUnit"/> it is taken to be in the user's
        /// unit and converted to SI (the point passed in is not changed).
        /// </summary>
        public static byte[] GetWKBIPoint(IPoint point, bool convertUnit = false)
        {
            return Write(point, convertUnit);
        }

        /// <summary>
        /// Writes the line string; with <paramref name="convertUnit"/> it is taken to be in the
        /// user's unit and converted to SI (the line passed in is not changed).
        /// </summary>
        public static byte[] GetWKBILineString(ILineString lineString, bool convertUnit = false)
        {
            return Write(lineString, convertUnit);
        }

        /// <summary>
        /// Writes the polygon; with <paramref name="convertUnit"/> it is taken to be in the user's
        /// unit and converted to SI (the polygon passed in is not changed).
        /// </summary>
        public static byte[] GetWKBIPolygon(IPolygon polygon, bool convertUnit = false)
        {
            return Write(polygon, convertUnit);
        }

        private static byte[] Write(IGeometry geometry, bool convertUnit)
        {
            if (convertUnit)
                geometry = ConvertVertices((IGeometry)geometry.Clone(), ConvertGeoCoordicateToSIUnit);
            return _wkbWriter.Write(geometry);
        }

        /// <summary>Writes a point given in the user's unit.</summary>
        public static byte[] GetWKBPoint(Point2D point)
        {
            return _wkbWriter.Write(_geometryFactory.CreatePoint(ToSICoordinate(point)));
        }

        /// <summary>Writes a line string through the points, given in the user's unit.</summary>
        public static byte[] GetWKBLinePoints(List<Point2D> points)
        {
            return _wkbWriter.Write(_geometryFactory.CreateLineString(ToSICoordinates(points)));
        }

        /// <summary>
        /// Writes a polygon whose exterior ring runs through the points, given in the user's unit.
        /// The ring is closed by repeating the first point when the last one differs from it.
        /// </summary>
        public static byte[] GetWKBPolygonPoints(List<Point2D> points)
        {
            var ringPoints = points;
            if (points.Count > 0 && !points[0].Equals(points[points.Count - 1]))
                ringPoints = new List<Point2D>(points) { points[0] };
            ILinearRing shell = _geometryFactory.CreateLinearRing(ToSICoordinates(ringPoints));
            return _wkbWriter.Write(_geometryFactory.CreatePolygon(shell, null));
        }

        #endregion

        /// <summary>
        /// Gets the length of the polyline through the points, in the points' unit; null for
        /// fewer than two points.
        /// </summary>
        public static double? GetGeomLengthFromPoints(List<Point2D> points)
        {
            if (points == null || points.Count < 2)
                return null;
            double length = 0;
            for (int i = 1; i < points.Count; i++)
            {
                double dx = points[i].X - points[i - 1].X;
                double dy = points[i].Y - points[i - 1].Y;
                length += System.Math.Sqrt(dx * dx + dy * dy);
            }
            return length;
        }
    }
}
