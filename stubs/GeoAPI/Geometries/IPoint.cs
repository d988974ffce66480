// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): a point.
namespace GeoAPI.Geometries
{
    public interface IPoint : IGeometry
    {
        double X { get; set; }

        double Y { get; set; }

        ICoordinate Coordinate { get; }
    }
}
