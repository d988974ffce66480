namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A row that exists in only one of the two scenarios.
    /// </summary>
    public interface IScenarioDifferenceRow
    {
        string TableName { get; }

        string MUID { get; }
    }
}
