// Stand-in for the maker's network-tracing library: its interfaces namespace, which a data source
// file imports although nothing in it is used.
namespace LANNOLOR.Tracing.Interfaces
{
    /// <summary>
    /// Placeholder: a namespace reaches another assembly only through a type in it, so without one
    /// the importing file's using directive would not resolve.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}
