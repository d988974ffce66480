using System;
using LANNOLOR.Amelia.Infrastructure.Interface;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The object a separate import server publishes over IPC remoting; it reads an MDB file
    /// into a data source and reports its progress.
    /// </summary>
    public interface IImportMDBRemoteObject
    {
        event EventHandler<StatusInfoEventArgs> Status;

        bool ImportFromMDB(string fileName, IDataSource dataSource);
    }
}
