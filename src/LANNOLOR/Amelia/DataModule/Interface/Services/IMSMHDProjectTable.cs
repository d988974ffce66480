namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The hydraulic project table (msm_HDProject).
    /// </summary>
    public interface IMSMHDProjectTable : IMUTable
    {
    }
}
