namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The node table (msm_Node).
    /// </summary>
    public interface IMSMNodeTable : IMUNodeBasedTable
    {
    }
}
