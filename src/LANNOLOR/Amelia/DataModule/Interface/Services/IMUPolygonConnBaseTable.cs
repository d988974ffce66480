using System.Collections.Generic;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A table of connection lines starting at a polygon's centroid.
    /// </summary>
    public interface IMUPolygonConnBaseTable : IMUGeomTable
    {
        /// <summary>
        /// Moves the start of the lines of a polygon to its new centroid; returns the moved lines
        /// and their new geometry.
        /// </summary>
        Dictionary<string, byte[]> UpdateGeomOnPolygonBasedEdit(string polyBasedMuid, Point2D newCentroid);
    }
}
