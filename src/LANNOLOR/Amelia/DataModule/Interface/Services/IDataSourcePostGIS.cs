namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The data source service kept in a PostGIS database.
    /// </summary>
    public interface IDataSourcePostGIS : IDataSource
    {
    }
}
