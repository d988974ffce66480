namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The boundary table (msm_BBoundary).
    /// </summary>
    public interface IMSMBBoundaryTable : IMUTable
    {
    }
}
