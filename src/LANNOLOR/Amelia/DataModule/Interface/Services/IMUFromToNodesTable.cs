using System.Collections.Generic;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A table of links running from one node to another.
    /// </summary>
    public interface IMUFromToNodesTable : IMUGeomTable
    {
        /// <summary>
        /// The node table of the active model that holds the link's nodes.
        /// </summary>
        IMUNodeBasedTable FromToNodeTable(string muid = null);

        /// <summary>
        /// Moves the ends of the links attached to a node; returns the moved links and their new
        /// geometry.
        /// </summary>
        Dictionary<string, byte[]> UpdateGeometryOnNodeMove(string nodeMuid, Point2D newNodePosition);

        Point2D GetMidPoint(string linkMuid);
    }
}
