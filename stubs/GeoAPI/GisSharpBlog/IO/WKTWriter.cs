// Stand-in for the older NetTopologySuite (GisSharpBlog namespace): the Well-Known Text writer.
// The module only creates one (BaseMuTable._wktWriter) and never writes with it, so no
// members are stood in for.
namespace GisSharpBlog.NetTopologySuite.IO
{
    public class WKTWriter
    {
    }
}
