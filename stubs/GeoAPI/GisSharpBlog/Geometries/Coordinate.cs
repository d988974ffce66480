// Stand-in for the older NetTopologySuite (GisSharpBlog namespace): a 2D coordinate value.
// Immutable, so a vertex of a geometry changes only by putting a new Coordinate into the
// geometry's Coordinates array.
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    public class Coordinate : ICoordinate
    {
        public Coordinate(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
