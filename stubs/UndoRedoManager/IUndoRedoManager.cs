// Stand-in for the maker's shared undo/redo manager interface: a history shared by several
// components, which raises RecordCreated for each entry it records.
using System;

namespace LANNOLOR.UndoRedoManager.Interface
{
    public interface IUndoRedoManager
    {
        /// <summary>Raised after the manager has recorded a new undoable entry.</summary>
        event EventHandler RecordCreated;

        /// <summary>Undoes the latest recorded entry.</summary>
        void Undo();

        /// <summary>Redoes the latest undone entry.</summary>
        void Redo();
    }
}
