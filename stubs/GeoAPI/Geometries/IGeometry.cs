// Stand-in for GeoAPI (the interface layer of the older NetTopologySuite): any geometry.
// The implementations wrap NetTopologySuite 2.x geometries, which do the computing.
namespace GeoAPI.Geometries
{
    public interface IGeometry
    {
        /// <summary>
        /// All vertices in order (for a polygon: shell, then holes). The array belongs to the
        /// geometry: a vertex replaced in it is part of the geometry from then on.
        /// </summary>
        ICoordinate[] Coordinates { get; }

        bool IsEmpty { get; }

        double Area { get; }

        double Length { get; }

        /// <summary>The centroid, or null for an empty geometry.</summary>
        IPoint Centroid { get; }

        IEnvelope EnvelopeInternal { get; }

        /// <summary>Deep copy; the result is an IGeometry of the same kind.</summary>
        object Clone();

        /// <summary>Takes in vertices replaced in <see cref="Coordinates"/> and drops cached values.</summary>
        void GeometryChanged();
    }
}
