namespace LANNOLOR.Welrilio.DataModule.Interface.Services
{
    /// <summary>
    /// Values of mw_Pump.VSD_TypeNo, the pump's speed control.
    /// </summary>
    public enum ePumpControlTypeNo
    {
        C0_ConstantSpeedPump = 0
    }
}
