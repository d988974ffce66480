namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A row as shown in a grid: one display string per column.
    /// </summary>
    public interface IRowData
    {
        string[] Data { get; }

        string MUID { get; }
    }
}
