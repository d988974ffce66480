namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The link table (msm_Link).
    /// </summary>
    public interface IMSMLinkTable : IMUFromToNodesTable
    {
    }
}
