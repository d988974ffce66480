namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The data source service kept in a SpatiaLite file.
    /// </summary>
    public interface IDataSourceSpatiaLite : IDataSource
    {
    }
}
