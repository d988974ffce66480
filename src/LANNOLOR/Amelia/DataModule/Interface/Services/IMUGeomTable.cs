using System.Collections.Generic;
using GeoAPI.Geometries;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A table whose rows have a geometry (points, lines or polygons).
    /// </summary>
    public interface IMUGeomTable : IMUTable
    {
        List<Point2D> GetGeometry(string muid);

        void SetGeometry(string muid, List<Point2D> geometry);

        Point2D GetPosition(string muid);

        IMUData CreateRowData(List<Point2D> geometry, string newMuid = null);

        IMUData CreateRowData(IGeometry geometry, string newMuid = null);

        /// <summary>
        /// Redeclared here so that a null value written through a geometry table goes to the
        /// string overload (it is the most derived one) instead of being ambiguous with the
        /// nullable overloads of IMUTable.
        /// </summary>
        new bool SetValue(string muid, string column, string value);
    }
}
