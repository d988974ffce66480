namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// Commands executed and undone together. A group made without a table container holds only
    /// in-memory commands and is not stored in the database history.
    /// </summary>
    public interface ICommandGroup : IDBCommand
    {
        bool IsInMemCommandGroup { get; }
    }
}
