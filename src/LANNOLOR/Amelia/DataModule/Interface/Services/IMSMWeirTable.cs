namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The weir table (msm_Weir).
    /// </summary>
    public interface IMSMWeirTable : IMUFromToNodesTable
    {
    }
}
