using System;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.Infrastructure.Interface;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The module's undo manager service: executes commands, keeps them for undo and redo, and
    /// groups the commands of a transaction into one entry.
    /// </summary>
    public interface IAmlUndoRedoManager
    {
        event EventHandler<EventArgs<CmdExeInfo>> AfterExeCmd;

        event EventHandler<EventArgs<CmdExeInfo>> AfterUndo;

        event EventHandler<EventArgs<CmdExeInfo>> AfterRedo;

        IDataTableContainer DataTables { set; }

        int UndoCount { get; }

        int RedoCount { get; }

        bool ExecuteCommand(ICommand command, object sender = null, bool bNotifying = true);

        ICommand UndoCommand(object sender = null, bool bNotifying = true);

        ICommand RedoCommand(object sender = null, bool bNotifying = true);

        void RecordUndo<T>(UndoRedoOperation<T> undoOperation, T undoData);

        void BeginTransaction(IDataTableContainer dataTables = null);

        ICommand EndTransaction();

        ICommand[] GetUndoBufferCommands();
    }
}
