namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The valve table (msm_Valve).
    /// </summary>
    public interface IMSMValveTable : IMUFromToNodesTable
    {
    }
}
