/*
 * Points a source object's connect line at a new location object as an undoable command. The
 * constructor reads the object's location type, which picks the location-id field through
 * LocateIdField, and rejects an empty target id. Execute creates a line from the object's first
 * vertex to the target's point when the object has none. Otherwise it moves the last vertex of the
 * first existing line and writes the new id to both the line and the object. First-run values are
 * kept in data-member fields so a redo reuses them, and UndoCore either deletes the created line
 * or restores the saved end point and ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using GeoAPI.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "UpdateConnectLineLocationValueChange",
        Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateConnectLineLocationValueChange : BaseDBCommand
    {
        /// <summary>
        /// The key is the location type read at construction, so the chosen field stays fixed for
        /// the command's life.
        /// </summary>
        private string LocateIdField => _connectLineMsmTable.SourceTable_LocationFields[_locationType];

        [DataMember] private string _muid;
        [DataMember] private string _connMUID;
        [DataMember] private readonly string _newToID;
        [DataMember] private string _oldToID;
        [DataMember] private Point2D _oldToLocation;
        [DataMember] private Point2D _newToLocation;
        /// <summary>
        /// Row built on the first run when no line existed; a redo inserts this same row again,
        /// keeping its MUID.
        /// </summary>
        [DataMember] private IMUData _newConnectionRowData;

        /// <summary>
        /// Set once a line has been inserted; it decides the UndoCore branch and the
        /// TableActionMuids report, and nothing here clears it.
        /// </summary>
        [DataMember]
        private bool _isInsertConn;

        [DataMember] private readonly string _toLocationTableName;
        [DataMember] private readonly int _locationType;
        [DataMember] private readonly string _connectLineTableName;
        [DataMember] private readonly string _connectLineSourceObjTableName;
        [DataMember] private byte[] _newConnLineGeom;

        private readonly IConnectLineTable _connectLineMsmTable;
        private IMUGeomTable ConnectLineSourceTable => (IMUGeomTable) _dataTables[_connectLineMsmTable.SourceTableName];

        public UpdateConnectLineLocationValueChange(IConnectLineTable table, string muid, string toLocationID) : base(table.DataTables)
        {
            _connectLineMsmTable = table;
            _connectLineTableName = table.TableName;
            _connectLineSourceObjTableName = table.SourceTableName;

            // The source table is looked up by name in the table collection, and a null result
            // throws here before any value is read.
            if (ConnectLineSourceTable == null)
            {
                throw new Exception("Table passed in is invalid.");
            }

            // A null location type becomes 1, which then selects the field that LocateIdField
            // returns.
            _locationType = ConnectLineSourceTable.GetInt(muid, _connectLineMsmTable.SourceTable_LocationTypeField) ?? 1;
            _muid = muid;

            if (string.IsNullOrEmpty(toLocationID))
            {
                throw new ArgumentException(Resources.Can_not_update_connection_line_to_a_empty_node, nameof(toLocationID));
            }

            _newToID = toLocationID;
        }

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            // Lines are matched by the source-object field holding the object's MUID.
            var connLineMuIds = _connectLineMsmTable.GetMUIDs(_connectLineMsmTable.SourceObjIdField, _muid);
            // A null result ends Execute with Status still Executing, so TableActionMuids then
            // returns null.
            if (connLineMuIds == null)
            {
                return;
            }

            if (connLineMuIds.Count == 0)
            {
                if (_newConnectionRowData != null)
                {
                    _connectLineMsmTable.Insert(_newConnectionRowData);
                }
                else
                {
                    // The new line starts at the object's first vertex; if the target has no point
                    // it ends there too, giving a two-vertex line of zero length.
                    var fromGeomPoint = ConnectLineSourceTable.GetGeometry(_muid)[0];
                    _newToLocation = _connectLineMsmTable.GetLocationObjGeomPoint(_newToID, _locationType) ??
                                     fromGeomPoint;
                    _newConnectionRowData = _connectLineMsmTable.CreateRowData(new List<Point2D> {fromGeomPoint, _newToLocation}, _muid, _newToID);
                    _connectLineMsmTable.Insert(_newConnectionRowData);
                    _connMUID = _newConnectionRowData.MUID;
                }

                // Written in both the redo and first-run cases, so the object always points at the
                // new target after an insert.
                ConnectLineSourceTable.SetValue(_muid, LocateIdField, _newToID);
                _isInsertConn = true;
                _status = UndoCommandStatus.Completed;

                return;
            }

            // Only the first matching line is rerouted.
            _connMUID = connLineMuIds[0];

            var oldGeom = _connectLineMsmTable.GetGeometry(_connMUID);
            if (oldGeom == null || oldGeom.Count == 0)
            {
                throw new Exception("Failed to update connection node. The geometry is invalid.");
            }

            // Old end point and old id are captured only on the first run, so after undo and redo
            // UndoCore still returns to the state before the first change.
            if (_oldToLocation == null)
            {
                _oldToLocation = oldGeom[oldGeom.Count - 1];
            }

            if (_newToLocation == null)
            {
                // Without a target point the end falls back to the first vertex: [(0,0),(5,5)]
                // becomes [(0,0),(0,0)].
                _newToLocation = _connectLineMsmTable.GetLocationObjGeomPoint(_newToID, _locationType)??oldGeom[0];
            }

            if (_oldToID == null)
            {
                _oldToID = ConnectLineSourceTable.GetString(_muid, LocateIdField);
            }

            oldGeom[oldGeom.Count - 1] = _newToLocation;
            if (_newConnLineGeom == null)
            {
                // Built once, this WKB is what TableActionMuids reports for the line.
                _newConnLineGeom = GeoAPIHelper.GetWKBLinePoints(oldGeom);
            }

            _connectLineMsmTable.SetGeometry(_connMUID, oldGeom);
            _connectLineMsmTable.SetValue(_connMUID, _connectLineMsmTable.LocationObjIdField, _newToID);
            ConnectLineSourceTable.SetValue(_muid, LocateIdField, _newToID);
            _status = UndoCommandStatus.Completed;
        }

        public override void UndoCore()
        {
            // Deletes the created row and blanks the object's location-id field instead of
            // restoring an earlier id.
            if (_isInsertConn)
            {
                _connectLineMsmTable.Delete(_newConnectionRowData);
                ConnectLineSourceTable.SetValue(_muid, LocateIdField, "");
            }
            else
            {
                List<Point2D> value = _connectLineMsmTable.GetGeometry(_connMUID);
                if (value == null || value.Count == 0)
                {
                    throw new Exception("Failed to undo update  connection node. The geometry is invalid.");
                }

                // Only the last vertex is put back; the line row itself stays in the table.
                value[value.Count - 1] = _oldToLocation;
                _connectLineMsmTable.SetGeometry(_connMUID, value);
                _connectLineMsmTable.SetValue(_connMUID, _connectLineMsmTable.LocationObjIdField, _oldToID);
                ConnectLineSourceTable.SetValue(_muid, LocateIdField, _oldToID);
            }

            _status = UndoCommandStatus.Undone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Null until the command has completed or been undone.
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Completed)
                {
                    return null;
                }

                // An inserted line is reported by its MUID and a rerouted one by its new WKB; both
                // reports carry the new id and are returned unchanged when Status is Undone.
                if (_isInsertConn)
                {
                    muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                    {
                        {
                            _connectLineSourceObjTableName, new List<CommandResultInfo>
                            {
                                new CommandResultInfo(DbAction.Updated, _muid, LocateIdField, _newToID)
                            }
                        },
                        {
                            _connectLineTableName, new List<CommandResultInfo>
                            {
                                new CommandResultInfo(DbAction.Inserted, _connMUID, null, null)
                            }
                        }
                    };
                }
                else
                {
                    muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                    {
                        {
                            _connectLineSourceObjTableName, new List<CommandResultInfo>
                            {
                                new CommandResultInfo(DbAction.Updated, _muid, LocateIdField, _newToID)
                            }
                        },
                        {
                            _connectLineTableName, new List<CommandResultInfo>
                            {
                                new CommandResultInfo(DbAction.Geometry, _connMUID, "geometry", _newConnLineGeom)
                            }
                        }
                    };
                }

                return muidsDictionary;
            }
        }
    }
}
