using System.Collections.Generic;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A table of network nodes; links hold their ids as from- and to-nodes.
    /// </summary>
    public interface IMUNodeBasedTable : IMUGeomTable
    {
        /// <summary>
        /// Moves a node and the ends of the elements attached to it; returns, per table, the
        /// moved elements and their new geometry.
        /// </summary>
        Dictionary<string, Dictionary<string, byte[]>> MoveNodeWithFromToAssociations(string muid, Point2D newNode, string forceUpdateLinkBaseTableName = null, string forceUpdateLinkBaseMuid = null);

        string GetNearestMUID(double x, double y, double withinDist, string excludeMuid = null);
    }
}
