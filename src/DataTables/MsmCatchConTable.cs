/*
 * Manages catchment connections: each row is a line geometry whose first point follows the polygon
 * named by CatchID and whose last point follows either a node (TypeNo 1) or a link's midpoint
 * (TypeNo 2 or 3). The three interface methods query the rows tied to an edited polygon, node or
 * link, move the matching endpoint, write the new WKB back and return it keyed by MUID.
 * DoValidateRow and GetSetValueCommand keep the same rule: NodeID, LinkID and CatchID must name
 * existing rows in msm_Node, msm_Link and msm_Catchment. GetRow fills the shared _currentRow
 * buffer by column index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;  
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.LogServices;
using LANNOLOR.Generic.MikeZero;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmCatchConTable : BaseTableGeometry<msm_CatchCon, GeometryLine>, IMSMCatchConnTable
    {
        #region MsmCatchConTable

        public MsmCatchConTable()
        {
            _tableName = "msm_CatchCon";

            _columns.Add(new ColumnDefinition(
                "MUID",
                Resources.DataTable_ID,
                Resources.DataTable_Identification,
                DbType.String,
                (eumItem)999, false, false, false, false));
               
            _columns.Add(new ColumnDefinition(
                "CatchID",
                Resources.Catchment_ID,
                Resources.DataTable_Identification,
                DbType.String,
                (eumItem)999, false, false, false, false));  
  
            // TypeNo decides which reference counts: 1 uses NodeID, while 2 or 3 use LinkID, as
            // checked in DoValidateRow and GetSetValueCommand.
            _columns.Add(new ColumnDefinition(
                "TypeNo",
                Resources.DataTable_Type,
                Resources.Location,
                DbType.Int32,                
                true));            

            _columns.Add(new ColumnDefinition(
                "NodeID",
                Resources.Node_ID,
                Resources.Location,
                DbType.String,
                (eumItem)999, false, false, false, false));

            _columns.Add(new ColumnDefinition(
                "LinkID",
                Resources.Link_ID,
                Resources.Location,
                DbType.String,
                (eumItem)999, false, false, false, false));
            
            _columns.Add(new ColumnDefinition(
                "StartChainage",
                Resources.Start_chainage,
                Resources.Location,
                DbType.Double,
                (eumItem)100143, false, false, false, false));

            _columns.Add(new ColumnDefinition(
                "EndChainage",
                Resources.End_chainage,
                Resources.Location,
                DbType.Double,
                (eumItem)100143, false, false, false, false));

            _columns.Add(new ColumnDefinition(
                "NetTypeNo",
                Resources.Network_type,
                Resources.Boundary_type,
                DbType.Int32,
                true));
   
            _columns.Add(new ColumnDefinition(
                "RRFraction",
                Resources.MsmCatchConTable_RR_fraction,
                Resources.Boundary_type,
                DbType.Double,
                (eumItem)100239, false, false, false, false));

            _columns.Add(new ColumnDefinition(
                "PEFraction",
                Resources.MsmCatchConTable_PE_fraction,
                Resources.Boundary_type,
                DbType.Double,
                (eumItem)100239, false, false, false, false));

            // Counted after the last Add so all ten columns above are included.
            _columns.DefaultColumnCount = _columns.Count;
            // Shared buffer reused by GetRow; sized once here to the column count.
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // A direct cast, so any other row type throws InvalidCastException here rather than
            // reaching the data source.
            var sediementRow = (msm_CatchCon)msmData;

            _dataTables.DataSourceBase.Insert(sediementRow, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() requires at least one row; that row only selects the typed overload.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_CatchCon);
        }

        public override string Description
        {
            get { return Resources.CatchmentConnTableDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.CatchmentConnTableDisplayName; }
        }

        public override string CreateUniqueMuid()
        {
            // An empty prefix, so generated MUIDs carry no table-specific text.
            return CreateUniqueMuid(String.Empty);
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // The new line is placed at the upper-right corner of the current map extent, or at
            // the origin when there is none.
            var mapExtent = CurrentMapExtent;
            double location1X = 0, location1Y=0;
            
            if (mapExtent != null)
            {
                location1X = mapExtent.UpperRightPoint.X;
                location1Y = mapExtent.UpperRightPoint.Y;
            }

            // A two-point line one unit long pointing east; for an extent corner at (500, 200) it
            // runs from (500, 200) to (501, 200).
            var points2D = new List<Point2D> { new Point2D(location1X, location1Y), new Point2D(location1X + 1, location1Y) };

            // Attribute values come from per-table, per-column defaults, and AltID ties the row to
            // the current alternative.
            return new msm_CatchCon
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(points2D),
                TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                CatchID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "CatchID"),
                NodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "NodeID"),
                LinkID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "LinkID"),
                StartChainage =AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "StartChainage"),
                EndChainage = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "EndChainage"),
                RRFraction = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "RRFraction"),
                PEFraction = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "PEFraction"),
                NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NetTypeNo"),
            };
        }
        
#region IMSMCatchConnTable

        /// <summary>
        /// Updates the CatchCon geometry connected to the polygon based on polyBasedMuid.
        /// </summary>
        /// <param name="polyBasedMuid">MUID of the polygon based table</param>
        /// <param name="newCentroid">New Centroid after the polygon edited.</param>
        /// <returns>Updated Geometry</returns>
        public Dictionary<string, byte[]> UpdateGeomOnPolygonBasedEdit(string polyBasedMuid, Point2D newCentroid)
        {
            // A null centroid returns null rather than an empty dictionary, and nothing is
            // written.
            if (newCentroid == null) return null;
            var updatedGeometry = new Dictionary<string, byte[]>();
            // Coordinates are converted to SI units before being stored in the geometry.
            var newXLoc = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newCentroid.X);
            var newYLoc = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newCentroid.Y);

            //CatchID is the MUID of the polygon based table
            var condition = String.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", "CatchID", (polyBasedMuid ?? String.Empty).Replace("'", "''"));
            // The MUID is embedded in the WHERE text with each single quote doubled, so O'B
            // becomes 'O''B'; a null MUID is compared as an empty string.
            var projectedCatchCons = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, condition);

            foreach (var muidGeom in projectedCatchCons)
            {
                var muid = muidGeom.Key;
                var wkbLine = muidGeom.Value;

                //Update catchment conn geometry first point based on Polygon based centroid
                var lStr = GeoAPIHelper.GetILineStringFromWKB(wkbLine); ;
                // Only the first vertex moves; the node or link end and any vertices between keep
                // their positions.
                lStr.Coordinates[0] = new Coordinate(newXLoc, newYLoc);
                var newWKB = GeoAPIHelper.GetWKBILineString(lStr);
                // Each row is written to the data source as it is processed, and the same bytes go
                // into the returned map.
                _dataTables.DataSourceBase.SetGeometry(_tableName, muid, newWKB);
                updatedGeometry.Add(muidGeom.Key, newWKB);
            }

            return updatedGeometry;
        }


        /// <summary>
        /// Updates the CatchCon geometry endpoing based on the updated node move.
        /// </summary>
        /// <param name="nodeMUID">Node MUID</param>
        /// <param name="newNodePosition">New Node position</param>
        /// <returns>Updated Geometry</returns>
        public Dictionary<string, byte[]> UpdateGeometryOnNodeMove(string nodeMUID, Point2D newNodePosition)
        {
            // Same contract as the polygon update: a null position gives null and no writes.
            if (newNodePosition == null) return null;
            var updatedGeometry = new Dictionary<string, byte[]>();
            var newXLoc = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newNodePosition.X);
            var newYLoc = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newNodePosition.Y);

            // Only node-type connections are selected; for node N1 the filter reads NodeID = 'N1'
            // AND TypeNo = 1.
            var condition = String.Format(CultureInfo.InvariantCulture, "{0} = '{1}' AND {2} = 1", "NodeID", (nodeMUID ?? String.Empty).Replace("'", "''"), "TypeNo");
            var projectedCatchCons = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, condition);

            foreach (var muidGeom in projectedCatchCons)
            {
                var muid = muidGeom.Key;
                var wkbLine = muidGeom.Value;

                //Update node position based on Node endpoint move
                var lStr = GeoAPIHelper.GetILineStringFromWKB(wkbLine); ;                
                // The last vertex is replaced at index NumPoints - 1, which is index 1 for the
                // default two-point line.
                lStr.Coordinates[lStr.NumPoints - 1] = new Coordinate(newXLoc, newYLoc);                
                var newWKB = GeoAPIHelper.GetWKBILineString(lStr);
                _dataTables.DataSource.SetGeometry(_tableName, muid, newWKB);
                updatedGeometry.Add(muidGeom.Key, newWKB);

            }            

            return updatedGeometry;
        }

        /// <summary>
        /// Updates the CatchCon geometry endpoing based on the updated link midpoint.
        /// </summary>
        /// <param name="linkMUID">Link MUID</param>
        /// <returns>Updated Geometry</returns>
        public Dictionary<string, byte[]> UpdateGeometryOnLinkEdit(string linkMUID)
        {
            // The link table supplies the midpoint; a null midpoint ends the method before any
            // query or write.
            var midPoint = ((IMSMLinkTable) _dataTables["msm_Link"]).GetMidPoint(linkMUID);
            if (midPoint == null) return null;
            var updatedGeometry = new Dictionary<string, byte[]>();
            
            var newXLoc = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(midPoint.X);
            var newYLoc = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(midPoint.Y);

            // Both link-based types are selected, e.g. LinkID = 'L1' AND (TypeNo = 2 OR TypeNo =
            // 3) for link L1.
            var condition = String.Format(CultureInfo.InvariantCulture, "{0} = '{1}' AND ({2} = 2  OR {2} = 3)", "LinkID", (linkMUID ?? String.Empty).Replace("'", "''"), "TypeNo");
            var projectedCatchCons = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, condition);

            foreach (var muidGeom in projectedCatchCons)
            {
                var muid = muidGeom.Key;
                var wkbLine = muidGeom.Value;                

                var lStr = GeoAPIHelper.GetILineStringFromWKB(wkbLine); ;
                // As with node moves, only the last vertex changes, here to the link's midpoint in
                // SI units.
                lStr.Coordinates[lStr.NumPoints - 1] = new Coordinate(newXLoc, newYLoc);
                var newWKB = GeoAPIHelper.GetWKBILineString(lStr);
                _dataTables.DataSource.SetGeometry(_tableName, muid, newWKB);
                updatedGeometry.Add(muidGeom.Key, newWKB);
            }

            return updatedGeometry;
        }
        #endregion

        public override IRowData GetRow(string muid)
        {
            var row = (msm_CatchCon)Get(muid, false, false);
            // A missing MUID leaves the buffer as it was from the previous call.
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;

            index = _columns.GetIndex("TypeNo");
            // Reference IDs are copied as stored, while numeric fields go through their column
            // definitions for formatting.
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(row.TypeNo);

            index = _columns.GetIndex("CatchID");
            _currentRow.Data[index] = row.CatchID;
            
            index = _columns.GetIndex("NodeID");
            _currentRow.Data[index] = row.NodeID;

            index = _columns.GetIndex("LinkID");
            _currentRow.Data[index] = row.LinkID;

            index = _columns.GetIndex("StartChainage");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(row.StartChainage, 4);

            index = _columns.GetIndex("EndChainage");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(row.EndChainage, 4);

            index = _columns.GetIndex("RRFraction");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(row.RRFraction, 4);

            index = _columns.GetIndex("PEFraction");
            _currentRow.Data[index] = ((ColumnDefinition)_columns[index]).GetValueInUserUnitAsString(row.PEFraction, 4);

            // Only load the current value, the generic update tree will show the description from it
            index = _columns.GetIndex("NetTypeNo");
            // A NetTypeNo without a value yields empty text.
            _currentRow.Data[index] = row.NetTypeNo.ToString();

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override bool DoValidateRow(IMUData rowData)
        {
            var catchCon = rowData as msm_CatchCon;
            // Rows of any other type are not checked here and count as valid.
            if (catchCon == null)
                return true;

            // Collects one message per failing column so all problems for the row are reported
            // together.
            var messages = new Dictionary<string, string>();

            if (catchCon.TypeNo == 1)
            {
                if (string.IsNullOrEmpty(catchCon.NodeID) || !_dataTables["msm_Node"].IsMUIDExist(catchCon.NodeID))
                    messages.Add("NodeID", Resources.NodeID_is_invalid);
            }

            // Types other than 1, 2 and 3 skip both reference checks.
            if (catchCon.TypeNo == 2 || catchCon.TypeNo == 3)
            {
                if (string.IsNullOrEmpty(catchCon.LinkID) || !_dataTables["msm_Link"].IsMUIDExist(catchCon.LinkID))
                    messages.Add("LinkID", Resources.Link_ID_is_invalid);
            }

            // CatchID is required whatever the type.
            if (string.IsNullOrEmpty(catchCon.CatchID) || !_dataTables["msm_Catchment"].IsMUIDExist(catchCon.CatchID))
                messages.Add("CatchID", Resources.Catchment_ID_is_invalid);

            // For example, TypeNo 1 with an unknown NodeID and an empty CatchID records two
            // messages under the row's MUID and returns false.
            if (messages.Count > 0)
                validationInfo.Add(rowData.MUID, messages);

            return messages.Count == 0;
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty MUID returns null outright, without reaching the base command.
            if (string.IsNullOrEmpty(muid)) return null;

            IDBCommand command = null;
            int temp;
            // The stored TypeNo decides whether a NodeID or LinkID edit may use the
            // connection-specific command.
            int? typeNo = GetInt(muid, "TypeNo");
            switch (column)
            {
                case "CatchID":
                    // A CatchID that names no catchment leaves command null, so the value falls
                    // through to the base command at the end.
                    if (_dataTables["msm_Catchment"].IsMUIDExist(newValue))
                        command = new UpdatePolyBasedConPolyID(this, muid, newValue, "msm_Catchment", "CatchID");
                    break;
                case "NodeID":
                    // NodeID edits get the node command only on node-type rows with an existing
                    // target.
                    if (typeNo == 1 && _dataTables["msm_Node"].IsMUIDExist(newValue))
                        command = new UpdatePolyBasedConToNetNode(this, muid, newValue, "msm_Node", "NodeID");
                    break;
                case "LinkID":
                    if (typeNo == 2 || typeNo == 3)
                    {
                        if (_dataTables["msm_Link"].IsMUIDExist(newValue))
                            command = new UpdatePolyBasedConToNetLink(this, muid, newValue, "msm_Link", "LinkID");
                    }
                    break;
                // A type change goes through UpdateCatchConType only when the row already holds a
                // reference valid for the new type.
                case "TypeNo":
                    int? newTypeVal = null;
                   
                    // If parsing fails, TryParse sets temp to 0, which matches no branch below,
                    // and newTypeVal stays null.
                    if (Int32.TryParse(newValue, out temp))
                    {
                        newTypeVal = temp;
                    }
                    // The stored references are checked against the new type, not the old one.
                    string nodeMuid = GetString(muid, "NodeID");
                    string linkMuid = GetString(muid, "LinkID");
                    
                    // && binds tighter than ||, so this reads (new type 1 and NodeID exists) or
                    // (new type 2 or 3 and LinkID exists); switching a row to 2 while its LinkID
                    // names no link fails the test.
                    if ((temp == 1 && _dataTables["msm_Node"].IsMUIDExist(nodeMuid))
                        || (temp == 2 || temp == 3) && _dataTables["msm_Link"].IsMUIDExist(linkMuid))
                    {
                        command = new UpdateCatchConType(this, muid, newTypeVal);
                    }
                    break;
            }
            // Any case that built no command, and every other column, is handled by the base
            // table.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        #endregion

    }
}
