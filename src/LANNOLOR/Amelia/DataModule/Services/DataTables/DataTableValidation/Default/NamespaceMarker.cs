namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation.Default
{
    // Three table files import this namespace but use none of its types. A namespace exists
    // only through the types in it, so this marker keeps those imports valid.
    internal static class NamespaceMarker
    {
    }
}
