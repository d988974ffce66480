using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// BaseTableNetNode is the base class for those tables, that represents the network nodes.
    /// </summary>
    public abstract class BaseTableNetNode<T> : BaseTableGeometry<T, GeometryPoint>, IMUNodeBasedTable where T : DataSource.DataTypes.mu_GeomBase, new()
    {
        #region Public methods

        /// <summary>
        /// Gets the down stream links.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <returns>List of string.</returns>
        public virtual List<string> GetDownstreamLinks(string nodeId)
        {
            // The base returns null rather than an empty list, so callers must check for null
            // before iterating.
            return null;
        }

        /// <summary>
        /// Gets the up stream links.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <returns>List of string.</returns>
        public virtual List<string> GetUpstreamLinks(string nodeId)
        {
            return null;
        }

        /// <summary>
        /// Gets a command that will update the geometry.
        /// </summary>
        /// <param name="muid">Muid of the object</param>
        /// <param name="geometry">Geometry points. (One point only)</param>
        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // A null or empty geometry yields no command; only the first point is used because a
            // node is a single point.
            if (geometry == null || geometry.Count == 0) return null;
            return new MoveNode(this, muid, geometry[0]);
        }

        /// <summary>
        /// Move node to another location and returns the linked tables with affected ID's and new geometry 
        /// if link table geometry is moved as well.
        /// </summary>
        /// <param name="muid">Unique identificator.</param>
        /// <param name="newNode">The new location of the node in map coordinates of given table.</param>
        /// <param name="forceUpdateLinkBaseTableName">Name of link table that should be updated even there is no start / end nodes match between tables. This usually happens when manual widget edit is selected.</param>
        /// <param name="forceUpdateLinkBaseMuid">The link muid of above table that should be updated.</param>
        public virtual Dictionary<string, Dictionary<string, byte[]>> MoveNodeWithFromToAssociations(string muid, Point2D newNode, string forceUpdateLinkBaseTableName = null, string forceUpdateLinkBaseMuid = null)
        {
            // The result maps a table name to the affected row MUIDs, each with its new geometry
            // bytes or null.
            var result = new Dictionary<string, Dictionary<string, byte[]>>();
            var deletedConnectionLines = new Dictionary<string, byte[]>();
            if (!string.IsNullOrEmpty(muid) && newNode != null)
            {
                var oldNode = GetPosition(muid);
                // Moving to the same position, or moving a row with no stored position, changes
                // nothing and leaves the result empty.
                if (oldNode != null && !oldNode.Equals(newNode))
                {
                    //Move node.
                    SetPosition(muid, newNode); //this will change the location of the branch

                    // Pipes are always updated here, whatever the concrete node table is; the cast
                    // fails if the "mw_Pipe" entry does not implement IMUFromToNodesTable.
                    var pipeTable = (IMUFromToNodesTable)_dataTables["mw_Pipe"];
                    var affectedBaseTables = pipeTable.UpdateGeometryOnNodeMove(muid, newNode);
                    // The pipe table is only added when at least one pipe actually changed, so
                    // callers never see an empty "mw_Pipe" entry.
                    if (affectedBaseTables != null && affectedBaseTables.Count > 0)
                        result.Add("mw_Pipe", affectedBaseTables);
                }
            }

            // The forced link is added with a null geometry only when it is not already present,
            // so a geometry set by the pipe update is kept.
            if (!string.IsNullOrEmpty(forceUpdateLinkBaseTableName) && !string.IsNullOrEmpty(forceUpdateLinkBaseMuid))
            {
                if (result.ContainsKey(forceUpdateLinkBaseTableName))
                {
                    if (!result[forceUpdateLinkBaseTableName].ContainsKey(forceUpdateLinkBaseMuid))
                        result[forceUpdateLinkBaseTableName].Add(forceUpdateLinkBaseMuid, null);
                }
                else
                    result.Add(forceUpdateLinkBaseTableName, new Dictionary<string, byte[]>() { { forceUpdateLinkBaseMuid, null } });
            }

            // The forced link entry is then removed again, and this runs whenever both names are
            // given; its table key stays in the result even if that leaves its dictionary empty.
            if (!string.IsNullOrEmpty(forceUpdateLinkBaseTableName) && !string.IsNullOrEmpty(forceUpdateLinkBaseMuid))
                result[forceUpdateLinkBaseTableName].Remove(forceUpdateLinkBaseMuid);

            // Nothing is ever added to this dictionary in this method, so the load point
            // connection entry is added only if that changes.
            if (deletedConnectionLines.Count > 0)
                result.Add("msm_LoadPointConnection", deletedConnectionLines);

            return result;
        }
        #endregion

    }


}
