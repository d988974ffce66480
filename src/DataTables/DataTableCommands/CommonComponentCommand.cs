/*
 * Undo-history entry that forwards to a second undo manager shared by all instances: Undo calls
 * that manager's Undo, and Execute calls its Redo. The static manager must be assigned before
 * either call.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.UndoRedoManager.Interface;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    public class CommonComponentCommand : ICommand
    {
        private static IUndoRedoManager _commonUndoManager;
        public int Id { get; set; }
        public static IUndoRedoManager CommonUndoManager
        {
            set { _commonUndoManager = value; }
        }

        public CommonComponentCommand()
        {
            // Created in the Success state, as if it had already run.
            Status = UndoCommandStatus.Success;
        }
        public void Execute()
        {
            _commonUndoManager.Redo();
            Status = UndoCommandStatus.Success;
        }

        public void Undo()
        {
            _commonUndoManager.Undo();
            Status = UndoCommandStatus.Undone;
        }


        public UndoCommandStatus Status { get; private set; }
        public System.Collections.Generic.List<string> ErrorMessages { get; private set; }
        private long _exceutionDuration;
        public long ExecuteDuration { get { return _exceutionDuration; } set { _exceutionDuration = value; } }
    }

}
