namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// An undoable command kept by the undo manager.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Position of the command in the stored undo history.
        /// </summary>
        int Id { get; set; }

        UndoCommandStatus Status { get; }

        /// <summary>
        /// Time in milliseconds the last execution took; undo and redo show a wait screen for
        /// slow commands.
        /// </summary>
        long ExecuteDuration { get; set; }

        void Execute();

        void Undo();
    }
}
