// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): a line string.
namespace GeoAPI.Geometries
{
    public interface ILineString : IGeometry
    {
        int NumPoints { get; }
    }
}
