namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// State of an undoable command. The commands set their state under several names while the
    /// undo manager, the command group and the tables read it under others, so the names of one
    /// state are aliases of one value.
    /// </summary>
    public enum UndoCommandStatus
    {
        // Not run yet (a database command starts here).
        None = 0,

        // Running: set at the start of Execute, and left there by a command whose write failed.
        Executing = 1,
        EXECUTING = Executing,
        Processing = Executing,
        InProgress = Executing,

        // Executed with effect: the undo manager records the command, the tables hand it on and
        // Undo is allowed. NotUndone is what the rename and node-link commands set after Execute.
        Executed = 2,
        Success = Executed,
        ExecuteSuccessful = Executed,
        Done = Executed,
        DONE = Executed,
        Completed = Executed,
        Complete = Executed,
        NotUndone = Executed,

        // Undone: the undo manager reports the undo and can redo the command. Redone is what
        // Insert, MoveNode and SetValueDouble set after undoing (ready to be redone).
        Undone = 3,
        UNDONE = Undone,
        UndoSuccess = Undone,
        UndoSuccessful = Undone,
        UnExecuted = Undone,
        Redone = Undone,

        // Executed without changing anything: the command is not recorded and its undo does
        // nothing. It must differ from the executed state, which the same commands test for.
        EditWithNoChange = 4,
        ExectuingWithoutAction = EditWithNoChange,
        ExecuteFail = EditWithNoChange,
        RedundantRedo = EditWithNoChange
    }
}
