/*
 * Manages load points: point geometries carrying a load category, flow, units, a connection to a
 * node or to a link between chainages, and descriptive text. The constructor registers the columns
 * and sizes a reusable row buffer. CreateRowData places a new point at the upper-right corner of
 * the current map extent when one exists, otherwise at configured default coordinates or the
 * origin. GetRow converts a stored record to text, deriving X and Y from its WKB geometry and
 * converting flow, units and chainages into user units. Delete and rename pass the LoadPointId
 * column of msm_LoadPointConnection to their commands, and coordinate, node, link and
 * connection-type edits are turned into commands on that connection table; every other edit goes
 * to the base table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmLoadPointTable : BaseTableGeometry<msm_LoadPoint, GeometryPoint>
    {
        public MsmLoadPointTable()
        {
            _tableName = msm_LoadPoint.TableName;

            _columns.Add(new ColumnDefinition(
                "MUID",
                Resources.DataTable_ID,
                Resources.DataTable_Identification,
                DbType.String,
                eumItem.eumIItemUndefined));
            // GeomX and GeomY are not record properties; GetRow derives both from GeometryWKB, and
            // edits to them become move commands.
            _columns.Add(new ColumnDefinition(
                "GeomX",
                Resources.X_coordinate,
                Resources.DataTable_Identification,
                DbType.Double,
                eumItem.eumILocation,
                false, true));
            _columns.Add(new ColumnDefinition(
                "GeomY",
                Resources.Y_coordinate,
                Resources.DataTable_Identification,
                DbType.Double,
                eumItem.eumILocation,
                false, true));
            _columns.Add(new ColumnDefinition(
                "LoadCategoryNo",
                Resources.Load_category,
                Resources.Geometry,
                2));
            // Flow is tagged as a discharge and units as volume per area, and GetRow converts both
            // through their column definitions.
            _columns.Add(new ColumnDefinition(
                "LoadFlow",
                Resources.MsmLoadPointTable_Load_flow,
                Resources.Geometry,
                DbType.Double,
                eumItem.eumIDischarge));
            _columns.Add(new ColumnDefinition(
                "LoadUnits",
                Resources.MsmLoadPointTable_Load_units,
                Resources.Geometry,
                DbType.Double,
                eumItem.eumIVolumeLength2));
            _columns.Add(new ColumnDefinition("LoadConnectionTypeNo",
                Resources.MsmLoadPointTable_Load_connection_type,
                Resources.MsmLoadPointTable_Load_point_connection,
                DbType.Int32,
                true));
            _columns.Add(new ColumnDefinition(
                "NodeId",
                Resources.Node_ID,
                Resources.MsmLoadPointTable_Load_point_connection,
                DbType.String,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "LinkId",
                Resources.Link_ID,
                Resources.MsmLoadPointTable_Load_point_connection,
                DbType.String,
                eumItem.eumIItemUndefined));
            // Both chainages are tagged as chainage and converted the same way when displayed.
            _columns.Add(new ColumnDefinition(
                "StartChainage",
                Resources.Start_chainage,
                Resources.MsmLoadPointTable_Load_point_connection,
                DbType.Double,
                eumItem.eumIChainage));
            _columns.Add(new ColumnDefinition(
                "EndChainage",
                Resources.End_chainage,
                Resources.MsmLoadPointTable_Load_point_connection,
                DbType.Double,
                eumItem.eumIChainage));
            _columns.Add(new ColumnDefinition(
                "Description",
                Resources.DataTable_Description,
                Resources.DataTable_Description,
                DbType.String,
                255));
            _columns.Add(new ColumnDefinition(
                "DataSource",
                Resources.MsmLoadPointTable_Data_source,
                Resources.DataTable_Description,
                DbType.String,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "AssetName",
                Resources.Asset_ID,
                Resources.DataTable_Description,
                DbType.String,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "LoadOwner",
                Resources.MsmLoadPointTable_Load_owner,
                Resources.DataTable_Description,
                DbType.String,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "LoadLocation",
                Resources.MsmLoadPointTable_Load_location,
                Resources.DataTable_Description,
                DbType.String,
                eumItem.eumIItemUndefined));
            // The date is kept as a plain string column and shown exactly as stored.
            _columns.Add(new ColumnDefinition(
                "Date",
                Resources.MsmLoadPointTable_Date,
                Resources.DataTable_Description,
                DbType.String,
                eumItem.eumIItemUndefined));

            // This must run after the last column is added, because it records the count as it
            // stands at this point.
            _columns.DefaultColumnCount = _columns.Count; // _columns.Count is of all "visible" columns, no "hiddens" included

            // One string slot per column, filled by index in GetRow.
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast throws if the record is not an msm_LoadPoint.
            var msmLoadPoint = (msm_LoadPoint)msmData;
            _dataTables.DataSourceBase.Insert(msmLoadPoint, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() only supplies a typed sample for the data source overload and throws on an
            // empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LoadPoint);
        }

        public override string Description { get { return Resources.MsmLoadPointsTableDescription; } }

        public override string TableDisplayName { get { return Resources.LoadPointTableDisplayName; } }

        public override string CreateUniqueMuid()
        {
            // Passes the "Load_Point_" prefix to the base overload, which builds a MUID from it.
            return CreateUniqueMuid("Load_Point_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();

            // Defaults are read first and are overridden whenever a map extent exists; for
            // example, with an extent whose upper-right corner is (500, 800), the point goes to
            // (500, 800) whatever the defaults say. With no extent and no defaults, it goes to (0,
            // 0).
            Rectangle rectangle = CurrentMapExtent;
            double newX = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0;
            double newY = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0;

            if (rectangle != null)
            {
                newX = rectangle.UpperRightPoint.X;
                newY = rectangle.UpperRightPoint.Y;
            }
         
            // Connection IDs, chainages and text fields are not set here.
            return new msm_LoadPoint
                       {
                           MUID = muid,
                           AltID =
                               _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName)
                               .AltID,
                           GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(newX, newY)),
                           LoadCategoryNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LoadCategoryNo"),
                           LoadFlow =  AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "LoadFlow"),
                           LoadUnits = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "LoadUnits"),
                           LoadConnectionTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LoadConnectionTypeNo")
                       };
        }

        public override IRowData GetRow(string muid)
        {
            // Every call returns the same _currentRow instance, overwritten in place; on a miss it
            // still holds the previous row's values.
            var row = (msm_LoadPoint)Get(muid, false, false);

            // No row found
            if (row == null)
                return _currentRow;

            // Updates the current row
            Point2D point = GeoAPIHelper.GetPointFromWKB(row.GeometryWKB);

            // The point can be null, in which case both coordinate cells are set to null rather
            // than formatted.
            _currentRow.MUID = row.MUID;

            int columnIndex = _columns.GetIndex("MUID");
            _currentRow.Data[columnIndex] = row.MUID;

            columnIndex = _columns.GetIndex("GeomX");
            // Coordinates are formatted with CurrentCulture, the same culture GetSetValueCommand
            // parses with, so a value shown as "1234,5" under a comma-decimal culture parses back
            // unchanged.
            _currentRow.Data[columnIndex] = point == null ? null : String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", point.X);

            columnIndex = _columns.GetIndex("GeomY");
            _currentRow.Data[columnIndex] = point == null ? null : String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", point.Y);

            columnIndex = _columns.GetIndex("LoadCategoryNo");
            _currentRow.Data[columnIndex] = row.LoadCategoryNo.ToString();

            columnIndex = _columns.GetIndex("LoadFlow");
            // The stored value is converted through this column's own definition into the user's
            // unit as text, rather than printed raw.
            _currentRow.Data[columnIndex] = ((ColumnDefinition)_columns[columnIndex]).GetValueInUserUnitAsString(row.LoadFlow, 4);

            columnIndex = _columns.GetIndex("LoadUnits");
            _currentRow.Data[columnIndex] = ((ColumnDefinition)_columns[columnIndex]).GetValueInUserUnitAsString(row.LoadUnits, 4);

            columnIndex = _columns.GetIndex("LoadConnectionTypeNo");
            _currentRow.Data[columnIndex] = row.LoadConnectionTypeNo.ToString();

            columnIndex = _columns.GetIndex("NodeId");
            _currentRow.Data[columnIndex] = row.NodeId;

            columnIndex = _columns.GetIndex("LinkId");
            _currentRow.Data[columnIndex] = row.LinkId;

            columnIndex = _columns.GetIndex("StartChainage");
            _currentRow.Data[columnIndex] = ((ColumnDefinition)_columns[columnIndex]).GetValueInUserUnitAsString(row.StartChainage, 4);

            columnIndex = _columns.GetIndex("EndChainage");
            _currentRow.Data[columnIndex] = ((ColumnDefinition)_columns[columnIndex]).GetValueInUserUnitAsString(row.EndChainage, 4);

            columnIndex = _columns.GetIndex("Description");
            _currentRow.Data[columnIndex] = row.Description;

            columnIndex = _columns.GetIndex("DataSource");
            _currentRow.Data[columnIndex] = row.DataSource;

            columnIndex = _columns.GetIndex("AssetName");
            _currentRow.Data[columnIndex] = row.AssetName;

            columnIndex = _columns.GetIndex("LoadOwner");
            _currentRow.Data[columnIndex] = row.LoadOwner;

            columnIndex = _columns.GetIndex("LoadLocation");
            _currentRow.Data[columnIndex] = row.LoadLocation;

            columnIndex = _columns.GetIndex("Date");
            _currentRow.Data[columnIndex] = row.Date;
            
            // The fixed columns are filled first, then the base fills any user-defined columns on
            // the same buffer.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            // With no MUID there is nothing to delete, so no command is produced.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Tells the cascade command which column of msm_LoadPointConnection holds this table's
            // MUID.
            var dependentTables =
                new Dictionary<string, IEnumerable<string>>
                    {{msm_LoadPointConnection.TableName,new[] {"LoadPointId"}}};

            var command = new DeleteCascade(this, muid, dependentTables, null);

            return command;
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // The same dependency map as the single delete, applied to every MUID in the list.
            var dependentTables =
                new Dictionary<string, IEnumerable<string>>
                    {{msm_LoadPointConnection.TableName,new[] {"LoadPointId"}}};

            var command = new MultiDeleteCascade(this, muids, dependentTables, null);

            return command;
        }

        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            // Only the first point is used; a null or empty list gives no command.
            if (geometry == null || geometry.Count == 0)
                return null;

            // The move is issued through the connection-line table, so the point's connection line
            // follows the new position.
            return new MoveConnectLineSourceObj((IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid, geometry[0]);
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue,
            string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand command = null;
            // Read once before the switch; the NodeId and LinkId cases decide from it whether an
            // ID edit changes the connection.
            int? currentConnectionValue = GetInt(muid, "LoadConnectionTypeNo");

            switch (column)
            {
                case "MUID":
                    // The rename is built only when the new MUID is unused and carries the
                    // LoadPointId references in msm_LoadPointConnection along with it; otherwise
                    // the edit drops through to the base.
                    if (!this.IsMUIDExist(newValue))
                    {
                        var dependentTables =
                            new Dictionary<string, IEnumerable<string>>
                                {{msm_LoadPointConnection.TableName, new[] {"LoadPointId"}}};

                        command = new RenameMuid(this, muid, newValue, dependentTables);
                    }
                    break;
                case "GeomX":
                    // Without a coalescing value only X changes and Y is kept from the stored
                    // geometry; for example, a point at (10, 20) with newValue "15" moves to (15,
                    // 20). With a coalescing value, that value supplies Y, so "15" and "25" give
                    // (15, 25). Any parse failure throws InvalidDataException.
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var currentPosition = GetGeometry(muid)[0];
                        double newX;
                        if (double.TryParse(newValue, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.CurrentCulture,
                            out newX))
                        {
                            var moveConnectLook =
                                new MoveConnectLineSourceObj((IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid,
                                    new Point2D(newX, currentPosition.Y));
                            command = moveConnectLook;
                        }
                        else
                        {
                            throw new InvalidDataException(
                                Resources.MsmLoadPointTable_The_node_coordinate_X_set_to_database_is_invalid);
                        }
                    }
                    else
                    {
                        double newX, newY;
                        if (double.TryParse(newValue, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.CurrentCulture,
                            out newX)
                            &&
                            double.TryParse(coalescingValue, System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.CurrentCulture, out newY))
                        {
                            var moveConnectLook =
                                new MoveConnectLineSourceObj((IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid,
                                    new Point2D(newX, newY));
                            command = moveConnectLook;
                        }
                        else
                        {
                            throw new InvalidDataException(
                                Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                        }
                    }
                    break;
                case "GeomY":
                    // The mirror of GeomX: the coalescing value, when present, supplies X; for
                    // example, a point at (10, 20) with newValue "30" and no coalescing value
                    // moves to (10, 30).
                    if (string.IsNullOrEmpty(coalescingValue))
                    {
                        var currentPosition = GetGeometry(muid)[0];
                        double newY;
                        if (double.TryParse(newValue, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.CurrentCulture,
                            out newY))
                        {
                            var moveConnectLook =
                                new MoveConnectLineSourceObj((IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid,
                                    new Point2D(currentPosition.X, newY));
                            command = moveConnectLook;
                        }
                        else
                        {
                            throw new InvalidDataException(
                                Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                        }
                    }
                    else
                    {
                        double newX, newY;
                        if (double.TryParse(coalescingValue, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.CurrentCulture,
                            out newX)
                            &&
                            double.TryParse(newValue, System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.CurrentCulture, out newY))
                        {
                            var moveConnectLook =
                                new MoveConnectLineSourceObj((IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid,
                                    new Point2D(newX, newY));
                            command = moveConnectLook;
                        }
                        else
                        {
                            throw new InvalidDataException(
                                Resources.MsmLoadPointTable_The_node_coordinate_Y_set_to_database_is_invalid);
                        }
                    }
                    break;
                case "NodeId":
                    // A node ID change becomes a connection update only when the point is
                    // connected to a node and the new ID exists in msm_Node; otherwise command
                    // stays null and the base stores the value.
                    if (currentConnectionValue == (int)msm_LoadPointConnection.EnumIndex.ToNode &&
                        DataTables["msm_Node"].IsMUIDExist(newValue))
                    {
                        command = new UpdateConnectLineLocationValueChange(
                            (IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid, newValue);
                    }
                    break;
                case "LinkId":
                    // Accepted for either link-end connection type, and only if the new ID exists
                    // in msm_Link.
                    if ((currentConnectionValue == (int)msm_LoadPointConnection.EnumIndex.ToLinkEnd ||
                         currentConnectionValue == (int)msm_LoadPointConnection.EnumIndex.ToLinkStart) &&
                        DataTables["msm_Link"].IsMUIDExist(newValue))
                    {
                        command = new UpdateConnectLineLocationValueChange(
                            (IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid, newValue);
                    }
                    break;
                case "LoadConnectionTypeNo":
                    int newLoadConnectionTypeNo;
                    int? updatedValue = null;

                    // When parsing fails, int.TryParse leaves the number at 0 and updatedValue
                    // stays null.
                    if (int.TryParse(newValue, out newLoadConnectionTypeNo))
                    {
                        updatedValue = newLoadConnectionTypeNo;
                    }

                    // The stored IDs are read so the new type is only applied when it has an
                    // existing target, a node for ToNode and a link for either link type.
                    string currentNodeId = GetString(muid, "NodeId");
                    string currentLinkId = GetString(muid, "LinkId");

                    //If the contains a valid Node id or link id, then update the connection type
                    if ((newLoadConnectionTypeNo == (int)msm_LoadPointConnection.EnumIndex.ToNode &&
                         DataTables["msm_Node"].IsMUIDExist(currentNodeId))
                        ||
                        ((newLoadConnectionTypeNo == (int)msm_LoadPointConnection.EnumIndex.ToLinkStart
                          || newLoadConnectionTypeNo == (int)msm_LoadPointConnection.EnumIndex.ToLinkEnd)
                         && DataTables["msm_Link"].IsMUIDExist(currentLinkId)
                        ))
                    {
                        // The change command receives the nullable parsed value, not the raw text.
                        command = new UpdateConnectLineLocationTypeChange(
                            (IConnectLineTable)DataTables[msm_LoadPointConnection.TableName], muid, updatedValue);
                    }
                    break;
            }
            // Any edit that produced no command above, including rejected IDs or types, is handled
            // by the base implementation.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);

        }
    }
}
