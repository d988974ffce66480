// Stand-in for the older NetTopologySuite (GisSharpBlog namespace): writes 2D OGC Well-Known
// Binary (little-endian, no SRID) with NetTopologySuite 2.x, as SpatiaLite GeomFromWKB and
// PostGIS ST_GeomFromWKB take it.
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.IO
{
    public class WKBWriter
    {
        private readonly global::NetTopologySuite.IO.WKBWriter _writer =
            new global::NetTopologySuite.IO.WKBWriter(global::NetTopologySuite.IO.ByteOrder.LittleEndian, false, false, false);

        /// <summary>The geometry must come from GeometryFactory or WKBReader.</summary>
        public byte[] Write(IGeometry geometry)
        {
            return _writer.Write(NtsGeometry.ToNts(geometry));
        }
    }
}
