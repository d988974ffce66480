/*
 * Switches a source object's location type as an undoable command and keeps its connect line in
 * step with the change. Execute writes the new type and finds the first connect line whose
 * source-object field holds the object's MUID. With a shared location-id field it deletes that
 * line and clears the object's location-id field; otherwise it moves the line's last vertex to the
 * new location object's point. Values read on the first run are kept in data-member fields, so a
 * redo after UndoCore reuses them and UndoCore can put back the old type, row, geometry and id.
 * TableActionMuids reports what was written once Status is Completed or Undone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "UpdateConnectLineLocationTypeChange", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateConnectLineLocationTypeChange : BaseDBCommand
    {
        /// <summary>
        /// Holds the row removed in the shared-location-id branch; the field is not a data member
        /// and is carried through serialization by the property below.
        /// </summary>
        private IMUData _oldConnectionRowData;

        /// <summary>
        /// Exposes the removed row as mu_Base for the data contract; the getter casts, so a stored
        /// row of another type throws InvalidCastException when it is read.
        /// </summary>
        [DataMember]
        private mu_Base OldConnectionRowData {
            get => (mu_Base) _oldConnectionRowData;
            set => _oldConnectionRowData = value;
        }

        [DataMember] private string _sourceObjMuid;
        [DataMember] private string _connMUID;
        /// <summary>
        /// Null is allowed and is written as-is into the source object's location-type field.
        /// </summary>
        [DataMember] private readonly int? _sourceObjNewLocationType;
        [DataMember] private int? _oldType;
        [DataMember] private Point2D _oldLocation;
        [DataMember] private Point2D _newLocation;

        [DataMember] private readonly string _connectLineTableName;
        [DataMember] private readonly string _connectLineSourceTableName;
        [DataMember] private readonly string _locationTypeField;
        [DataMember] private readonly string _connLineLocationObjIdField;
        [DataMember] private readonly string _sourceTableLocationObjIdField;
        [DataMember] private string _newLocationId;
        [DataMember] private string _oldLocationId;
        [DataMember] private byte[] _newConnLineGeom;
        [DataMember] private bool _isSharedLocationIdField;

        /// <summary>
        /// Not a data member, so deserialization does not restore it, yet every table access in
        /// Execute and UndoCore goes through it.
        /// </summary>
        private readonly IConnectLineTable _connectLineMsmTable;

        /// <summary>
        /// Resolved by name from the shared table collection on each use rather than cached.
        /// </summary>
        private IMUGeomTable ConnectLineSourceTable => (IMUGeomTable)_dataTables[_connectLineMsmTable.SourceTableName];

        public UpdateConnectLineLocationTypeChange(IConnectLineTable table, string sourceObjMuid, int? sourceObjNewLocationType) : base(table.DataTables)
        {
            _connectLineMsmTable = table;
            _connectLineTableName = table.TableName;
            _connectLineSourceTableName = table.SourceTableName;

            _locationTypeField = _connectLineMsmTable.SourceTable_LocationTypeField;
            _connLineLocationObjIdField = _connectLineMsmTable.LocationObjIdField;
            // Takes the value of the first entry of the source table's location fields; First()
            // throws InvalidOperationException if there are none.
            _sourceTableLocationObjIdField = _connectLineMsmTable.SourceTable_LocationFields.First().Value;

            _isSharedLocationIdField = _connectLineMsmTable.IsSharedLocationIdField;
            _sourceObjMuid = sourceObjMuid;
            _sourceObjNewLocationType = sourceObjNewLocationType;
        }

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;

            // Read only once, so on a redo the field still holds the type from before the first
            // change rather than the value this command wrote.
            if (!_oldType.HasValue) {
                _oldType = ConnectLineSourceTable.GetInt(_sourceObjMuid, _connectLineMsmTable.SourceTable_LocationTypeField);
            }
            // The type is written before any connect line is looked up, so an object with no line
            // still gets the new type.
            ConnectLineSourceTable.SetValue(_sourceObjMuid, _connectLineMsmTable.SourceTable_LocationTypeField, _sourceObjNewLocationType);

            // _connMUID is kept after undo, so a redo works on the same line instead of searching
            // again.
            if (string.IsNullOrEmpty(_connMUID))
            {
                var connLineMuIds = _connectLineMsmTable.GetMUIDs(_connectLineMsmTable.SourceObjIdField, _sourceObjMuid);
                if (connLineMuIds.Count == 0)
                {
                    // this node is not conected to a line, nothing we need to do
                    _status = UndoCommandStatus.Completed;
                    return;
                }

                // Only the first matching line is changed; any further lines for the same object
                // are left as they are.
                _connMUID = connLineMuIds[0];
            }

            var oldGeom = _connectLineMsmTable.GetGeometry(_connMUID);
            if (oldGeom == null || oldGeom.Count == 0)
            {
                throw new Exception("Failed to update connection line's node. The geometry is invalid.");
            }

            // _oldLocation acts as the first-run marker for both the old end point and the old
            // location id.
            if (_oldLocation == null)
            {
                _oldLocation = oldGeom[oldGeom.Count - 1];
                _oldLocationId = _connectLineMsmTable.GetString(_connMUID, _connectLineMsmTable.LocationObjIdField);
            }

            // With a shared location-id field the line is removed entirely rather than rerouted,
            // and the object's own location-id field is set to null.
            if (_connectLineMsmTable.IsSharedLocationIdField)
            {
                // The full row is kept so UndoCore can insert it again.
                _oldConnectionRowData = _connectLineMsmTable.Get(_connMUID);
                _connectLineMsmTable.Delete(_oldConnectionRowData);

                ConnectLineSourceTable.SetValue(_sourceObjMuid, _connectLineMsmTable.SourceTable_LocationFields.First().Value, null);

            }
            else
            {
                // The new id and point are looked up only once; if the location object has no
                // point, the old end point is kept.
                if (_newLocation == null)
                {
                    //New value was updated in service, we need update it with MU table. When undo & redo, this field will stay.
                    _newLocationId = _connectLineMsmTable.GetLocationObjId(_sourceObjMuid, _sourceObjNewLocationType);
                    _newLocation = _connectLineMsmTable.GetLocationObjGeomPoint(_newLocationId, _sourceObjNewLocationType) ?? _oldLocation;
                }

                // Replaces the last vertex, the end at the location object: [(0,0),(3,4)] with a
                // new point (6,8) becomes [(0,0),(6,8)]. The first-vertex fallback applies only
                // when _newLocation is null.
                oldGeom[oldGeom.Count - 1] = _newLocation?? new Point2D(oldGeom[0].X, oldGeom[0].Y);

                if (_newConnLineGeom == null)
                {
                    // WKB of the updated line, built once and reported by TableActionMuids.
                    _newConnLineGeom = GeoAPIHelper.GetWKBLinePoints(oldGeom);
                }

                _connectLineMsmTable.SetGeometry(_connMUID, oldGeom);
                _connectLineMsmTable.SetValue(_connMUID, _connectLineMsmTable.LocationObjIdField, _newLocationId);
            }

            _status = UndoCommandStatus.Completed;
        }

        public override void UndoCore()
        {
            // When Execute found no line, _connMUID stays empty and only the type is restored
            // below.
            if (!string.IsNullOrEmpty(_connMUID))
            {
                if (_connectLineMsmTable.IsSharedLocationIdField)
                {
                    // Reinserts the row deleted by Execute and writes _oldLocationId, which was
                    // read from the connect line's location-id field, into the source object's
                    // location field.
                    _connectLineMsmTable.Insert(_oldConnectionRowData);
                    ConnectLineSourceTable.SetValue(_sourceObjMuid, _connectLineMsmTable.SourceTable_LocationFields.First().Value, _oldLocationId);
                }
                else
                {
                    List<Point2D> value = _connectLineMsmTable.GetGeometry(_connMUID);
                    if (value == null || value.Count == 0)
                    {
                        throw new Exception("Failed to undo update connection line's node. The geometry is invalid.");
                    }

                    // Restores only the last vertex; the line's other vertices are kept as they
                    // now stand in the table.
                    value[value.Count - 1] = _oldLocation;
                    _connectLineMsmTable.SetGeometry(_connMUID, value);
                    _connectLineMsmTable.SetValue(_connMUID, _connectLineMsmTable.LocationObjIdField, _oldLocationId);
                }
            }

            // Runs in both branches and also when the object has no line.
            ConnectLineSourceTable.SetValue(_sourceObjMuid, _connectLineMsmTable.SourceTable_LocationTypeField, _oldType);
            
            _status = UndoCommandStatus.Undone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Null while the command has neither completed nor been undone.
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Completed)
                {
                    return null;
                }

                // Entries hold the values Execute wrote, and the same content is returned when
                // Status is Undone.
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    {
                        _connectLineSourceTableName, new List<CommandResultInfo>
                        {
                            new CommandResultInfo(DbAction.Updated, _sourceObjMuid, _locationTypeField, _sourceObjNewLocationType)
                        }
                    }
                };

                if (!string.IsNullOrEmpty(_connMUID))
                {
                    // Chooses the report shape from the flag stored at construction rather than
                    // the live table.
                    if (_isSharedLocationIdField)
                    {
                        // Reports the line as deleted and the object's location-id field as set to
                        // null.
                        muidsDictionary.Add(_connectLineTableName, new List<CommandResultInfo>
                        {
                            new CommandResultInfo(DbAction.Deleted, _oldConnectionRowData.MUID, null, null)
                        });

                        muidsDictionary[_connectLineSourceTableName]
                            .Add(new CommandResultInfo(DbAction.Updated, _sourceObjMuid, _sourceTableLocationObjIdField,
                                null));
                    }
                    else
                    {
                        // Reports the new WKB under the column name geometry plus the new location
                        // id on the line.
                        muidsDictionary.Add(_connectLineTableName, new List<CommandResultInfo>
                        {
                            new CommandResultInfo(DbAction.Geometry, _connMUID, "geometry", _newConnLineGeom), 
                            new CommandResultInfo(DbAction.Updated, _connMUID, _connLineLocationObjIdField, _newLocationId)
                        });
                    }
                }

                return muidsDictionary;
            }
        }

    }
}
