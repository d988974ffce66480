namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A detail table whose rows belong to a row of another table (profile values, rule
    /// lines, controls, demands).
    /// </summary>
    public interface IMSMSecondTable : IMUTable
    {
    }
}
