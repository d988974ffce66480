namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The map bookmark table (m_Bookmark).
    /// </summary>
    public interface IMSBookmarkTable : IMUTable
    {
    }
}
