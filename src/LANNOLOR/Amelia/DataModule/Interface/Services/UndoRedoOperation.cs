namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// An operation recorded for undo or redo, called with the data stored beside it.
    /// </summary>
    public delegate void UndoRedoOperation<T>(T data);
}
