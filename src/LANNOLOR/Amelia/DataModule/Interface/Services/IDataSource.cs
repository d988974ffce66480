using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A model database (SpatiaLite file or PostGIS database): rows and geometries by table
    /// name, in the active alternatives of its scenario manager.
    /// </summary>
    public interface IDataSource
    {
        IScenarioManager ScenarioManager { get; }

        /// <summary>
        /// Number of active rows of a table, optionally only those matching a where expression.
        /// </summary>
        long GetNumberOfRows(string tableName, string whereExpression = null);

        List<string> GetMUIDs(string tableName);

        /// <summary>
        /// The geometry of a row as WKB.
        /// </summary>
        byte[] GetGeometry(string tableName, string muid);

        void SetGeometry(string tableName, string muid, byte[] geometry);

        /// <summary>
        /// The extent of a table's geometries as WKB.
        /// </summary>
        byte[] GetBoundingBox(string tableName);

        bool Delete(string tableName, IMUData entityToDelete);

        int ExecuteSqlNonQuery(string sql, Dictionary<string, object> cmdParams = null);
    }
}
