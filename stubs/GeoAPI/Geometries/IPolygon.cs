// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): a polygon.
namespace GeoAPI.Geometries
{
    public interface IPolygon : IGeometry
    {
        /// <summary>The exterior ring.</summary>
        ILinearRing Shell { get; }

        /// <summary>The interior rings; empty when there are none.</summary>
        ILinearRing[] Holes { get; }
    }
}
