using System.Collections.Generic;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The catchment connection table (msm_CatchCon): lines from a catchment's centroid to the
    /// node or link it drains to.
    /// </summary>
    public interface IMSMCatchConnTable : IMUPolygonConnBaseTable
    {
        /// <summary>
        /// Moves the ends of the connections to an edited link; returns the moved connections and
        /// their new geometry.
        /// </summary>
        Dictionary<string, byte[]> UpdateGeometryOnLinkEdit(string linkMUID);

        /// <summary>
        /// Moves the ends of the connections to a moved node; returns the moved connections and
        /// their new geometry.
        /// </summary>
        Dictionary<string, byte[]> UpdateGeometryOnNodeMove(string nodeMUID, Point2D newNodePosition);
    }
}
