/*
 * Manages station points (m_Station) and keeps them in step with their connection lines in
 * m_StationCon. Validation checks that the LocationID and LocationType pair resolves to a geometry
 * point through the connect table. Edits to the coordinates, location fields or MUID are built as
 * commands that go through RelatedConnectTable or carry dependent-column maps, so the connection
 * line and any references follow the station. Deletes and renames carry maps naming StationId in
 * m_StationCon and MeasurementStationID in m_Measurement. Other column edits, and edits that
 * produce no specific command, fall back to the base implementation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using System.ComponentModel;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MStationTable : BaseTableGeometry<m_Station, GeometryPoint>
    {
        /// <summary>
        /// Looked up by name in DataTables on every access. The cast throws if that entry does not
        /// implement IConnectLineTable.
        /// </summary>
        private IConnectLineTable RelatedConnectTable
        {
            get { return (IConnectLineTable)DataTables["m_StationCon"]; }
        }

        public MStationTable()
        {
            _tableName = nameof(m_Station);

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            // GeomX and GeomY have no stored fields of their own. GetRow derives them from the
            // point in GeometryWKB, and setting them moves that point.
            _columns.Add(new ColumnDefinition("GeomX", Resources.X_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true, false, false));
            _columns.Add(new ColumnDefinition("GeomY", Resources.Y_coordinate, Resources.DataTable_Identification, DbType.Double, eumItem.eumIGeographicalCoordinate, false, true, false, false));  
            var modelConnectionGroup = Resources.MStationTable_Model_connection;
            _columns.Add(new ColumnDefinition(nameof(m_Station.LocationType), Resources.Location_type, modelConnectionGroup, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition(nameof(m_Station.LocationID), Resources.MStationTable_Location_ID, modelConnectionGroup, DbType.String, eumItem.eumIUndefined, false, false, false, false));             
            _columns.Add(new ColumnDefinition(nameof(m_Station.Chainage), Resources.Chainage, modelConnectionGroup, DbType.Int32, true, false));
            var descriptionGroup = Resources.DataTable_Description;
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, descriptionGroup, DbType.String, 256, false, false));
            _columns.Add(new ColumnDefinition(nameof(m_Station.DataSource), Resources.MStationTable_Data_Source, descriptionGroup, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition(nameof(m_Station.AssetName), Resources.Asset_ID, descriptionGroup, DbType.String, eumItem.eumIUndefined, false, false, false, false));    
            _columns.Add(new ColumnDefinition("BottomLevel", Resources.Bottom_level, descriptionGroup, DbType.Double, eumItem.eumIWaterLevel, false, false, false, false));
            _columns.Add(new ColumnDefinition(nameof(m_Station.Element_S), Resources.Status, descriptionGroup, ElementStatus.Active));
            _columns.Add(new ColumnDefinition(nameof(m_Station.SubModelNo), Resources.Model, descriptionGroup, NetworkModel.PrimaryModel));
            _columns.Add(new ColumnDefinition(nameof(m_Station.NetTypeNo), Resources.Network_type, descriptionGroup, NetworkType.SurfaceWater));
            // Records how many columns are built in, and sizes _currentRow.Data to exactly that
            // many cells.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.StationTableDisplayName; }
        }

        public override string TableDisplayName
        {
            get{ return Resources.StationTableDisplayName; }
        }

        protected override bool DoValidateRow(IMUData row)
        {
            // Rows that are not m_Station pass validation without any check.
            var data = row as m_Station;
            if (data == null)
                return true;

            var jsonErrorMessages = new Dictionary<string, string>();

            // The only rule checked is that the connect table can find a point for this id and
            // type. For example, type 3 maps to msm_Pump in MStationConnectTable's
            // LocationTableNames. A missing or unknown LocationID therefore fails validation.
            if (RelatedConnectTable.GetLocationObjGeomPoint(data.LocationID, data.LocationType) == null)
            {
                jsonErrorMessages.Add(nameof(data.LocationID), Resources.MStationTable_Invalid_locate_ID);
            }
           
            // Errors are stored under the station's MUID and keyed by field name. They are stored
            // only when at least one exists.
            if(jsonErrorMessages.Count > 0)
                validationInfo.Add(data.MUID, jsonErrorMessages);

            return jsonErrorMessages.Count == 0;
        }
        
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = (m_Station)msmData;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is passed together with the whole sequence, so an empty sequence
            // makes First throw.
            var data1 = data.First() as m_Station;
            return _dataTables.DataSourceBase.MultiInsert(data, data1);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Station_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            
            //Create Geometry WKB data as a single Point
            var extent = CurrentMapExtent;
            // The coordinate comes from the configured default, or 0 when there is none. A current
            // map extent overrides both with its upper right corner.
            var x = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomX") ?? 0.0;
            var y = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "GeomY") ?? 0.0;

            if (extent != null)
            {
                x = extent.UpperRightPoint.X;
                y = extent.UpperRightPoint.Y;
            }

            var point = new Point2D(x, y);
            // LocationType and Chainage take configured defaults, and LocationID is left unset. A
            // new station is therefore not yet linked to any model object.
            return new m_Station {MUID = muid, AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID, GeometryWKB = GeoAPIHelper.GetWKBPoint(point), 
                LocationType = AmeliaDefaultValues.GetDefaultValueInt(_tableName, nameof(m_Station.LocationType)), Chainage = AmeliaDefaultValues.GetDefaultValueInt(_tableName, nameof(m_Station.Chainage))};
        }

        public override IRowData GetRow(string muid)
        {
            var row = (m_Station)Get(muid, false, false, -1);
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            var point = GeoAPIHelper.GetPointFromWKB(row.GeometryWKB);
            // Coordinates are written as text in the current culture, the same culture
            // GetSetValueCommand uses to parse them back. A geometry that yields no point leaves
            // both cells null.
            _currentRow.Data[_columns.GetIndex("GeomX")] = point == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", point.X);
            _currentRow.Data[_columns.GetIndex("GeomY")] = point == null ? null : string.Format(CultureInfo.CurrentCulture, "{0}", point.Y);
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.LocationID))] = row.LocationID;
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.LocationType))] = Convert.ToString(row.LocationType);
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.Chainage))] = Convert.ToString(row.Chainage);
            // The stored bottom level is converted into the column's user unit and formatted as
            // text before it is placed in the grid.
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.BottomLevel))] = ((ColumnDefinition)_columns[nameof(m_Station.BottomLevel)]).GetValueInUserUnitAsString(row.BottomLevel, 4, null);
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.Element_S))] = Convert.ToString(row.Element_S);
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.SubModelNo))] = Convert.ToString(row.SubModelNo);
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.NetTypeNo))] = Convert.ToString(row.NetTypeNo);
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.DataSource))] = row.DataSource;
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.Description))] = row.Description;
            _currentRow.Data[_columns.GetIndex(nameof(m_Station.AssetName))] = row.AssetName;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // Two dependency maps are handed to DeleteCascade in different argument positions. The
            // first names StationId in m_StationCon, the last names MeasurementStationID in
            // m_Measurement, and the argument between them is null.
            var updateDependents = new Dictionary<string, IEnumerable<string>>
            {
                {
                    nameof(m_StationCon), 
                    new[] {"StationId"}
                }
            };

            var updateDepentToNull = new Dictionary<string, IEnumerable<string>>
            {
                {
                    "m_Measurement",
                    new[] {"MeasurementStationID"}
                }
            };

            var deleteCommand = new DeleteCascade(this, muid, updateDependents, null, updateDepentToNull);

            return deleteCommand;
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // Unlike the single delete, a null or empty list returns null before any command is
            // built.
            if (muids == null || muids.Count == 0)
                return null;

            var updateDependents = new Dictionary<string, IEnumerable<string>>
            {
                {
                    nameof(m_StationCon), 
                    new[] {"StationId"}
                }
            };

            var updateDepentToNull = new Dictionary<string, IEnumerable<string>>
            {
                {
                    "m_Measurement",
                    new[] {"MeasurementStationID"}
                }
            };

            // Uses the same two dependency maps as the single delete, applied to every muid in the
            // list.
            var deleteCommand = new MultiDeleteCascade(this, muids, updateDependents, null, updateDepentToNull);

            return deleteCommand;
        }

        public override IDBCommand GetUpdateGeomCommand(string muid, List<Point2D> geometry)
        {
            if (geometry == null || geometry.Count == 0)
                return null;

            // Only the first point is used. The move is built on the connect table rather than on
            // this table, so the connection line's endpoint moves with the station.
            return new MoveConnectLineSourceObj(RelatedConnectTable, muid, geometry[0]);
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;
            IDBCommand command = null;
            switch (column)
            {
                case "MUID":
                    // A rename is built only when the new MUID is free. If it is taken, command
                    // stays null and the request falls through to the base setter at the end.
                    if (!IsMUIDExist(newValue))
                    {
                        // A rename rewrites references in both StationId in m_StationCon and
                        // MeasurementStationID in m_Measurement.
                        var updateDependents = new Dictionary<string, IEnumerable<string>>
                        {
                            {
                                nameof(m_StationCon), new[] {"StationId"}
                            },
                            {
                                "m_Measurement", new[] {"MeasurementStationID"}
                            }
                        };
                        command = new RenameMuid(this, muid, newValue, updateDependents);
                    }
                    break;
                case "GeomX":
                    {
                        // coalescingValue carries the other coordinate, so X and Y can be set in
                        // one move. For GeomX, newValue is X and coalescingValue is Y: "10.5" and
                        // "20" give the point (10.5, 20).
                        if (!string.IsNullOrEmpty(coalescingValue))
                        {
                            double xValue2, yValue2;
                            if (!double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out xValue2) || !double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out yValue2))
                                throw new InvalidDataException("The node coordinate Y set to database is invalid");
                            command = new MoveConnectLineSourceObj(RelatedConnectTable, muid, new Point2D(xValue2, yValue2));
                            break;
                        }
                        // With no coalescing value, the stored Y of the first geometry point is
                        // kept and only X changes.
                        var geometry = GetGeometry(muid)[0];
                        double xValue;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out xValue))
                        {
                            command = new MoveConnectLineSourceObj(RelatedConnectTable, muid, new Point2D(xValue, geometry.Y));
                            break;
                        }
                        // An unparsable X throws instead of falling through to the base setter.
                        throw new InvalidDataException("The node coordinate X set to database is invalid");
                    }
                case "GeomY":
                    {
                        // The roles are swapped from GeomX: coalescingValue is the X coordinate
                        // and newValue is Y.
                        if (!string.IsNullOrEmpty(coalescingValue))
                        {
                            double xValue2, yValue2;
                            if (!double.TryParse(coalescingValue, NumberStyles.Float, CultureInfo.CurrentCulture, out xValue2) || !double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out yValue2))
                                throw new InvalidDataException("The node coordinate Y set to database is invalid");
                            command = new MoveConnectLineSourceObj(RelatedConnectTable, muid, new Point2D(xValue2, yValue2));
                            break;
                        }
                        // With no coalescing value, the stored X of the first geometry point is
                        // kept and only Y changes.
                        var geometry = GetGeometry(muid)[0];
                        double yValue;
                        if (double.TryParse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture, out yValue))
                        {
                            command = new MoveConnectLineSourceObj(RelatedConnectTable, muid, new Point2D(geometry.X, yValue));
                            break;
                        }
                        throw new InvalidDataException("The node coordinate Y set to database is invalid");
                    }
                case nameof(m_Station.LocationID):
                    {
                        // The new id is checked against the station's stored LocationType. If no
                        // object of that type has the id, command stays null and the call falls
                        // through to the base setter.
                        var locationType = GetInt(muid, "LocationType");
                        if (RelatedConnectTable.GetLocationObjGeomPoint(newValue, locationType) != null)
                        {
                            command = new UpdateConnectLineLocationValueChange(RelatedConnectTable, muid, newValue);
                        }
                        break;
                    }
                case nameof(m_Station.LocationType):
                    int value2;
                    int? newValue2 = null;
                    // Text that does not parse as an integer, including an empty value, is passed
                    // on as a null location type.
                    if (int.TryParse(newValue, out value2))
                        newValue2 = value2;
                    command = new UpdateConnectLineLocationTypeChange(RelatedConnectTable, muid, newValue2);
                    break;
            }
            // Any column without a case here, and any case that built no command, is handled by
            // the base implementation.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

    }
}
