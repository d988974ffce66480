namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The model configuration table (m_Configuration).
    /// </summary>
    public interface IMConfigurationTable : IMUTable
    {
    }
}
