namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The pump station table (mw_PumpStation).
    /// </summary>
    public interface IMwPumpStationTable : IMUPolygonBasedTable
    {
    }
}
