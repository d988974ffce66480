namespace LANNOLOR.Welrilio.DataModule.Interface.Services
{
    /// <summary>
    /// Values of mw_Pump.TypeNo, how the pump's performance is given.
    /// </summary>
    public enum ePumpTypeNo
    {
        /// <summary>By a flow-head curve (QHCurveID).</summary>
        pq = 1
    }
}
