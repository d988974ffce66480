namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The runoff project table (msm_RRProject).
    /// </summary>
    public interface IMSMRRProjectTable : IMUTable
    {
    }
}
