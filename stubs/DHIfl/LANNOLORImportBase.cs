// Stand-in for the maker's base library: a base object the licence wrapper creates once, so that
// the library is loaded before the native licence calls; it carries no behaviour here.
namespace LANNOLOR.DHIfl
{
    public class LANNOLORImportBase
    {
    }
}
