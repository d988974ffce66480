// Stand-in for a map SDK's projection helper: looks up EPSG definitions (proj4 text and WKT) in
// the spatial reference table that SpatiaLite builds.
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// EPSG lookups answered from SpatiaLite's spatial_ref_sys, filled once per process in an
    /// in-memory database (InitSpatialMetaData) and kept open for later lookups.
    /// </summary>
    public static class Proj4Projection
    {
        private static readonly object _lock = new object();
        private static SQLiteConnection _connection;
        private static readonly Dictionary<string, int> _requestedSridByProj4 = new Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>
        /// The proj4 definition of EPSG code <paramref name="srid"/>, or null for a code the table
        /// does not hold.
        /// </summary>
        public static string GetEpsgParametersString(int srid)
        {
            lock (_lock)
            {
                using (SQLiteCommand command = Connection.CreateCommand())
                {
                    command.CommandText = "SELECT proj4text FROM spatial_ref_sys WHERE lower(auth_name) = 'epsg' AND auth_srid = @srid";
                    command.Parameters.AddWithValue("@srid", srid);
                    object result = command.ExecuteScalar();
                    if (result == null || result is DBNull)
                        return null;
                    string proj4 = ((string)result).Trim();
                    _requestedSridByProj4[proj4] = srid;
                    return proj4;
                }
            }
        }

        /// <summary>
        /// The WKT (as in a .prj file) of the EPSG code whose proj4 text
        /// <see cref="GetEpsgParametersString"/> last returned as <paramref name="proj4"/>, or null
        /// for any other text.
        /// </summary>
        public static string ConvertProj4ToPrj(string proj4)
        {
            if (string.IsNullOrWhiteSpace(proj4))
                return null;
            lock (_lock)
            {
                int srid;
                if (!_requestedSridByProj4.TryGetValue(proj4, out srid))
                    return null;
                using (SQLiteCommand command = Connection.CreateCommand())
                {
                    command.CommandText = "SELECT srtext FROM spatial_ref_sys WHERE lower(auth_name) = 'epsg' AND auth_srid = @srid";
                    command.Parameters.AddWithValue("@srid", srid);
                    object result = command.ExecuteScalar();
                    return result == null || result is DBNull ? null : (string)result;
                }
            }
        }

        private static SQLiteConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    SQLiteConnection connection = new SQLiteConnection("Data Source=:memory:");
                    connection.Open();
                    connection.EnableExtensions(true);
                    connection.LoadExtension("mod_spatialite");
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        // 1 = one transaction, which makes filling the table fast.
                        command.CommandText = "SELECT InitSpatialMetaData(1)";
                        command.ExecuteNonQuery();
                    }
                    _connection = connection;
                }
                return _connection;
            }
        }
    }
}
