/*
 * Replaces one row's geometry with WKB built at construction, as an undoable command. Execute
 * saves the row's current WKB on its first run and writes the new bytes through the data source.
 * UndoCore writes the saved bytes back, and TableActionMuids reports the new WKB under the column
 * geometry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using GeoAPI.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "UpdateGeom", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateGeom : BaseDBCommand
    {
        [DataMember] private string _muid;
        [DataMember] private byte[] _newGeom;
        [DataMember] private byte[] _oldGeom;

        /// <summary>
        /// The table must be an IMUGeomTable or the constructor throws. A single vertex becomes a
        /// point even for a catchment table, a catchment table otherwise gets a polygon, and every
        /// other count becomes a line, so three vertices on a non-catchment table give a
        /// three-point line.
        /// </summary>
        public UpdateGeom(IMUTable table, string muid, List<Point2D> vertices) : base(table.DataTables)
        {
            _table = table;
            IMUGeomTable geomTable = table as IMUGeomTable;
            if (geomTable == null)
            {
                throw new Exception("Input db table is invalid");
            }

            _muid = muid;
            if (vertices.Count == 1)
            {
                _newGeom = GeoAPIHelper.GetWKBPoint(vertices[0]);
            }
            else if (table is IMSMCatchmentTable)
            {
                _newGeom = GeoAPIHelper.GetWKBPolygonPoints(vertices);
            }
            else
            {
                _newGeom = GeoAPIHelper.GetWKBLinePoints(vertices);
            }
        }

        public UpdateGeom(IMUTable table, string muid, IGeometry geom) : base(table.DataTables)
        {
            _table = table;
            IMUGeomTable geomTable = table as IMUGeomTable;
            if (geomTable == null)
            {
                throw new Exception("Input db table is invalid");
            }

            _muid = muid;
            // Only points, line strings and polygons are encoded; any other geometry leaves
            // _newGeom null.
            if (geom is IPoint)
            {
                _newGeom = GeoAPIHelper.GetWKBIPoint((IPoint) geom, true);
            }
            else if (geom is ILineString)
            {
                _newGeom = GeoAPIHelper.GetWKBILineString((ILineString) geom, true);
            }
            else if (geom is IPolygon)
            {
                _newGeom = GeoAPIHelper.GetWKBIPolygon((IPolygon) geom, true);
            }
        }


        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Null until completed or undone; after that it lists the new WKB, also when
                // Status is Undone.
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Completed)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    {
                        _table.TableName, new List<CommandResultInfo>
                        {
                            new CommandResultInfo(DbAction.Geometry, _muid, "geometry", _newGeom)
                        }
                    }
                };
                return muidsDictionary;
            }
        }

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            // Old bytes are read only on the first run, so after undo and redo UndoCore still
            // restores the geometry from before the first change.
            if (_oldGeom == null)
            {
                _oldGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _muid);
            }

            // Writes through the data source by table name and MUID rather than through the table
            // object.
            _dataTables.DataSourceBase.SetGeometry(_table.TableName, _muid, _newGeom);
            _status = UndoCommandStatus.Completed;
        }

        public override void UndoCore()
        {
            _dataTables.DataSourceBase.SetGeometry(_table.TableName, _muid, _oldGeom);
            _status = UndoCommandStatus.Undone;
        }
    }
}
