/*
 * Maps pump-station connection records onto a three-column table (MUID, PumpStationID, PumpID)
 * built on the line-geometry base table; these records are lines linking a pump station to a pump.
 * GetRow copies a fetched record into the reused _currentRow buffer, and CreateRowData stamps each
 * new record with the current alternative. The two geometry updaters find connections by station
 * or pump ID, move the first or last vertex of each line to a new point, store the WKB and return
 * it by MUID. GetSetValueCommand sends edits of either ID column to dedicated commands once the
 * referenced MUID is found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    [Serializable()]
    public class MwPumpStationConnTable : BaseTableGeometry<mw_PumpStationConn, GeometryLine>, IMWPumpStationConnTable
    {
        /// <summary>
        /// The order in which columns are added fixes the indexes that GetRow later finds through
        /// Columns.GetIndex; all three are string columns with no EUM item.
        /// </summary>
        public MwPumpStationConnTable()
        {
            //Do not localize the table name otherwise the project will not load
            _tableName = "mw_PumpStationConn";

            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("PumpStationID", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("PumpID", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

        }

        public override string TableDisplayName
        {
            get
            {
                return Properties.Resources.PumpStationsConnTableDisplayName;
            }
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("PumpStationConn_");
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is used as is, so an empty string is kept; only a null
            // argument makes a new one, with the "PumpStationConn_" prefix.
            var muid = newMuid ?? CreateUniqueMuid();
            // AltID ties the new record to the alternative that the scenario manager reports as
            // current for this table when the record is created.
            return new mw_PumpStationConn()
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
            };
        }

        public override IRowData GetRow(string muid)
        {
            // _currentRow is a field reused by every call, so the object returned here is
            // overwritten by the next GetRow.
            mw_PumpStationConn pumpStationConnection = (mw_PumpStationConn)base.Get(muid, false, false);
            // When no record matches, the buffer is returned unchanged and still holds whatever
            // the previous call left in it.
            if (pumpStationConnection == null) //did not find row with that muid.
                return _currentRow;

            _currentRow.MUID = pumpStationConnection.MUID;
            _currentRow.Data[Columns.GetIndex("MUID")] = pumpStationConnection.MUID;
            _currentRow.Data[Columns.GetIndex("PumpStationID")] = Convert.ToString(pumpStationConnection.PumpStationID);
            _currentRow.Data[Columns.GetIndex("PumpID")] = Convert.ToString(pumpStationConnection.PumpID);


            // The filled buffer goes through FillRowValuesForUserDefinedColumns last, and that
            // method's result is what the caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// This is used for updating the geometry when the pump station was moved
        /// </summary>
        /// <param name="polyBasedMuid">MUID of the PumpStation</param>
        /// <param name="newCentroid">The new Geometry of the PumpStation</param>
        /// <returns>The updated geometries of the pump station connections by MUID</returns>
        public Dictionary<string, byte[]> UpdateGeomOnPolygonBasedEdit(string polyBasedMuid, Point2D newCentroid)
        {
            // A null centroid gives null rather than an empty dictionary, while a station with no
            // connections gives an empty dictionary.
            if (newCentroid == null) return null;

            var ret = new Dictionary<string, byte[]>();

            double itemX = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newCentroid.X);
            double itemY = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newCentroid.Y);

            // Single quotes in the MUID are doubled so it stays one SQL literal, e.g. A'B becomes
            // PumpStationID = 'A''B'; a null MUID matches rows whose ID is empty.
            string whereClause = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", "PumpStationID", (polyBasedMuid ?? string.Empty).Replace("'", "''"));
            Dictionary<string, byte[]> pumpStationConns = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereClause);
            foreach (var pumpStationConn in pumpStationConns)
            {
                var muid = pumpStationConn.Key;
                var geom = pumpStationConn.Value;
                var lineString = GeoAPIHelper.GetILineStringFromWKB(geom, false);
                // Index 0 is the station end of each connection line, and only that vertex moves,
                // so the pump end stays where it was.
                lineString.Coordinates[0] = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(itemX, itemY);

                // The edited line is encoded to WKB again and stored, and the same bytes go into
                // the result so the caller need not read them back.
                var newGeom = GeoAPIHelper.GetWKBILineString(lineString, false);
                //update the geometry
                _dataTables.DataSourceBase.SetGeometry(_tableName, muid, newGeom);
                // add the new geometry to the dictionary
                ret.Add(pumpStationConn.Key, newGeom);
            }

            return ret;
        }

        public Dictionary<string, byte[]> UpdateGeometryOnNodeMove(string pumpMUID, Point2D newNodePosition)
        {
            // This method is the pump-side mirror of the station update: it matches on PumpID and
            // moves the last vertex instead of the first.
            if (newNodePosition == null) return null;

            var ret = new Dictionary<string, byte[]>();

            double itemX = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newNodePosition.X);
            double itemY = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newNodePosition.Y);

            string whereClause = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", "PumpID", (pumpMUID ?? string.Empty).Replace("'", "''"));
            Dictionary<string, byte[]> pumpStationConns = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, whereClause);
            foreach (var pumpStationConn in pumpStationConns)
            {
                var muid = pumpStationConn.Key;
                var geom = pumpStationConn.Value;
                // NumPoints - 1 picks the end vertex whatever the vertex count; for example, a
                // three-point line has its index 2 replaced.
                var lineString = GeoAPIHelper.GetILineStringFromWKB(geom, false);
                //set the last one to be the node
                lineString.Coordinates[lineString.NumPoints - 1] = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(itemX, itemY);

                var newGeom = GeoAPIHelper.GetWKBILineString(lineString, false);
                //update the geometry
                _dataTables.DataSource.SetGeometry(_tableName, muid, newGeom);
                // add the new geometry to the dictionary
                ret.Add(pumpStationConn.Key, newGeom);
            }

            return ret;
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty MUID gives null without consulting the base class.
            if (string.IsNullOrEmpty(muid))
                return null;
            IDBCommand command = null;
            switch (column)
            {
                // A new station ID goes through UpdatePolyBasedConPolyID only if mw_PumpStation
                // holds that MUID; otherwise command stays null.
                case "PumpStationID":
                    if (_dataTables["mw_PumpStation"].IsMUIDExist(newValue))
                        command = new UpdatePolyBasedConPolyID(this, muid, newValue, "mw_PumpStation", "PumpStationID");
                    break;
                case "PumpID":
                    // Existence is checked in mw_Pump, and mw_Pump is the table name handed to
                    // the command.
                    if (_dataTables["mw_Pump"].IsMUIDExist(newValue))
                        command = new UpdatePolyBasedConToNetNode(this, muid, newValue, "mw_Pump", "PumpID");
                    break;
            }
            // Other columns, and IDs that failed the existence check, both fall through to the
            // base class command.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

    }


}
