using System.Collections.Generic;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The pump station connection table (mw_PumpStationConn): lines from a pump station's
    /// centroid to its pumps.
    /// </summary>
    public interface IMWPumpStationConnTable : IMUPolygonConnBaseTable
    {
        /// <summary>
        /// Moves the ends of the connections to a moved pump; returns the moved connections and
        /// their new geometry.
        /// </summary>
        Dictionary<string, byte[]> UpdateGeometryOnNodeMove(string pumpMUID, Point2D newNodePosition);
    }
}
