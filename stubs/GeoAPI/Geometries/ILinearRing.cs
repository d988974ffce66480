// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): a closed line string.
namespace GeoAPI.Geometries
{
    public interface ILinearRing : ILineString
    {
    }
}
