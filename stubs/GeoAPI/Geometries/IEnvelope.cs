// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): a bounding box.
namespace GeoAPI.Geometries
{
    public interface IEnvelope
    {
        double Width { get; }

        double Height { get; }
    }
}
