/*
 * Manages the connection lines that link a station record to a model object, stored as
 * m_StationCon rows with MUID, StationId and LocationId. The constructor configures the base
 * connect-line class: it names the source table and its id fields, and gives two maps from a
 * location type number (1–6) to the station column and the model table that hold the target. New
 * rows get a short two-point placeholder line. Reading a row copies its fields into the shared
 * _currentRow buffer. Deleting lines also adds commands that clear LocationID in m_Station, and
 * all of these commands are collected into one command group.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.Dialogs;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MStationConnectTable : BaseTableConnectLine<m_StationCon>
    {
        public MStationConnectTable()
        {
            SourceTableName = nameof (m_Station);
            SourceObjIdField = "StationId";
            LocationObjIdField = "LocationId";
            SourceTable_LocationTypeField = "LocationType";

            // Every location type reads the target id from the same LocationID column on the
            // station table. The keys here must match the keys in LocationTableNames.
            SourceTable_LocationFields = new Dictionary<int, string>  // must be consistent with BaseTableGeometry -> LocationType column definition
            {
                {1, "LocationID"},
                {2, "LocationID"},
                {3, "LocationID"},
                {4, "LocationID"},
                {5, "LocationID"},
                {6, "LocationID"}
            };
            
            // Maps a location type number to the model table that holds the target object. For
            // example, a station with LocationType 4 is connected to an object in msm_Weir.
            LocationTableNames = new Dictionary<int, string>     // must be consistent with BaseTableGeometry -> LocationType column definition
            {
                {1, "msm_Node"},
                {2, "msm_Link"},
                {3, "msm_Pump"},
                {4, "msm_Weir"},
                {5, "msm_Orifice"},
                {6, "msm_Valve"}
            };

            _tableName = nameof(m_StationCon);
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("StationId", Resources.MStationConnectTable_Station_Id, Resources.MStationConnectTable_Station_Id, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("LocationId", Resources.MStationConnectTable_Location_Id, Resources.MStationConnectTable_Location_Id, DbType.String, eumItem.eumIUndefined, false, false, false, false));
        }

        public override string TableDisplayName
        {
            get { return Resources.StationConnTableDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = (m_StationCon)msmData;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is passed along with the whole sequence. An empty sequence makes
            // First throw, and the as cast gives null if that element is not an m_StationCon.
            var data1 = data.First() as m_StationCon;
            return _dataTables.DataSourceBase.MultiInsert(data, data1);

        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("StationConn_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();

            // Builds a one-unit horizontal placeholder line. With no map extent it runs from (0,0)
            // to (1,0). If the extent's upper right corner is (500, 200), it runs from (500,200)
            // to (501,200).
            var extent = CurrentMapExtent;
            var x = 0.0;
            var y = 0.0;
            if (extent != null)
            {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;
            }

            var geometry = new List<Point2D>
            {
                new Point2D(x, y), 
                new Point2D(x + 1, y)
            };

            return new m_StationCon
                       {
                           MUID = muid, 
                           AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID, 
                           GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geometry)
                       };
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        public override IRowData GetRow(string muid)
        {
            // When no row matches, _currentRow is returned as it is. It may still hold values from
            // an earlier lookup.
            var row = (m_StationCon)Get(muid, false, false, -1);
            if (row == null)
                return _currentRow;

            // _currentRow is one buffer reused by every GetRow call, so callers that keep the
            // result see it overwritten by the next call.
            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("StationId")] = row.StationId;
            _currentRow.Data[_columns.GetIndex("LocationId")] = row.LocationId;
            
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        internal override void SetSourceLocationData(IMUData rowData, string sourceObjId, string locationObjId)
        {
            // Writes both endpoint ids onto the row. The cast throws if the row is not an
            // m_StationCon.
            var data = (m_StationCon)rowData;

            data.StationId = sourceObjId;
            data.LocationId = locationObjId;
        }

        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // An empty or null point list yields no command at all.
            if (geometry == null || geometry.Count == 0)
                return null;

            return new UpdateGeom(this, muid, geometry);
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            var commandGroup = new CommandGroup(_dataTables, true);

            var command = base.GetDeleteCommand(muid);
            commandGroup.Add(command);

            //Set LocationID as string.Empty in m_Station table
            var updateDependents = new Dictionary<string, IEnumerable<string>>
            {
                {
                    nameof(m_Station), 
                    new[] {"LocationID"}
                }
            };

            // The location id is read now, while the commands are being built, before the delete
            // runs. A line with no location id needs nothing cleared in m_Station.
            var locationId = GetString(muid, "LocationId");
            if (!string.IsNullOrEmpty(locationId))
            {
                // The command receives the line's location id and the replacement value, but not
                // the station id.
                var updateOtherTablesCommand = new UpdateStringFieldsByValue(this, locationId, string.Empty, updateDependents);
                commandGroup.Add(updateOtherTablesCommand);
            }
            
            return commandGroup;
        }
        
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Adds one base multi-delete, then one clearing command for each muid whose location
            // id is non-empty. Two lines sharing a location id produce two identical clearing
            // commands.
            var commandGroup = new CommandGroup(_dataTables, true);

            var command = base.GetMultiDeleteCommand(muids);
            commandGroup.Add(command);

            var updateDependents = new Dictionary<string, IEnumerable<string>>
            {
                {
                    nameof(m_Station), 
                    new[] {"LocationID"}
                }
            };
            string locationId;
            foreach (var muid in muids)
            {                
                locationId = GetString(muid, "LocationId");
                if(!string.IsNullOrEmpty(locationId))
                {
                    var updateOtherTablesCommand = new UpdateStringFieldsByValue(this, locationId, string.Empty, updateDependents);
                    commandGroup.Add(updateOtherTablesCommand);
                }
            }
            
            return commandGroup;
        }
    }
}
