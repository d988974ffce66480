// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): a 2D coordinate.
namespace GeoAPI.Geometries
{
    public interface ICoordinate
    {
        double X { get; }

        double Y { get; }
    }
}
