namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The control sensor table (msm_RTCSensor).
    /// </summary>
    public interface IMSMRTCSensorTable : IMUTable
    {
    }
}
