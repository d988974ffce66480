using System;
using LANNOLOR.Amelia.Infrastructure.Interface;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The service that imports an MDB file into a data source.
    /// </summary>
    public interface IImportFromMDB
    {
        bool Import(IDataSource dataSource, string fileName);

        event EventHandler<StatusInfoEventArgs> statusEvent;
    }
}
