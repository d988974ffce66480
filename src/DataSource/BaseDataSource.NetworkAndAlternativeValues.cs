/*
 * Reads and writes rows of model tables in which each record carries a MUID, an AltID and an
 * Active flag, and the Active flag picks which alternative's row of a MUID is in use. Queries run
 * through a reader held by the instance: ExecuteSqlReader opens it, Read and GetString consume it,
 * and CloseSqlReader must follow, usually in a finally, before the next query starts. The network
 * methods scan link-type tables for their _FromNodeID and _ToNodeID columns and fold them into
 * dictionaries keyed by link or node; GetShortestPath hands one such map to Dijkstra. The setters
 * copy on write: when the active row of a MUID belongs to another alternative, a row for the
 * current alternative is inserted, the old one is deactivated, and the write goes to the new row.
 * Geometry writes use the _SRID that ReadprojectionSRID stores, so that method has to run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.QueryBuilders;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Tracing;
using GeoAPI.Geometries;
using DbType = System.Data.DbType;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        #region SQL, Public

        /// <summary>
        /// Returns MUID mapped to one text column over the active rows of a table, with an optional
        /// raw filter and sort. For example table msm_Node, field "Description", filter "X &gt; 1",
        /// sort "Name" descending gives: SELECT MUID, "description" FROM msm_Node WHERE Active = 1
        /// AND (X &gt; 1) ORDER BY "name" DESC. An empty table or field name returns an empty
        /// dictionary without touching the database.
        /// </summary>
        public Dictionary<string, string> GetMuidStringFieldsWhereAndOrdered(string table, string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc=true)
        {
            Dictionary<string, string> ids = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToGet))
                return ids;

            // The requested field and the sort field are lowercased and double-quoted, while MUID
            // and the table name go into the SQL as given.
            string sql = string.Format(CultureInfo.InvariantCulture, "SELECT {1}, \"{2}\" FROM {0} WHERE Active = 1", table, "MUID", fieldToGet.ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
                sql = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1})", sql, whereExpression);

            if (!string.IsNullOrEmpty(orderField))
                sql = string.Format(CultureInfo.InvariantCulture, "{0} ORDER BY \"{1}\" {2}", sql, orderField.ToLower(), orderAsc ? "ASC" : "DESC");

            try
            {
                ExecuteSqlReader(sql);
                // Reading stops at the first row whose MUID is null, so any rows after it are left
                // out even if they have a MUID.
                while (Read() && !IsDBNull(0))
                {
                    // Dictionary.Add throws on a repeated MUID, and the finally still closes the
                    // reader before the exception leaves.
                    ids.Add(GetString(0), GetString(1));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return ids;
        }

        /// <summary>
        /// Update a 'text' field in a datasource.
        /// </summary>
        /// <param name="table">The name of the table to update</param>
        /// <param name="fieldToUpdate">The name of the field to update</param>
        /// <param name="newValue">New value of the field</param>
        /// <param name="whereExpression">An expression to filter rows</param>
        /// <param name="dbParams">generic parameters that change the behaviour of the method</param>
        /// <returns>True if the fields has been updated</returns>
        public bool UpdateStringsWhere(string table, string fieldToUpdate, string newValue, string whereExpression = null, Dictionary<string, object> dbParams = null)
        {
            // A missing table or field name returns false without running any SQL; any other input
            // returns true after the update, however many rows matched.
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToUpdate))
                return false;

            // The caller's own dictionary is changed: its @VALUE entry is set or overwritten with
            // newValue, so the value stays in it after the call. Other entries are passed through
            // for use in whereExpression.
            if (dbParams != null)
            {
                if (dbParams.ContainsKey(@"@VALUE"))
                    dbParams[@"@VALUE"] = newValue;
                else
                    dbParams.Add(@"@VALUE", newValue);
            }
            else
                dbParams = new Dictionary<string, object> { { @"@VALUE", newValue } };

            // For example table msm_Link, field "Text", filter "X = 1" gives: UPDATE msm_Link SET
            // "text" = @VALUE WHERE Active = 1 AND (X = 1). Only active rows are touched.
            string sql = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET \"{1}\" = @VALUE WHERE Active = 1", table, fieldToUpdate.ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
                sql += string.Format(@" AND ({0})", whereExpression);

            ExecuteSqlNonQuery(sql, dbParams);
            return true;
        }

        /// <summary>
        /// Update a 'int' field in a datasource.
        /// </summary>
        /// <param name="table">The name of the table to update</param>
        /// <param name="fieldToUpdate">The name of the field to update</param>
        /// <param name="newValue">New value of the field</param>
        /// <param name="whereExpression">An expression to filter rows</param>
        /// <param name="dbParams">generic parameters that change the behaviour of the method</param>
        /// <returns>True if the fields has been updated</returns>
        public bool UpdateIntsWhere(string table, string fieldToUpdate, int? newValue, string whereExpression = null, Dictionary<string, object> dbParams = null)
        {
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(fieldToUpdate))
                return false;

            // Same parameter handling and SQL shape as UpdateStringsWhere; the int? is stored in
            // @VALUE as it is, null included.
            if (dbParams != null)
            {
                if (dbParams.ContainsKey(@"@VALUE"))
                    dbParams[@"@VALUE"] = newValue;
                else
                    dbParams.Add(@"@VALUE", newValue);
            }
            else
                dbParams = new Dictionary<string, object> { { @"@VALUE", newValue } };

            string sql = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET \"{1}\" = @VALUE WHERE Active = 1", table, fieldToUpdate.ToLower());
            if (!string.IsNullOrEmpty(whereExpression))
                sql += string.Format(@" AND ({0})", whereExpression);

            ExecuteSqlNonQuery(sql, dbParams);
            return true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Sets _SRID and _projectionString from the SRID and PROJSTR configuration rows. A missing
        /// SRID row gives -1, while a row whose integer value is null gives 0. A PROJSTR row wins
        /// over the SRID; without one, the projection text is built from the EPSG parameters for
        /// _SRID through the ThinkGeo Proj4Projection helpers, and stays null when _SRID is -1.
        /// </summary>
        protected virtual void ReadprojectionSRID()
        {
            try
            {
                var srid = Get<m_Configuration>("SRID");
                if (srid == null)
                    _SRID = -1;
                else
                    _SRID = srid.ValueInt.GetValueOrDefault();

                var projstr = Get<m_Configuration>("PROJSTR");
                if (projstr == null)
                {
                    _projectionString = null;
                    if (_SRID != -1)
                        _projectionString = ThinkGeo.MapSuite.Core.Proj4Projection.ConvertProj4ToPrj(
                            ThinkGeo.MapSuite.Core.Proj4Projection.GetEpsgParametersString(_SRID));
                }
                else
                    _projectionString = projstr.ValueText;
            }
            catch (Exception)
            {
                // Any exception, whether from the reads or from the projection conversion, resets
                // both fields together, so _SRID and _projectionString never disagree after a
                // failure.
                _SRID = -1;
                _projectionString = null;
            }
        }

        /// <summary>
        /// Reads the database version from the configuration table.
        /// </summary>
        /// 
        /// <returns>
        /// Returns the version as an int if it exists. If not exists it return -1.
        /// </returns>
        private int ReadDatabaseVersionNumber()
        {
            m_Configuration databaseVersion;
            try
            {
                // A missing row is expected to come back null, and reading ValueInt from null
                // throws into the catch, giving -1. A row whose integer value is null gives 0
                // instead.
                databaseVersion = Get<m_Configuration>("DBVersion");
                return databaseVersion.ValueInt.GetValueOrDefault();
            }
            catch (Exception)
            {
                return -1;
            }
        }

        #endregion


        #region Network

        /// <summary>
        /// Loads the full connectivity map once per call and reuses it for every consecutive node
        /// pair. The segments are added in the order of the input, so the result runs from the
        /// first node to the last. A null list throws at the loop.
        /// </summary>
        public List<EdgeInShortestPath> GetShortestPath(List<string> nodeMUIDs)
        {
            // Retrieve the connectivity list
            Dictionary<string, IConnections> linksWithDetails = GetConnectivity();
            // A new Dijkstra is made for each call and keeps no state between calls.
            Dijkstra shP = new Dijkstra();

            //Generate the list segment to connect nodes
            List<EdgeInShortestPath> resultList = new List<EdgeInShortestPath>();
            // Each path runs from the earlier node to the later one, so for nodes [A, B, C] the
            // searches are A to B, then B to C. Fewer than two nodes gives an empty list, and a
            // pair with no path adds nothing.
            for (int iNode = 1; iNode < nodeMUIDs.Count; iNode++)
            {
                List<EdgeInShortestPath> segment = shP.ShortestPath(nodeMUIDs[iNode - 1], nodeMUIDs[iNode], linksWithDetails);
                if (segment != null)
                    resultList.AddRange(segment);
            }

            return resultList;
        }

        /// <summary>
        /// Builds, for each link-type row, its end nodes, geometry, source table and the lists of
        /// links that touch it. For example, with L1 running A to B and L2 running B to C, L1 gets
        /// L2 in DownstreamLinks and L2 gets L1 in UpstreamLinks. A row with neither end node set
        /// never reaches the result.
        /// </summary>
        public Dictionary<string, IConnections> GetConnectivity(string[] connectivityTables=null)
        {
            string sWKBColumn = GetWKBColumnName();

            //For quick searching, dictionaries of links connected to a node (key) as to/from, UpstreamIds, DownstreamIds
            Dictionary<string, List<string>> dictAllLinksConUpstream = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            // dictAllLinksConDownstream maps a node to the links that start there, and
            // dictAllLinksConUpstream maps a node to the links that end there.
            Dictionary<string, List<string>> dictAllLinksConDownstream = new Dictionary<string, List<string>>(StringComparer.Ordinal);

            //Track the links in for a single node in a list for quick sort from/to, UpstreamIds, DownstreamIds and WKB
            Dictionary<string, Tuple<byte[], string>> wholeLinkTablesLinksFromToInWKB = new Dictionary<string, Tuple<byte[], string>>(StringComparer.Ordinal);
            Dictionary<string, Tuple<string, string>> wholeLinkTablesLinksFromTo = new Dictionary<string, Tuple<string, string>>(StringComparer.Ordinal);

            //Get connectivity matrix from Link, Weir, Pump, Orifice and Valve tables
            string[] tables = { "msm_Link", "msm_Pump", "msm_Weir", "msm_Orifice", "msm_Valve", "msm_CurbInlet" };
            // A supplied array replaces the default list entirely, so it must name every table
            // that should count.
            if (connectivityTables != null)
                tables = connectivityTables;

            foreach (string table in tables)
            {
                try
                {
                    // Column 3 is the geometry column whose name comes from GetWKBColumnName, and
                    // GetGeometryReadWKB reads it back as bytes.
                    ExecuteSqlReader(string.Format("SELECT MUID,_FromNodeID,_ToNodeID,{0} FROM {1} WHERE Active = 1", sWKBColumn, table));
                    while (Read())
                    {
                        //Get MUID, fromNodeID and toNodeID
                        string linkMUID = GetString(0);
                        string fromNode = GetString(1);
                        string ToNode = GetString(2);

                        // MUIDs must be unique across all the scanned tables; a repeat throws on
                        // Add, and the finally closes the reader.
                        wholeLinkTablesLinksFromToInWKB.Add(linkMUID, new Tuple<byte[], string>(GetGeometryReadWKB(3), table));
                        wholeLinkTablesLinksFromTo.Add(linkMUID, new Tuple<string, string>(fromNode, ToNode));

                        //Track links connecting to a node
                        if (!string.IsNullOrEmpty(fromNode))
                        {
                            // An empty or null node id is not indexed, so a dangling end never
                            // links to anything.
                            if (dictAllLinksConDownstream.ContainsKey(fromNode))
                                dictAllLinksConDownstream[fromNode].Add(linkMUID);
                            else
                                dictAllLinksConDownstream.Add(fromNode, new List<string> { linkMUID });
                        }
                        if (!string.IsNullOrEmpty(ToNode))
                        {
                            if (dictAllLinksConUpstream.ContainsKey(ToNode))
                                dictAllLinksConUpstream[ToNode].Add(linkMUID);
                            else
                                dictAllLinksConUpstream.Add(ToNode, new List<string> { linkMUID });
                        }
                    }
                }
                finally
                {
                    CloseSqlReader();
                }
            }

            //Store the connected 'Downstream' and 'Upstream' links for each link
            Dictionary<string, IConnections> linksWithLinksConnecting = new Dictionary<string, IConnections>(StringComparer.Ordinal);

            //Store the links(and connected 'Upstream' links) downstream of a link
            foreach (KeyValuePair<string, List<string>> kvp1 in dictAllLinksConUpstream)
            {
                // The key is the node at which every link in kvp1.Value ends, so the links that
                // start at that node lie downstream of each of them.
                string nodeMUIDDownStream = kvp1.Key;
                foreach (string sLinkMUID in kvp1.Value)
                {
                    if (!linksWithLinksConnecting.ContainsKey(sLinkMUID))
                    {
                        // The entry is created on first sight, and the second pass only adds to
                        // it, so a link seen in both passes keeps one Connections object.
                        linksWithLinksConnecting.Add(sLinkMUID, new Connections
                        {
                            DownstreamLinks = new List<string>(),
                            UpstreamLinks = new List<string>(),
                            WKB=wholeLinkTablesLinksFromToInWKB[sLinkMUID].Item1,
                            UpstreamNodeMUID = wholeLinkTablesLinksFromTo[sLinkMUID].Item1,
                            DownstreamNodeMUID = wholeLinkTablesLinksFromTo[sLinkMUID].Item2,
                            TableName = wholeLinkTablesLinksFromToInWKB[sLinkMUID].Item2
                        });
                    }

                    //link directly connected to current link downstream
                    if (dictAllLinksConDownstream.ContainsKey(nodeMUIDDownStream))
                    {
                        foreach (string sLinkMUIDDown in dictAllLinksConDownstream[nodeMUIDDownStream])
                            linksWithLinksConnecting[sLinkMUID].DownstreamLinks.Add(sLinkMUIDDown);
                    }

                    //link directly connected to current link upstream
                    foreach (string linkMUIDUp in kvp1.Value)
                    {
                        if(linkMUIDUp == sLinkMUID)
                            continue;
                        linksWithLinksConnecting[sLinkMUID].DownstreamLinks.Add(linkMUIDUp); 
                    }
                }
            }

            //Add connected links to current links upstream
            foreach (KeyValuePair<string, List<string>> kvp2 in dictAllLinksConDownstream)
            {
                // This is the node that the links of this entry start from.
                string nodeMUIDUpStream = kvp2.Key;
                foreach (string sLinkMUID in kvp2.Value)
                {
                    if (!linksWithLinksConnecting.ContainsKey(sLinkMUID))
                    {
                        linksWithLinksConnecting.Add(sLinkMUID, new Connections
                        {
                            DownstreamLinks = new List<string>(),
                            UpstreamLinks = new List<string>(),
                            WKB=wholeLinkTablesLinksFromToInWKB[sLinkMUID].Item1,
                            UpstreamNodeMUID = wholeLinkTablesLinksFromTo[sLinkMUID].Item1,
                            DownstreamNodeMUID = wholeLinkTablesLinksFromTo[sLinkMUID].Item2,
                            TableName = wholeLinkTablesLinksFromToInWKB[sLinkMUID].Item2
                        });
                    }
                    //link directly connected to current link downstream
                    if (dictAllLinksConUpstream.ContainsKey(nodeMUIDUpStream))
                    {
                        // Links that end at the node where this link starts become its upstream
                        // neighbours.
                        foreach (string linkMUIDUp in dictAllLinksConUpstream[nodeMUIDUpStream])
                            linksWithLinksConnecting[sLinkMUID].UpstreamLinks.Add(linkMUIDUp);
                    }
                    //link directly connected to current link upstream
                    foreach (string linkMUIDDown in kvp2.Value)
                    {
                        if (linkMUIDDown == sLinkMUID)
                            continue;
                        linksWithLinksConnecting[sLinkMUID].UpstreamLinks.Add(linkMUIDDown); 
                    }
                }
            }

            // The same link MUID may appear more than once in a list when two rows share an id
            // pair, since the lists are not deduplicated.
            return linksWithLinksConnecting;
        }

        /// <summary>
        /// Returns one entry per active link-type row, keyed by MUID, each holding that row's
        /// from-node and to-node in one-element lists. A list stays empty when its node id is null
        /// or empty. A MUID repeated across the tables throws on Add.
        /// </summary>
        public Dictionary<string, INetworkConnections> GetNetworkLinks(string sTable=null)
        {
            Dictionary<string, INetworkConnections> linksWithDetails = new Dictionary<string, INetworkConnections>();

            string[] tables = { "msm_Link", "msm_Pump", "msm_Weir", "msm_Orifice", "msm_Valve", "msm_CurbInlet" };
            // A given table name replaces the default list, so only that one table is read.
            if (sTable != null)
                tables = new[] { sTable };
            foreach (string table in tables)
            {
                string sSQL = "SELECT MUID,_FromNodeID,_ToNodeID FROM " + table + " WHERE Active = 1";
                ExecuteSqlReader(sSQL);
                try
                {
                    while (Read())
                    {
                        var connections = new NetworkConnections
                        {
                            DownstreamFeatures = new List<string>(),
                            UpstreamFeatures = new List<string>()
                            };
                        if (!string.IsNullOrEmpty(GetString(1)))
                            connections.DownstreamFeatures.Add(GetString(1));
                        if (!string.IsNullOrEmpty(GetString(2)))
                            connections.UpstreamFeatures.Add(GetString(2));

                        linksWithDetails.Add(GetString(0), connections);
                    }
                }
                finally
                {
                    CloseSqlReader();
                }
            }
            return linksWithDetails;
        }

        /// <summary>
        /// Builds a node-to-node map from every link-type table: for each node, DownstreamFeatures
        /// lists the nodes its outgoing links reach and UpstreamFeatures lists the nodes of its
        /// incoming links. For example, with links A to B, A to C and B to C, A gets [B, C] and
        /// null, B gets [C] and [A], and C gets null and [A, B].
        /// </summary>
        public Dictionary<string, INetworkConnections> GetNetworkNodes()
        {
            //Get connectivity matrix from Link, Weir, Pump, Orifice and Valve tables
            string[] tables = { "msm_Link", "msm_Pump", "msm_Weir", "msm_Orifice", "msm_Valve", "msm_CurbInlet"};

            //For quick searching, dictionaries of links connected to a node (key) as to/from, UpstreamIds, DownstreamIds
            Dictionary<string, List<string>> dictNodesInUpstreamLinks = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            Dictionary<string, List<string>> dictDownstreamLinksInSameNode = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            //Store the connected 'Downstream' and 'Upstream' links for each link
            Dictionary<string, INetworkConnections> nodesWithFeaturesConnecting = new Dictionary<string, INetworkConnections>(StringComparer.Ordinal);

            try
            {
                foreach (string table in tables)
                {
                    string sSQL = "SELECT MUID,_FromNodeID,_ToNodeID FROM " + table + " WHERE Active = 1";
                    ExecuteSqlReader(sSQL);
                    while (Read())
                    {
                        //Get MUID, fromNodeID and toNodeID
                        string node = GetString(1);
                        string nodeTo = GetString(2);
                        // The other end is added even when it is null or empty, so a link with no
                        // to-node puts a null or empty entry in the from-node's list.
                        if (!string.IsNullOrEmpty(node))
                        {
                            if (!dictDownstreamLinksInSameNode.ContainsKey(node))
                                dictDownstreamLinksInSameNode.Add(node, new List<string>());
                            // Parallel links between the same two nodes add the same neighbour
                            // twice.
                            dictDownstreamLinksInSameNode[node].Add(nodeTo);
                        }
                        if (!string.IsNullOrEmpty(nodeTo))
                        {
                            if (!dictNodesInUpstreamLinks.ContainsKey(nodeTo))
                                dictNodesInUpstreamLinks.Add(nodeTo, new List<string>());
                            dictNodesInUpstreamLinks[nodeTo].Add(node);
                        }
                    }

                    // Each table's reader is closed before the next query opens one; the finally
                    // covers an exception thrown partway through the loop.
                    CloseSqlReader();
                }

                // The first pass covers every node with an outgoing link, and the second adds
                // nodes that only receive links. A side with no entries is null rather than an
                // empty list.
                foreach (var sNodeMUIDDownStream in dictDownstreamLinksInSameNode)
                {
                    var nodeMUIDUp = sNodeMUIDDownStream.Key;
                    if (!nodesWithFeaturesConnecting.ContainsKey(nodeMUIDUp))
                    {
                        var connections = new NetworkConnections
                        {

                            DownstreamFeatures = dictDownstreamLinksInSameNode.ContainsKey(nodeMUIDUp)
                                ? dictDownstreamLinksInSameNode[nodeMUIDUp]
                                : null,
                            UpstreamFeatures = dictNodesInUpstreamLinks.ContainsKey(nodeMUIDUp)
                                ? dictNodesInUpstreamLinks[nodeMUIDUp]
                                : null,
                        };
                        // The lists are the working lists themselves, not copies, so changing one
                        // in the result also changes the list held by the map.
                        nodesWithFeaturesConnecting.Add(nodeMUIDUp, connections);
                    }
                }

                foreach (var sNodeMUIDDownStream in dictNodesInUpstreamLinks)
                {
                    var nodeMUIDUp = sNodeMUIDDownStream.Key;
                    if (!nodesWithFeaturesConnecting.ContainsKey(nodeMUIDUp))
                    {
                        var connections = new NetworkConnections
                        {
                            DownstreamFeatures = dictDownstreamLinksInSameNode.ContainsKey(nodeMUIDUp) ? dictDownstreamLinksInSameNode[nodeMUIDUp] : null,
                            UpstreamFeatures = dictNodesInUpstreamLinks.ContainsKey(nodeMUIDUp) ? dictNodesInUpstreamLinks[nodeMUIDUp] : null,
                        };
                        nodesWithFeaturesConnecting.Add(nodeMUIDUp, connections);
                    }
                }
            }
            finally
            {
                CloseSqlReader();
            }

            return nodesWithFeaturesConnecting;
        }

        /// <summary>
        /// Like GetNetworkNodes, but the lists hold link MUIDs rather than nodes. With L1 running A
        /// to B and L2 running B to C, B gets DownstreamFeatures [L2] and UpstreamFeatures [L1], A
        /// gets [L1] and null, and C gets null and [L2].
        /// </summary>
        public Dictionary<string, INetworkConnections> GetNetworkLinksFromNodes()
        {
            //Get connectivity matrix from Link, Weir, Pump, Orifice and Valve tables
            string[] tables = { "msm_Link", "msm_Pump", "msm_Weir", "msm_Orifice", "msm_Valve", "msm_CurbInlet" };

            //For quick searching, dictionaries of links connected to a node (key) as to/from, UpstreamIds, DownstreamIds
            Dictionary<string, List<string>> dictAllLinksInUpstream = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            Dictionary<string, List<string>> dictAllLinksInDownstream = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            //Store the connected 'Downstream' and 'Upstream' links for each link
            Dictionary<string, INetworkConnections> connectedFeatures = new Dictionary<string, INetworkConnections>(StringComparer.Ordinal);

            try
            {
                foreach (string table in tables)
                {
                    string sSQL = "SELECT MUID, _FromNodeID, _ToNodeID FROM " + table + " WHERE Active = 1";
                    ExecuteSqlReader(sSQL);
                    while (Read())
                    {
                        //Get MUID, fromNodeID and toNodeID
                        string node = GetString(0);
                        string nodeFrom = GetString(1);
                        string nodeTo = GetString(2);

                        //Track links connecting to a node
                        if (!string.IsNullOrEmpty(nodeFrom))
                        {
                            if (!dictAllLinksInDownstream.ContainsKey(nodeFrom))
                                dictAllLinksInDownstream.Add(nodeFrom, new List<string>());
                            // The variable named node holds the row's own MUID, which is what goes
                            // into both lists.
                            dictAllLinksInDownstream[nodeFrom].Add(node);
                        }
                        if (!string.IsNullOrEmpty(nodeTo))
                        {
                            if (!dictAllLinksInUpstream.ContainsKey(nodeTo))
                                dictAllLinksInUpstream.Add(nodeTo, new List<string>());
                            dictAllLinksInUpstream[nodeTo].Add(node);
                        }
                    }

                    CloseSqlReader();
                }
            }
            finally
            {
                CloseSqlReader();
            }

            //Store the connected 'Downstream' and 'Upstream' links for each link
            foreach (var sNodeMUIDDownStream in dictAllLinksInDownstream)
            {
                // Nodes with outgoing links come first, then the loop at the next block adds nodes
                // that only have incoming links; a side with no links is null.
                var MUIDDown = sNodeMUIDDownStream.Key;
                if (!connectedFeatures.ContainsKey(MUIDDown))
                {
                    var connections = new NetworkConnections
                    {
                        DownstreamFeatures = dictAllLinksInDownstream.ContainsKey(MUIDDown) ? dictAllLinksInDownstream[MUIDDown] : null,
                        UpstreamFeatures = dictAllLinksInUpstream.ContainsKey(MUIDDown) ? dictAllLinksInUpstream[MUIDDown] : null,
                    };
                    connectedFeatures.Add(MUIDDown, connections);
                }
            }

            foreach (var kvp2 in dictAllLinksInUpstream)
            {
                var MUIDUp = kvp2.Key;
                if (!connectedFeatures.ContainsKey(MUIDUp))
                {
                    var connections = new NetworkConnections
                    {
                        DownstreamFeatures = dictAllLinksInDownstream.ContainsKey(MUIDUp) ? dictAllLinksInDownstream[MUIDUp] : null,
                        UpstreamFeatures = dictAllLinksInUpstream.ContainsKey(MUIDUp) ? dictAllLinksInUpstream[MUIDUp] : null,
                    };
                    connectedFeatures.Add(MUIDUp, connections);
                }
            }

            return connectedFeatures;
        }   

        /// <summary>
        /// Reads one table and keys the result by each row's MUID. Each entry carries that row's
        /// from-node in DownstreamFeatures and its to-node in UpstreamFeatures. Both dictionaries
        /// get every MUID, so the lists are empty rather than null when a node id is missing.
        /// </summary>
        public Dictionary<string, INetworkConnections> GetNetworkNodes(string sTable)
        {
            //For quick searching, dictionaries of links connected to a node (key) as to/from, UpstreamIds, DownstreamIds
            Dictionary<string, List<string>> dictNodesInUpstreamLinks = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            Dictionary<string, List<string>> dictDownstreamLinksInSameNode = new Dictionary<string, List<string>>(StringComparer.Ordinal);
            Dictionary<string, INetworkConnections> nodesOfFeaturesConnecting = new Dictionary<string, INetworkConnections>(StringComparer.Ordinal);

            try
            {
                string sSQL = "SELECT MUID,_FromNodeID,_ToNodeID FROM " + sTable + " WHERE Active = 1";
                ExecuteSqlReader(sSQL);
                while (Read())
                {
                    //Get MUID, fromNodeID and toNodeID
                    string node = GetString(0);
                    string nodeFrom = GetString(1);
                    string nodeTo = GetString(2);

                    // A MUID that appears on several rows is not rejected: its nodes are appended
                    // to the same two lists.
                    if (!dictDownstreamLinksInSameNode.ContainsKey(node))
                        dictDownstreamLinksInSameNode.Add(node, new List<string>());
                    if (!string.IsNullOrEmpty(nodeFrom))
                    {
                        dictDownstreamLinksInSameNode[node].Add(nodeFrom);
                    }
                    if (!dictNodesInUpstreamLinks.ContainsKey(node))
                        dictNodesInUpstreamLinks.Add(node, new List<string>());
                    if (!string.IsNullOrEmpty(nodeTo))
                    {
                        dictNodesInUpstreamLinks[node].Add(nodeTo);
                    }
                }

                // The two dictionaries hold the same keys, so every entry is made here and the
                // second loop finds each key already present.
                foreach (var sNodeMUIDDownStream in dictDownstreamLinksInSameNode)
                {
                    var nodeMUIDUp = sNodeMUIDDownStream.Key;
                    if (!nodesOfFeaturesConnecting.ContainsKey(nodeMUIDUp))
                    {
                        var connections = new NetworkConnections
                        {
                            DownstreamFeatures = dictDownstreamLinksInSameNode.ContainsKey(nodeMUIDUp) ? dictDownstreamLinksInSameNode[nodeMUIDUp] : null,
                            UpstreamFeatures = dictNodesInUpstreamLinks.ContainsKey(nodeMUIDUp) ? dictNodesInUpstreamLinks[nodeMUIDUp] : null,
                        };
                        nodesOfFeaturesConnecting.Add(nodeMUIDUp, connections);
                    }
                }

                foreach (var kvp2 in dictNodesInUpstreamLinks)
                {
                    var nodeMUIDDown = kvp2.Key;
                    if (!nodesOfFeaturesConnecting.ContainsKey(nodeMUIDDown))
                    {
                        var connections = new NetworkConnections
                        {
                            DownstreamFeatures = dictDownstreamLinksInSameNode.ContainsKey(nodeMUIDDown) ? dictDownstreamLinksInSameNode[nodeMUIDDown] : null,
                            UpstreamFeatures = dictNodesInUpstreamLinks.ContainsKey(nodeMUIDDown) ? dictNodesInUpstreamLinks[nodeMUIDDown] : null,
                        };
                        nodesOfFeaturesConnecting.Add(nodeMUIDDown, connections);
                    }
                }
            }
            finally
            {
                CloseSqlReader();
            }
            return nodesOfFeaturesConnecting;
        }

        /// <summary>
        /// Hands this data source to OverviewFactory; a null table list is passed through
        /// unchanged.
        /// </summary>
        public void CreateOverview(int maxNumberOfRows, string[] connectivityTables = null)
        {
            OverviewFactory.CreateOverview(this, maxNumberOfRows, connectivityTables);
        }

        /// <summary>
        /// Assigns the data source and page size to MapExtentQuadTree before either build call. An
        /// empty or null table name builds for all tables, and a name builds for that one table.
        /// </summary>
        public void CreateMapExtentQuadTreeSplitInfo(Rectangle extent, int pageSize, string table = null)
        {
            MapExtentQuadTree.BaseDataSource = this;
            MapExtentQuadTree.PageSize = pageSize;
            if (String.IsNullOrEmpty(table))
                MapExtentQuadTree.CreateAllTableMapExtentQuadTree(extent);
            else
                MapExtentQuadTree.CreateTableMapExtentQuadTree(extent, table);
        }

        /// <summary>
        /// Only active rows count, so a MUID yields one entry as long as only one of its rows is
        /// active.
        /// </summary>
        public List<string> GetMUIDs(string tableName)
        {
            List<string> resultList = new List<string>();
            try
            {
                ExecuteSqlReader("SELECT MUID FROM " + tableName + " WHERE Active = 1");
                while (Read())
                    resultList.Add(GetString(0));
            }
            finally
            {
                CloseSqlReader();
            }
            return resultList;
        }

        /// <summary>
        /// Reads every row whatever its Active flag, and DISTINCT collapses a MUID that has rows in
        /// several alternatives to one entry.
        /// </summary>
        public List<string> GetMUIDsForAllAlternatives(string tableName)
        {
            List<string> resultList = new List<string>();
            try
            {
                ExecuteSqlReader("SELECT DISTINCT MUID FROM " + tableName);
                while (Read())
                    resultList.Add(GetString(0));
            }
            finally
            {
                CloseSqlReader();
            }
            return resultList;
        }

        /// <summary>
        /// Switches a table to an alternative. For example, with base rows M1 and M2 under AltID 0,
        /// and alternative 3 holding a copy of M1 and a deletion record for M2, the result is M1
        /// under 3 active, M1 under 0 inactive, and every row of M2 inactive.
        /// </summary>
        public void ActivateAlternative(string tableName, int altID)
        {
            // Activate all rows with the altID
            ExecuteSqlNonQuery("UPDATE " + tableName + " SET Active = 1 WHERE AltID = " + altID);

            // Get all MUIDs with the AltID. This is used to determine which active rows to deactivate.
            if (altID == 0)
            {
                // AltID 0 is handled apart from the others: every row of any other alternative is
                // deactivated, and the deletion table is not consulted.
                ExecuteSqlNonQuery("UPDATE " + tableName + " SET Active = 0 WHERE AltID <> " + altID);
                return;
            }

            // For a non-zero alternative, only MUIDs that the alternative holds are taken from
            // other alternatives, and rows of MUIDs it does not hold keep their current Active
            // flag.
            List<string> updated = new List<string>();
            try
            {
                ExecuteSqlReader("SELECT MUID FROM " + tableName + " WHERE AltID = " + altID);
                while (Read())
                    updated.Add(GetString(0));
            }
            finally
            {
                CloseSqlReader();
            }

            // Disable the active rows with same muids as the altID
            string whereContent = BuildWhereInContent("MUID", updated);
            // An empty IN content means the alternative has no rows, and the update is skipped.
            if (!string.IsNullOrEmpty(whereContent))
                ExecuteSqlNonQuery(string.Format("UPDATE {0} SET Active = 0 WHERE {1} AND AltID <> {2}", tableName, whereContent, altID));

            // Get all rows that are deleted in the alternative
            updated.Clear();
            try
            {
                // The table name goes in as a parameter here, while the AltID is formatted into
                // the SQL.
                string sql = string.Format("SELECT {0} FROM m_scenariomanagementdeletedrows WHERE AltID = {1} AND TableName = @TableName", "DeletedMUID", altID);
                ExecuteSqlReader(sql, new Dictionary<string, object> { { @"@TableName", tableName } });
                while (Read())
                {
                    updated.Add(GetString(0));
                }
            }
            finally
            {
                CloseSqlReader();
            }
            // This step comes last, so a MUID recorded as deleted ends inactive under every
            // alternative, including rows just activated above.
            whereContent = BuildWhereInContent("MUID", updated);

            // Deactive the active rows that are deleted in the alternative
            if(!string.IsNullOrEmpty(whereContent))
                ExecuteSqlNonQuery(string.Format("UPDATE {0} SET Active = 0 WHERE {1}", tableName, whereContent));
        }
        #endregion

        #region WildCard
        /// <summary>
        /// Turns a user filter into a LIKE pattern. Literal _ and % are escaped with a backslash
        /// first, then * becomes % and ? becomes _. For example, "ab_c*" becomes "ab\_c%", while
        /// "pipe", which has no wildcard, becomes "pipe%" and so matches as a prefix. A null or
        /// empty filter returns null.
        /// </summary>
        internal virtual string HandleWildCard(string filter)
        {
            if (String.IsNullOrEmpty(filter))
                return null;

            bool containsWildCard = filter.Contains("*") || filter.Contains("?");

            // Escaping has to come before the wildcard mapping; the other way round would also
            // escape the _ and % that * and ? had just produced.
            string value = filter.Replace("_", "\\_");
            value = value.Replace("%", "\\%");

            if (containsWildCard)
            {
                value = value.Replace('*', '%');
                value = value.Replace('?', '_');
            }
            else
            {
                value = value + "%";
            }

            return value;
        }
        #endregion

        #region Set Values
        /// <summary>
        /// Writes one column for a MUID under the current alternative of the table. When the active
        /// row already belongs to that alternative it is updated in place. Otherwise, with current
        /// alternative 2 and the active row under 0 for example, a row under 2 is inserted, the row
        /// under 0 is set inactive, and the value goes to the row under 2. Both branches return 1.
        /// </summary>
        public int SetValue(string tableName, string muid, string column, object value)
        {
            var currentAlternative = _scenarioManager.GetCurrentAlternative(tableName);
            var activeAltID = GetAlternativeIDForActiveRow(tableName, muid);

            if (activeAltID == currentAlternative.AltID)
                SetValueOfAlternative(tableName, muid, column, value, currentAlternative.AltID);
            else
            {
                InsertCopy(tableName, muid, currentAlternative.AltID);
                // The deactivation and the write share one command object; SetValueOfAlternative
                // receives it, and the using disposes it afterwards.
                using (var command = DbConnection.CreateCommand())
                {
                    SetValueOfAlternative(tableName, muid, "Active", 0, activeAltID, command);
                    SetValueOfAlternative(tableName, muid, column, value, currentAlternative.AltID, command);
                }
                return 1;
            }
            return 1;
        }

        /// <summary>
        /// Same copy-on-write steps as SetValue, but the write goes through
        /// SetGeometryOfAlternative, which converts the WKB bytes in the database using _SRID.
        /// </summary>
        public void SetGeometry(string tableName, string muid, byte[] geometry)
        {
            IAlternative currentAlternative = _scenarioManager.GetCurrentAlternative(tableName);
            int activeAltID = GetAlternativeIDForActiveRow(tableName, muid);

            if (activeAltID == currentAlternative.AltID)
                SetGeometryOfAlternative(tableName, muid, geometry, currentAlternative.AltID);
            else
            {
                InsertCopy(tableName, muid, currentAlternative.AltID);
                using (var command = DbConnection.CreateCommand())
                {
                    SetValueOfAlternative(tableName, muid, "Active", 0, activeAltID, command);
                    SetGeometryOfAlternative(tableName, muid, geometry, currentAlternative.AltID, command);
                }
            }
        }

        /// <summary>
        /// Same steps as SetValue for several columns. Each call here opens its own command, since
        /// none is shared.
        /// </summary>
        public virtual void SetValues(string tableName, string muid, Dictionary<string, object> valuePairs)
        {
            var currentAlternative = _scenarioManager.GetCurrentAlternative(tableName);
            var activeAltID = GetAlternativeIDForActiveRow(tableName, muid);

            if (activeAltID == currentAlternative.AltID)
                SetValuesOfAlternative(tableName, muid, valuePairs, currentAlternative.AltID);
            else
            {
                InsertCopy(tableName, muid, currentAlternative.AltID);
                SetValueOfAlternative(tableName, muid, "Active", 0, activeAltID);
                SetValuesOfAlternative(tableName, muid, valuePairs, currentAlternative.AltID);
            }
        }
        
        /// <summary>
        /// Writes the geometry under the current alternative, records that in the updated-fields
        /// table, and then passes it down the tree of child alternatives.
        /// </summary>
        private void SetGeometryInActiveAndChildAlternatives(string tableName, string muid, byte[] geometry, IAlternative currentAlternative)
        {
            SetGeometryOfAlternative(tableName, muid, geometry, currentAlternative.AltID);
            InsertIntoUpdatedFieldsTable(currentAlternative.AltID, tableName, "geometry", muid);
            SetGeometryInChildAlternatives(currentAlternative, tableName, muid, geometry);
        }

        private void SetGeometryInChildAlternatives(IAlternative currentAlternative, string tableName, string muid, byte[] geometry)
        {
            // The recursion stops at an alternative with no children.
            if (currentAlternative.Children.Count == 0)
                return;

            foreach (var alternative in currentAlternative.Children)
            {
                var childAlternative = (Alternative)alternative;
                // A child that has already recorded its own geometry change for this MUID keeps
                // it, and its subtree is not visited. For example, if alternative 1 has children
                // 2, which has changed the geometry, and 3, which has not, only 3 and its
                // descendants receive the new geometry.
                if (!FieldHasBeenUpdatedInAlternative(childAlternative.AltID, tableName, "geometry", muid))
                {
                    SetGeometryOfAlternative(tableName, muid, geometry, childAlternative.AltID);
                    InsertIntoUpdatedFieldsTable(childAlternative.AltID, tableName, "geometry", muid);
                    SetGeometryInChildAlternatives(childAlternative, tableName, muid, geometry);
                }
            }
        }

        protected virtual void SetGeometryOfAlternative(string tableName, string muid, byte[] geometry, int altID, IDbCommand command = null)
        {
            // Without a command a new one is created and disposed here. A passed-in command is
            // reused and left for the caller to dispose.
            if (command == null)
            {
                using (command = DbConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET geometry = {3}(@wkb, {1}) WHERE (MUID = @MUID AND AltID = {2})", tableName, _SRID, altID, GetGeomFromWKBFunction());
                    command.AddParameterWithValue(@"@MUID", muid);
                    command.AddParameterWithValue(@"@wkb", geometry);
                    command.ExecuteNonQuery();
                }
            }
            else
            {
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET geometry = {3}(@wkb, {1}) WHERE (MUID = @MUID AND AltID = {2})", tableName, _SRID, altID, GetGeomFromWKBFunction());
                // A shared command may still hold @MUID and other parameters from an earlier call,
                // so they are cleared before new ones are added.
                command.Parameters.Clear();
                command.AddParameterWithValue(@"@MUID", muid);
                command.AddParameterWithValue(@"@wkb", geometry);
                command.ExecuteNonQuery();
            }
        }

        public virtual void SetValuesOfActive(string tableName, string id, Dictionary<string, object> valuePairs)
        {
            if (valuePairs.Count == 0)
                return;

            using (var command = DbConnection.CreateCommand())
            {
                var myBuilder = new StringBuilder();
                myBuilder.Append(string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET ", tableName));
                int idx = 0;
                foreach (var valuePair in valuePairs)
                {
                    // The column name is lowercased but the parameter keeps the key's own case, so
                    // the two can differ in case.
                    string columnName = valuePair.Key.ToLower();
                    string parameterName = "@" + valuePair.Key;
                    myBuilder.Append(columnName + " = " + parameterName);
                    idx++;
                    // The separator is written after every pair except the last, counted against
                    // valuePairs.Count.
                    if (idx < valuePairs.Count)
                        myBuilder.Append(", ");

                    command.AddParameterWithValue(parameterName, valuePair.Value);
                }
                myBuilder.Append(" WHERE MUID = @WHERE_MUID");
                myBuilder.Append(" AND active=1");
                command.AddParameterWithValue(@"@WHERE_MUID", id);

                command.CommandText = myBuilder.ToString();
                command.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
