// Stand-in for the maker's shared undo/redo manager: namespaces that a table file imports although
// nothing in them is used. A namespace reaches another assembly only through a type in it, so each
// holds an internal placeholder.
namespace LANNOLOR.UndoRedoManager.Interface.DomainObjectModification
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace LANNOLOR.UndoRedoManager.Interface.DomainObjectModification.ItemTypes
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace LANNOLOR.UndoRedoManager.Interface.UndoCommands
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace LANNOLOR.UndoRedoManager.Undo
{
    internal static class NamespacePlaceholder
    {
    }
}
