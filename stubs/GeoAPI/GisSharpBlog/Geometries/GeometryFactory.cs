// Stand-in for the older NetTopologySuite (GisSharpBlog namespace): builds geometries from
// GeoAPI coordinates. The geometries are NetTopologySuite 2.x ones behind the GeoAPI interfaces.
using System;
using GeoAPI.Geometries;
using Nts = NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    public class GeometryFactory
    {
        private readonly Nts.GeometryFactory _factory = new Nts.GeometryFactory();

        public IPoint CreatePoint(ICoordinate coordinate)
        {
            return new NtsPoint(_factory.CreatePoint(coordinate == null ? null : new Nts.Coordinate(coordinate.X, coordinate.Y)));
        }

        public ILineString CreateLineString(ICoordinate[] coordinates)
        {
            return new NtsLineString(_factory.CreateLineString(NtsGeometry.ToNts(coordinates)));
        }

        /// <summary>The coordinates must be closed (first equals last) and at least four.</summary>
        public ILinearRing CreateLinearRing(ICoordinate[] coordinates)
        {
            return new NtsLinearRing(_factory.CreateLinearRing(NtsGeometry.ToNts(coordinates)));
        }

        /// <param name="shell">The exterior ring; null gives an empty polygon.</param>
        /// <param name="holes">The interior rings; null for none.</param>
        public IPolygon CreatePolygon(ILinearRing shell, ILinearRing[] holes)
        {
            return new NtsPolygon(_factory.CreatePolygon(shell == null ? null : ToNtsRing(shell), holes == null ? null : Array.ConvertAll(holes, ToNtsRing)));
        }

        // A new NTS ring from the ring's current vertices, so the polygon does not share
        // state with the ring passed in.
        private Nts.LinearRing ToNtsRing(ILinearRing ring)
        {
            return _factory.CreateLinearRing(NtsGeometry.ToNts(ring.Coordinates));
        }
    }
}
