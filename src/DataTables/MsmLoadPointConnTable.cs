using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation.Default;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Properties;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// The Mike+ msm_LoadPointConnection table.
    /// </summary>
    [DataContract]
    [DataTableType(DataTableContainer.eDataTableType.Document)]
    [DataTableImmutable]
    public class MsmLoadPointConnTable : BaseTableConnectLine<msm_LoadPointConnection>
    {
        public MsmLoadPointConnTable()
        {
            // fields for connections and geometry
            SourceTableName = "msm_LoadPoint";
            // The source load point stores its target in NodeId or LinkId depending on
            // LoadConnectionTypeNo; both maps below must list the same type keys so a type
            // resolves to both a field and a table.
            SourceObjIdField = "LoadPointId";
            LocationObjIdField = "LocationId";
            SourceTable_LocationTypeField = "LoadConnectionTypeNo";
            SourceTable_LocationFields = new Dictionary<int, string>
            {
                {(int) msm_LoadPoint.TypeEnum.Node, "NodeId"},
                {(int) msm_LoadPoint.TypeEnum.Link, "LinkId"},
                {(int) msm_LoadPoint.TypeEnum.LinkCoordinates, "LinkId"}
            };
            // Link and LinkCoordinates both point at msm_Link, so a coordinate-placed load point
            // still connects to a whole link record.
            LocationTableNames = new Dictionary<int, string>
            {
                {(int) msm_LoadPoint.TypeEnum.Node, "msm_Node"},
                {(int) msm_LoadPoint.TypeEnum.Link, "msm_Link"},
                {(int) msm_LoadPoint.TypeEnum.LinkCoordinates, "msm_Link"},
            };


            _tableName = "msm_LoadPointConnection";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LoadPointId", Resources.MsmLoadPointConnTable_Load_point_ID, Resources.MsmLoadPointConnTable_Load_point_ID, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LocationId", Resources.MsmLoadPointConnTable_Location_Id, Resources.MsmLoadPointConnTable_Load_point_ID, DbType.String, eumItem.eumIItemUndefined));
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        /// <value>The table display name.</value>
        public override string TableDisplayName
        {
            get
            {
                return Resources.LoadPointConnTableDisplayName;
            }
        }

        /// <summary>
        /// Inserts the specified MSM data.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // A direct cast is used, so passing another record type throws rather than inserting
            // null.
            var data = (msm_LoadPointConnection)msmData;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LoadPointConnection);
        }

        /// <summary>
        /// Creates an unique MUID.
        /// </summary>
        /// <returns>
        /// System.String.
        /// </returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("LoadPointConn_");
        }

        /// <summary>
        /// Creates a new IMUData object on the current scenario/alternative.
        /// The IMUData object is in memory only, and therefore does not existing in the model before a call to a "Save".
        /// </summary>
        /// <param name="newMuid">The new ModelObject ID.</param>
        /// <returns>IMUData object</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // If newMuid is null (not supplied), then a new (unique) MIKE URBAN ID (MUID) is created.
            var tmpMuid = newMuid ?? CreateUniqueMuid();

            // Geometry comes from the current map extent:
            var ext = CurrentMapExtent;
            // Without a map extent the line starts at the origin; with one it starts at the
            // upper-right corner of the view so the new line is placed at a visible edge.
            var x = 0.0;
            var y = 0.0;
            if (ext != null)
            {
                x = ext.UpperRightPoint.X;
                y = ext.UpperRightPoint.Y;
            }

            // A line needs two points; the second is one map unit to the right, for example (100,
            // 50) to (101, 50), giving a short placeholder until the user draws the real
            // connection.
            var coords = new List<Point2D>
            {
                new Point2D(x, y),
                new Point2D(x + 1, y),
            };

            return new msm_LoadPointConnection()
            {
                MUID = tmpMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(coords),
            };
        }


        /// <summary>
        /// In addition to always being valid, this table will not be validated at all.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidationRequired()
        {
            return false;
        }

        /// <summary>
        /// Gets a row in the database by muid.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData object, or null if no row with the given muid.</returns>
        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_LoadPointConnection;

            if (data == null)
            {
                return null;
            }

            _currentRow.MUID = data.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;

            _currentRow.Data[_columns.GetIndex("LoadPointId")] = data.LoadPointId;
            _currentRow.Data[_columns.GetIndex("LocationId")] = data.LocationId;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        internal override void SetSourceLocationData(IMUData rowData, string sourceObjId, string locationObjId)
        {
            var connection = (msm_LoadPointConnection)rowData;
            connection.LoadPointId = sourceObjId;
            connection.LocationId = locationObjId;
        }

        /// <summary>
        /// Gets the update geom command. override to save the connection location type
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="geometry">The geometry.</param>
        /// <returns></returns>
        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // Null or empty geometry yields no command, so callers must handle a null return.
            if (geometry == null || geometry.Count == 0)
            {
                return null;
            }

            // update data

            return new UpdateGeom(this, muid, geometry);
        }

        /// <summary>
        /// Gets the delete command. Deletes also any values of the connected object.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns></returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // Returning null for an empty id means no command is queued and nothing is cleared in
            // msm_LoadPoint.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            // Grouping the row delete with the reference clear lets both be applied and undone as
            // one step.
            var commandGroup = new CommandGroup(_dataTables, true);

            var delCommand = base.GetDeleteCommand(muid);
            commandGroup.Add(delCommand);

            // remove reference from the source table
            var sourceTableNames = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_LoadPoint", new[]{"NodeId", "LinkId"}},
            };

            // LocationId is read before the group runs, while the row still exists; reading it
            // after the delete would find nothing to clear.
            var locationId = GetString(muid, "LocationId");
            UpdateStringFieldsByValue removeRefCommand;
            if (!String.IsNullOrEmpty(locationId))
            {
                // Every NodeId or LinkId in msm_LoadPoint equal to this location is set to empty,
                // so other load points pointing at the same node or link are cleared too.
                removeRefCommand = new UpdateStringFieldsByValue(this, locationId, String.Empty, sourceTableNames);
                commandGroup.Add(removeRefCommand);
            }

            return commandGroup;
        }

        /// <summary>
        /// Gets the delete command for multiple objects specified in the muids list.
        /// </summary>
        /// <param name="muids"></param>
        /// <returns></returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // remove object and connection
            var commandGroup = new CommandGroup(_dataTables, true);

            var delCommand = base.GetMultiDeleteCommand(muids);
            commandGroup.Add(delCommand);

            // remove reference from the source table
            var sourceTableNames = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_LoadPoint", new[]{"NodeId", "LinkId"}},
            };

            // Each id is looked up one at a time before the group executes, and ids with no
            // location add no clear command; duplicate locations add repeated clear commands.
            foreach (var muid in muids)
            {
                var locationId = GetString(muid, "LocationId");
                if (!String.IsNullOrEmpty(locationId))
                {
                    var removeRefCommand = new UpdateStringFieldsByValue(this, locationId, String.Empty, sourceTableNames);
                    commandGroup.Add(removeRefCommand);
                }
            }

            return commandGroup;
        }
    }
}
