// Stand-in for the engineering-unit library's EUM namespace. Three table files import it but use
// none of its types. A namespace without types does not exist in a compiled assembly, so this
// internal marker type is what makes the namespace visible to those imports.

namespace LANNOLOR.Generic.MikeZero.EUM
{
    internal static class NamespaceMarker
    {
    }
}
