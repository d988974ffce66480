/*
 * Shared behaviour for line-geometry tables whose rows join a from-node to a to-node. It works out
 * which node table a node id belongs to under the active model, reads and moves link end points,
 * and finds neighbouring links through the from and to node id columns. Renames, node changes,
 * inserts, deletes and geometry updates are not applied here. Instead they are returned as
 * IDBCommand objects that carry the related tables and columns, falling back to the base table's
 * command when no special case applies. UpdateGeometryOnNodeMove and UpdateGeoFromConnection write
 * geometry directly. The _cached flag pairs PrepareTableForValidation with
 * CleanupTableForValidation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataModelDCTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public abstract class BaseTableHasFromToNode<T> : BaseTableGeometry<T, GeometryLine>, IMUFromToNodesTable where T : mu_GeomBase, new()
    {
        /// <summary>
        /// Resolves the node table for the active model. In model setup it is msm_Node whatever the
        /// muid. In water distribution an empty muid gives mw_Junction; otherwise Junction, Pump,
        /// Valve and Tank are probed in that order and the first whose active rows hold the muid
        /// wins. Example: a muid present only in mw_Valve misses the junction and pump checks and
        /// returns mw_Valve. Model None, any model without a case, and a muid found in no table all
        /// give null.
        /// </summary>
        public IMUNodeBasedTable FromToNodeTable(string muid = null)
        {
            IMUNodeBasedTable nodeTable = null;
            switch (_dataTables.ActiveModel)
            {
                case MUModelOption.ModelSetup:
                    nodeTable = (IMUNodeBasedTable)_dataTables.GetCSTable("msm_Node");
                    break;

                case MUModelOption.WaterDistribution:
                    nodeTable = (IMUNodeBasedTable)_dataTables.GetWDTable("mw_Junction");
                    if (String.IsNullOrEmpty(muid) || nodeTable.IsMuidExistInActive(muid))
                        break;
                    
                    nodeTable = (IMUNodeBasedTable)_dataTables.GetWDTable("mw_Pump");
                    if (!String.IsNullOrEmpty(muid) && nodeTable.IsMuidExistInActive(muid))
                        break;
                    
                    nodeTable = (IMUNodeBasedTable)_dataTables.GetWDTable("mw_Valve");
                    if (!String.IsNullOrEmpty(muid) && nodeTable.IsMuidExistInActive(muid))
                        break;
                    
                    nodeTable = (IMUNodeBasedTable)_dataTables.GetWDTable("mw_Tank");
                    // Reaching this point means muid is non-empty, since the junction check breaks
                    // on an empty muid, and it is absent from the three earlier tables, so a miss
                    // in mw_Tank ends with null.
                    if (!String.IsNullOrEmpty(muid) && !nodeTable.IsMuidExistInActive(muid))
                        nodeTable = null;
                    break;

                case MUModelOption.None:
                    break;
            }
          
            return nodeTable;
        }

        /// <summary>
        /// True only while PrepareTableForValidation has filled _nodeIds itself, so cleanup clears
        /// only a set this class created.
        /// </summary>
        private bool _cached = false;

        /// <summary>
        /// get the combined length of the geometry.
        /// </summary>
        /// <param name="muid">muid</param>
        /// <param name="length">length of plot</param>
        /// <returns></returns>
        public virtual bool GetLength(string muid, out double length)
        {
            // The base implementation reports no length, returning false with zero; derived tables
            // override this virtual method.
            length = 0;
            return false;
        }

        /// <summary>
        /// Gets the mid point.
        /// </summary>
        /// <param name="linkMuid">The link muid.</param>
        /// <returns></returns>
        public Point2D GetMidPoint(string linkMuid)
        {
            List<Point2D> geometry = GetGeometry(linkMuid);
            if (geometry == null) return null;
            // The midpoint is taken over vertices, not along the line's length. With an even count
            // the two middle vertices are averaged: 4 points give midIndex 2 and the average of
            // vertices 1 and 2. With an odd count the middle vertex itself is returned: 3 points
            // give vertex 1.
            if (geometry.Count % 2 == 0)
            {
                int midIndex = geometry.Count / 2;
                int midIndexBelow = midIndex - 1;
                double dX = (geometry[midIndexBelow].X + geometry[midIndex].X) / 2;
                double dY = (geometry[midIndexBelow].Y + geometry[midIndex].Y) / 2;

                return new Point2D(dX, dY);
            }
            else
            {
                int midIndex = geometry.Count / 2;
                return geometry[midIndex];
            }
        }

        /// <summary>
        /// Gets the mid point ex.
        /// </summary>
        /// <param name="linkMuid">The link muid.</param>
        /// <returns></returns>
        public IPoint GetMidPointEx(string linkMuid)
        {
            IGeometry geometry = GetGeometryEx(linkMuid);
            if (geometry == null) return null;
            // Same vertex-based rule as GetMidPoint, but on the line's coordinates, with the
            // result built as an IPoint through _geometryFactory.
            if (geometry.Coordinates.Length % 2 == 0)
            {
                int midIndex = geometry.Coordinates.Length / 2;
                int midIndexBelow = midIndex - 1;
                double dX = (geometry.Coordinates[midIndexBelow].X + geometry.Coordinates[midIndex].X) / 2;
                double dY = (geometry.Coordinates[midIndexBelow].Y + geometry.Coordinates[midIndex].Y) / 2;
                Coordinate midCoordinate = new Coordinate(dX,dY);                
                return _geometryFactory.CreatePoint(midCoordinate);
            }
                int midIndex2 = geometry.Coordinates.Length / 2;
                return _geometryFactory.CreatePoint(geometry.Coordinates[midIndex2]);
        }
        
        /// <summary>
        /// Gets length on
        /// </summary>
        /// <param name="link"> mu_GeomBase Transfer object</param>
        /// <returns>Double Length; null on failure.</returns>
        public double? GetGeometricLength(mu_GeomBase link)
        {
            // The WKB is parsed into a line string, and its planar length in stored coordinate
            // units is converted to user units.
            ILineString iline = GeoAPIHelper.GetILineStringFromWKB(link.GeometryWKB);
            return GeoAPIHelper.ConvertGeoCoordicateToUserUnit(iline.Length);
        }

        /// <summary>
        /// Updates all geometries connected to the node and the node itself. 
        /// </summary>
        /// <param name="nodeMuid">The node muid.</param>
        /// <param name="newNodePosition">The new node position.</param>
        /// <returns></returns>
        public Dictionary<string, byte[]> UpdateGeometryOnNodeMove(string nodeMuid, Point2D newNodePosition)
        {
            // A null position yields null rather than an empty dictionary, and nothing is written.
            if (newNodePosition == null) return null;
            Dictionary<string, byte[]> geometryDict = new Dictionary<string, byte[]>();
            // Positions are converted with ConvertGeoCoordicateToSIUnit before being placed in the
            // WKB, while GetGeometricLength converts stored lengths the other way, to user units.
            double x = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newNodePosition.X);
            double y = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newNodePosition.Y);
            var parameters = new Dictionary<string, object> { { "@NODEID", nodeMuid } };
            //Update from-node
            var where = String.Format(CultureInfo.InvariantCulture, "{0} = @NODEID", GeoTable._FromNodeID);
            // Links that start at the node get only their first vertex replaced; inner vertices
            // and the far end are kept. Each new geometry is written to the data source
            // immediately and also collected by link muid for the caller.
            Dictionary<string, byte[]> dict = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, where, null, true, parameters);
            foreach (KeyValuePair<string, byte[]> pair in dict)
            {
                string muid = pair.Key;
                byte[] value = pair.Value;
                ILineString ilstring = GeoAPIHelper.GetILineStringFromWKB(value);
                ilstring.Coordinates[0] = new Coordinate(x, y);
                byte[] feat = GeoAPIHelper.GetWKBILineString(ilstring);
                _dataTables.DataSource.SetGeometry(_tableName, muid, feat);
                // A link whose from-node and to-node are both this node turns up in both queries,
                // and its entry is replaced on the second pass.
                geometryDict.Add(pair.Key, feat);
            }
            //Update to-node
            where = String.Format(CultureInfo.InvariantCulture, "{0} = @NODEID", GeoTable._ToNodeID);
            dict = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, where, null, true, parameters);
            foreach (KeyValuePair<string, byte[]> pair in dict)
            {
                string muid = pair.Key;
                byte[] value = pair.Value;
                ILineString ilstring = GeoAPIHelper.GetILineStringFromWKB(value);
                // The last vertex sits at NumPoints - 1, so a two-point link has its index 1
                // replaced.
                ilstring.Coordinates[ilstring.NumPoints - 1] = new Coordinate(x, y);
                byte[] feat = GeoAPIHelper.GetWKBILineString(ilstring);
                _dataTables.DataSource.SetGeometry(_tableName, muid, feat);
                // The indexer is used rather than Add, so a key already added by the first pass
                // does not throw.
                geometryDict[pair.Key] = feat;
            }
            return geometryDict;
        }

        /// <summary>
        /// Gets the In and Out muids relative to the specified node.
        /// </summary>
        /// <param name="nodeMuid">The node muid.</param>
        /// <param name="inObjects">The in objects.</param>
        /// <param name="outObjects">The out objects.</param>
        /// <returns></returns>
        public void GetInOutMuidsByNodeID(string nodeMuid, out List<string> inObjects,out List<string> outObjects)
        {
            // Links whose to-node is the given node count as in, and those whose from-node is it
            // count as out. A link with both ends on the node appears in both lists.
            var parameters = new Dictionary<string, object> { { "@NODEID", nodeMuid } };

            string where = String.Format(CultureInfo.InvariantCulture, "{0} = @NODEID", GeoTable._ToNodeID);
            inObjects = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "MUID", where, null, true, false, parameters);

            where = String.Format(CultureInfo.InvariantCulture, "{0} = @NODEID", GeoTable._FromNodeID);
            outObjects = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "MUID", where, null, true, false, parameters);
        }

        /// <summary>
        /// Gets to and from nodes id.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="toNode">To node.</param>
        /// <param name="fromNode">From node.</param>
        public void GetToFromNodesID(string muid, out string toNode, out string fromNode)
        {
            // Both outputs start as empty strings, so an unknown muid yields empty strings and not
            // null. Each column is read with its own query, and only the first returned value is
            // used.
            toNode = string.Empty;
            fromNode = string.Empty;
            var parameters = new Dictionary<string, object> { { "@MUID", muid } };
            string where = String.Format(CultureInfo.InvariantCulture, "{0} = @MUID", MUData._MUID);
            List<string> listOfFromNodes = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, GeoTable._FromNodeID, where, null, true, false, parameters);
            if(listOfFromNodes.Count>0)
            fromNode = listOfFromNodes[0];

            string where1 = String.Format(CultureInfo.InvariantCulture, "{0} = @MUID", MUData._MUID);
            List<string> listOfToNodes = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, GeoTable._ToNodeID, where1, null, true, false, parameters);
            if(listOfToNodes.Count>0)
            toNode = listOfToNodes[0];
        }

        /// <summary>
        /// Gets the upstream MUIDs.
        /// </summary>
        /// <param name="muid">The link muid.</param>
        /// <returns></returns>
        public List<string> GetUpstreamMUIDs(string muid)
        {
            // Returns every other link that touches this link's from-node at either end, whatever
            // its direction, with the link itself removed once. Null is returned when the
            // from-node is unset.
            var fromNode = GetString(muid, GeoTable._FromNodeID);
            if (String.IsNullOrEmpty(fromNode)) return null;

            var parameters = new Dictionary<string, object> { { "@NODEID", fromNode } };

            var where = String.Format(CultureInfo.InvariantCulture, "{0} = @NODEID OR {1} = @NODEID", GeoTable._FromNodeID, GeoTable._ToNodeID);
            List<string> upLinks = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "MUID", where, null, true, false, parameters);
            if (upLinks.Contains(muid)) upLinks.Remove(muid);

            return upLinks;
        }

        /// <summary>
        /// Gets the downstream MUIDs.
        /// </summary>
        /// <param name="muid">The link muid.</param>
        /// <returns></returns>
        public List<string> GetDownstreamMUIDs(string muid)
        {
            // The mirror of GetUpstreamMUIDs: every other link touching this link's to-node at
            // either end, or null when the to-node is unset.
            var toNode = GetString(muid, GeoTable._ToNodeID);
            if (String.IsNullOrEmpty(toNode)) return null;

            var parameters = new Dictionary<string, object> { { "@NODEID", toNode } };
            var where = String.Format(CultureInfo.InvariantCulture, "{0} = @NODEID OR {1} = @NODEID", GeoTable._FromNodeID, GeoTable._ToNodeID);
            List<string> downLinks = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "MUID", where, null, true, false, parameters);
            if (downLinks.Contains(muid)) downLinks.Remove(muid);

            return downLinks;
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (String.IsNullOrEmpty(muid)) return null;

            // A node table is resolved only for the two node id columns, using newValue. In water
            // distribution that picks the table holding the new id, or null when no table holds
            // it.
            var newNode = column == GeoTable._FromNodeID || column == GeoTable._ToNodeID ? FromToNodeTable(newValue) : null;

            IDBCommand command = null;
            // A rename command is built only when the new MUID is not already used; otherwise
            // control falls through to the base command. listColumn maps each referencing table to
            // the columns that hold this muid, so the rename can carry them along.
            if (column == MUData._MUID && !IsMUIDExist(newValue))
            {
                Dictionary<string, IEnumerable<string>> listColumn = new Dictionary<string, IEnumerable<string>>();
                switch (TableName)
                {
                    case "msm_Link":
                        listColumn.Add("msm_RTCSensor", new[] { "LinkLocationID" });
                        listColumn.Add("msm_BBoundary", new[] { "LinkID" });
                        listColumn.Add("msm_ADDispersionLocal", new[] { "LinkID" });
                        listColumn.Add("msm_CatchCon", new[] { "LinkID" });
                        listColumn.Add("msm_LoadPoint", new[] { "LinkId" });
                        listColumn.Add("msm_LoadPointConnection", new[] { "LocationId" });
                        listColumn.Add("msm_LTSResultLocal", new[] { "StatLocation" });
                        break;
                    case "msm_Pump":
                        listColumn.Add("msm_RTCSensor", new[] { "PumpLocationID" });
                        listColumn.Add("msm_RTC", new[] { "PumpID" });
                        break;
                    case "msm_Weir":
                        listColumn.Add("msm_RTCSensor", new[] { "WeirLocationID" });
                        listColumn.Add("msm_RTC", new[] { "WeirID" });
                        break;
                    case "msm_Valve":
                        listColumn.Add("msm_RTCSensor", new[] { "ValveLocationID" });
                        listColumn.Add("msm_RTC", new[] { "ValveID" });
                        break;
                    case "msm_Orifice":
                        listColumn.Add("msm_RTCSensor", new[] { "OrificeLocationID" });
                        listColumn.Add("msm_RTC", new[] { "OrifriceGateID", "OrificeWeirID" });
                        break;
                }
                // The station tables are added for every table type after the switch, and no
                // switch case uses these keys, so Add cannot meet a duplicate.
                listColumn.Add("m_Station", new[] { "LocationID" });
                listColumn.Add("m_StationCon", new[] { "LocationId" });

                command = new RenameMuid(this, muid, newValue, listColumn);
            }
            else if (column == GeoTable._FromNodeID && !string.IsNullOrEmpty(newValue) && newNode != null)
            {
                // A node change becomes a dedicated command only when the target node exists in
                // the resolved table with geometry. Otherwise the base command sets the plain
                // value.
                var geometry = newNode.GetGeometry(newValue);
                if (geometry != null && geometry.Count > 0)
                {
                    command = new UpdateFromNode(this, muid, newValue);
                }
            }
            else if (column == GeoTable._ToNodeID && !string.IsNullOrEmpty(newValue) && newNode != null)
            {
                var geometry = newNode.GetGeometry(newValue);
                if (geometry != null && geometry.Count > 0)
                {
                    command = new UpdateToNode(this, muid, newValue);
                }
            }

            // Every case not handled above, including an already used MUID, goes to the base
            // implementation.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Gets the insert command.
        /// </summary>
        /// <param name="newMuid">The new muid (input as null for autogenerate new muid id).</param>
        /// <param name="geometry">B Geometry.</param>
        /// <param name="fields">The fields.</param>
        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            // The link path is taken only when fields give at least one node id. A value that is
            // not a string becomes null through the as cast and counts as missing.
            string fromNodeId = null;
            string toNodeId = null;
            if (fields != null)
            {
                if (fields.ContainsKey(GeoTable._FromNodeID)) fromNodeId = fields[GeoTable._FromNodeID] as string;
                if (fields.ContainsKey(GeoTable._ToNodeID)) toNodeId = fields[GeoTable._ToNodeID] as string;
            }

            if (fromNodeId == null && toNodeId == null) return base.GetInsertCommand(ref newMuid, geometry, fields);

            return _GetInsertBaseLinkCommand(ref newMuid, geometry, fromNodeId, toNodeId, fields);
        }

        /// <summary>
        /// Gets the delete command, this includes deleting relations to this.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns></returns>
	    public override IDBCommand GetDeleteCommand(string muid)
	    {
            // An empty muid gives no command.
            if (String.IsNullOrEmpty(muid)) return null;

	        // Station connection rows go in the first map and the other referencing tables in the
	        // second. Both maps go to DeleteCascade, with null between them.
	        Dictionary<string, IEnumerable<string>> inherit = new Dictionary<string, IEnumerable<string>>
            {
                { "m_StationCon", new []{"LocationId"}}
            };

            Dictionary<string, IEnumerable<string>> relation = new Dictionary<string, IEnumerable<string>>
            {
                { "m_Station" , new []{"LocationID"}}
            };

            // Only the pump, weir, valve and orifice tables add RTC references; any other table
            // keeps just the station maps.
            switch (TableName)
            {
                case "msm_Pump":
                    relation.Add("msm_RTC" , new []{"PumpID"});
                    relation.Add("msm_RTCSensor", new []{"PumpLocationID" });
                    break;
                case "msm_Weir":
                    relation.Add("msm_RTC", new[] { "WeirID" });
                    relation.Add("msm_RTCSensor", new[] { "WeirLocationID" });
                    break;
                case "msm_Valve":
                    relation.Add("msm_RTC", new[] { "ValveID" });
                    relation.Add("msm_RTCSensor", new[] { "ValveLocationID" });
                    break;
                case "msm_Orifice":
                    relation.Add("msm_RTC", new[] { "OrifriceGateID" , "OrificeWeirID"});
                    relation.Add("msm_RTCSensor", new[] { "OrificeLocationID" });
                    break;
            }

	        DeleteCascade command = new DeleteCascade(this, muid, inherit, null, relation);
            
            return command;
	    }

        /// <summary>
        /// Gets the multi-delete command, this includes deleting relations to this.
        /// </summary>
        /// <param name="muids">The muid list.</param>
        /// <returns></returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // A null or empty list gives no command.
            if (muids == null || muids.Count == 0) return null;

            Dictionary<string, IEnumerable<string>> inherit = new Dictionary<string, IEnumerable<string>>
            {
                { "m_StationCon", new []{"LocationId"}}
            };

            // These maps match those in GetDeleteCommand, so single and multi delete cascade to
            // the same tables and need to be changed together.
            Dictionary<string, IEnumerable<string>> relation = new Dictionary<string, IEnumerable<string>>
            {
                { "m_Station", new []{"LocationID"}}
            };

            switch (TableName)
            {
                case "msm_Pump":
                    relation.Add("msm_RTC", new[] { "PumpID" });
                    relation.Add("msm_RTCSensor", new[] { "PumpLocationID" });
                    break;
                case "msm_Weir":
                    relation.Add("msm_RTC", new[] { "WeirID" });
                    relation.Add("msm_RTCSensor", new[] { "WeirLocationID" });
                    break;
                case "msm_Valve":
                    relation.Add("msm_RTC", new[] { "ValveID" });
                    relation.Add("msm_RTCSensor", new[] { "ValveLocationID" });
                    break;
                case "msm_Orifice":
                    relation.Add("msm_RTC", new[] { "OrifriceGateID", "OrificeWeirID" });
                    relation.Add("msm_RTCSensor", new[] { "OrificeLocationID" });
                    break;
            }

            MultiDeleteCascade command = new MultiDeleteCascade(this, muids, inherit, null, relation);

            return command;
        }

        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // Empty or null geometry gives null without falling back to the base command.
            if (geometry == null || geometry.Count == 0) return null;
            
            return new UpdateGeomHasFromToNode(this, muid, geometry);
        }
        
        /// <summary>
        /// Creates the connectivity by snapping the link ends to the nearest nodes.
        /// </summary>
        /// <param name="muid">The muid.</param>
        public bool CreateConnectivity(string muid, double snapDistance, ConnectivityUpdateAction action)
        {
            bool result = true;

            // None returns false before any lookup or write.
            if (action == ConnectivityUpdateAction.None)
                return false;

            // The node table is looked up without a muid, so water distribution uses its default
            // node table.
            IMUNodeBasedTable nodeTable = FromToNodeTable();

            var geo = GetGeometry(muid);
            // Only two-point links are snapped; any other vertex count leaves the link unchanged
            // and returns true. For each end, the nearest node within snapDistance is written even
            // when none is found, so an unmatched end gets that empty result and the method
            // returns false.
            if (geo.Count == 2)
            {
                string fromNodeID = nodeTable.GetNearestMUID(geo[0].X, geo[0].Y, snapDistance);
                if (String.IsNullOrEmpty(fromNodeID)) result = false;
                SetValue(muid, "_FromNodeID", fromNodeID);

                string toNodeID = nodeTable.GetNearestMUID(geo[1].X, geo[1].Y, snapDistance);
                if (String.IsNullOrEmpty(toNodeID)) result = false;
                SetValue(muid, "_ToNodeID", toNodeID);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the link as a straight two-point segment between its node positions, dropping
        /// any inner vertices. This happens only when both node ids are set, both node tables
        /// resolve, and each node's geometry is a single point.
        /// </summary>
        public void UpdateGeoFromConnection(string muid)
        {
            var nodeFrom = GetString(muid, GeoTable._FromNodeID);
            var nodeTo = GetString(muid, GeoTable._ToNodeID);
            if (!(String.IsNullOrEmpty(nodeFrom) || String.IsNullOrEmpty(nodeTo)))
            {
                var nodeFromTable = FromToNodeTable(nodeFrom);
                var nodeToTable = FromToNodeTable(nodeTo);
                if (nodeFromTable == null || nodeToTable == null) return;
                var fromGeo = nodeFromTable.GetGeometry(nodeFrom);
                var toGeo = nodeToTable.GetGeometry(nodeTo);
                if (fromGeo.Count == 1 && toGeo.Count == 1)
                {
                    SetGeometry(muid, new List<Point2D>() { fromGeo[0], toGeo[0] });
                }
            }
        }

        #region Protected methods

        /// <summary>
        /// Protected, so only derived table types can be constructed.
        /// </summary>
        protected BaseTableHasFromToNode() { }

        #endregion

        /// <summary>
        /// Create a commande to insert a BaseLink (toNode, fromNode etc.)
        /// </summary>
        /// <param name="newMuid">An empty text string or a new muid (muid must not be used already in links, otherwise a new muid is generated).</param>
        /// <param name="geomLinkBase">a list of geomtry points, valid input are between 0 and inifinite numbers of points, please note that <a href="ref">getANewMuid()</a> returns an non-used muid starting from "1"' and up for each <a href="ref">MuTable</a>.</param>
        /// <param name="fromNodeId">the muid for fromNodeId</param>
        /// <param name="toNodeId">the muid for toNodeId</param>
        /// <param name="fields">optional fields</param>
        /// <returns>A command.</returns>
        private IDBCommand _GetInsertBaseLinkCommand(ref string newMuid, List<Point2D> geomLinkBase, string fromNodeId, string toNodeId, Dictionary<string, object> fields)
        {
            // Geometry is built from the list only when it has at least two points; otherwise the
            // row is created without it. newMuid is then set, through ref, to the muid the row
            // data actually received.
            var rowData = geomLinkBase != null && geomLinkBase.Count >= 2 ? CreateRowData(geomLinkBase, newMuid) : CreateRowData(newMuid);
            newMuid = rowData.MUID;
            SetFieldsData(rowData, fields);

            // A node id found in no node table falls back to the default node table, where the
            // command then creates the node for that end.
            var nodeFromTable = FromToNodeTable(fromNodeId) ?? FromToNodeTable();
            var nodeToTable = FromToNodeTable(toNodeId) ?? FromToNodeTable();

            IMUData nodeFromData = nodeFromTable.Get(fromNodeId);
            IMUData nodeToData = nodeToTable.Get(toNodeId);

            // Update the Geometri
            mu_GeomBase link = rowData as mu_GeomBase;

            // The ends are snapped to the nodes' points: the first coordinate to the from-node and
            // the last to the to-node. The WKB is parsed again for the to-end, so that step starts
            // from geometry that already has the from-end moved.
            if (link != null)
            {
                if (nodeFromData != null)
                {
                    mu_GeomBase fromNodeDb = nodeFromData as mu_GeomBase;
                    if (fromNodeDb != null)
                    {
                        ILineString fromLinepoints = GeoAPIHelper.GetILineStringFromWKB(link.GeometryWKB);
                        fromLinepoints.Coordinates[0] = GeoAPIHelper.GetIPointFromWKB(fromNodeDb.GeometryWKB).Coordinate;
                        link.GeometryWKB = GeoAPIHelper.GetWKBILineString(fromLinepoints);
                    }
                }

                if (nodeToData != null)
                {
                    mu_GeomBase toNodeDb = nodeToData as mu_GeomBase;
                    if (toNodeDb != null)
                    {
                        ILineString toLinepoints = GeoAPIHelper.GetILineStringFromWKB(link.GeometryWKB);
                        toLinepoints.Coordinates[toLinepoints.Coordinates.Length - 1] = GeoAPIHelper.GetIPointFromWKB(toNodeDb.GeometryWKB).Coordinate;
                        link.GeometryWKB = GeoAPIHelper.GetWKBILineString(toLinepoints);
                    }
                }
            }

            // Both node tables are dereferenced here, so the active model has to give a node table.
            InsertBaseLink command = new InsertBaseLink(this, rowData, nodeFromTable.TableName, nodeFromData,
                nodeToTable.TableName, nodeToData);

            return command;
        }

        /// <summary>
        /// Prepares the table for validation.
        /// This is only used for unittest !!
        /// </summary>
        internal override void PrepareTableForValidation()
        {
            // The node id set is built only when none exists yet, from every MUID in the tables
            // GetNetNodeTable returns. An id in more than one table is kept once by the HashSet.
            if (_nodeIds == null)
            {
                _cached = true;
                _nodeIds = new HashSet<string>();
                foreach (IMUTable table in GetNetNodeTable())
                {
                    foreach (string muid in table.GetMUIDs())
                    {
                        _nodeIds.Add(muid);
                    }
                }
            }
            base.PrepareTableForValidation();
        }

        /// <summary>
        /// Used for unittest only !!
        /// </summary>
        internal override void CleanupTableForValidation()
        {
            // A set supplied from elsewhere is left in place; only one built by
            // PrepareTableForValidation is dropped.
            if (_cached)
            {
                _nodeIds = null;
                _cached = false;
            }
            base.CleanupTableForValidation();
        }
    }
}
