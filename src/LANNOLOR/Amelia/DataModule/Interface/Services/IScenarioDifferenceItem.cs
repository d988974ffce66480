namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A field of a row that holds different values in the two scenarios.
    /// </summary>
    public interface IScenarioDifferenceItem
    {
        string TableName { get; }

        string MUID { get; }

        string FieldName { get; }

        object ValueInScenario1 { get; }

        object ValueInScenario2 { get; }
    }
}
