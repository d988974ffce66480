// Stand-in for the older NetTopologySuite (GisSharpBlog namespace): reads OGC Well-Known
// Binary (as SpatiaLite AsBinary and PostGIS ST_AsBinary return it; PostGIS EWKB is read too)
// with NetTopologySuite 2.x.
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.IO
{
    public class WKBReader
    {
        private readonly global::NetTopologySuite.IO.WKBReader _reader = new global::NetTopologySuite.IO.WKBReader();

        /// <summary>
        /// The geometry in the bytes: an IPoint, ILineString, ILinearRing or IPolygon for those
        /// kinds, a plain IGeometry for multi-geometries and collections.
        /// </summary>
        public IGeometry Read(byte[] data)
        {
            return NtsGeometry.Wrap(_reader.Read(data));
        }
    }
}
