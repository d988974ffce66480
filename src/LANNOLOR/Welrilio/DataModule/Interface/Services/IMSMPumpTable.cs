namespace LANNOLOR.Welrilio.DataModule.Interface.Services
{
    /// <summary>
    /// The pump table of the collection system model (msm_Pump).
    /// </summary>
    public interface IMSMPumpTable
    {
    }
}
