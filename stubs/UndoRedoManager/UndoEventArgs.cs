// Stand-in for the maker's shared undo/redo manager interface: event data of an undo entry;
// the module only names it in a using alias.
using System;

namespace LANNOLOR.UndoRedoManager.Interface
{
    public class UndoEventArgs<T> : EventArgs
    {
    }
}
