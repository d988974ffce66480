namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The orifice table (msm_Orifice).
    /// </summary>
    public interface IMSMOrificeTable : IMUFromToNodesTable
    {
    }
}
