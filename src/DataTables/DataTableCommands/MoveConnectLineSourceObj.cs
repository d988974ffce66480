/*
 * Moves the point object that a connect line starts from and makes the connect line follow it,
 * with undo. The source object's table is found from the connect line table's SourceTableName.
 * Execute sets the object's single-point geometry and then has the connect line table update the
 * line; UndoCore does the same with the position saved on the first run. TableActionMuids reports
 * the changed geometries as WKB for the source object and, when a line was updated, for the
 * connect line.
 */
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Move the source object, Connect line should follow.
    /// Only source object can be moved
    /// </summary>
    [DataContract(Name = "MoveConnectLineSourceObj", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    internal class MoveConnectLineSourceObj : BaseDBCommand
    {
        [DataMember]
        private readonly string _MUID;
        /// <summary>
        /// Holds the connect line MUID and its geometry bytes as returned by the last
        /// UpdateGeomOnSourceObjMoved call; no value means no line was updated.
        /// </summary>
        [DataMember]
        private KeyValuePair<string, byte[]>? _connMUID;
        [DataMember]
        private readonly Point2D _newPosition;
        [DataMember]
        private Point2D _oldPosition;
        private readonly IConnectLineTable _connectLineTable;
        private readonly IMUGeomTable _connectLineSourceObjectTable;

        public MoveConnectLineSourceObj(IConnectLineTable table, string muid, Point2D point2D)
            : base(table.DataTables)
        {
            _MUID = muid;
            _connectLineTable = table;
            // Looks up the source object table through the container; the cast requires it to be a
            // geometry table.
            _connectLineSourceObjectTable = (IMUGeomTable)_dataTables[_connectLineTable.SourceTableName];
            _newPosition = point2D;
            IMUGeomTable t = table;
            if (t == null)
                throw new Exception("Input DB table invalid.");
        }

        public override void Execute()
        {
            _timeOfExceution = System.DateTime.Now;
            _status = UndoCommandStatus.Executing;

            // the first execution saves the old position for undo
            if (_oldPosition == null)
            {
                // Only the first point of the stored geometry is saved, because the object is set
                // as a single point.
                _oldPosition = _connectLineSourceObjectTable.GetGeometry(_MUID)[0];
            }

            _connectLineSourceObjectTable.SetGeometry(_MUID, new List<Point2D>() { _newPosition });
            // Updates the line after the object has moved, passing the same position.
            _connMUID = _connectLineTable.UpdateGeomOnSourceObjMoved(_MUID, _newPosition);

            _status = UndoCommandStatus.Success;
        }

        public override void UndoCore()
        {
            _connectLineSourceObjectTable.SetGeometry(_MUID, new List<Point2D>() { _oldPosition });
            // Overwrites _connMUID, so after undo it holds the line's restored geometry.
            _connMUID = _connectLineTable.UpdateGeomOnSourceObjMoved(_MUID, _oldPosition);

            _status = UndoCommandStatus.Undone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Success && Status != UndoCommandStatus.Undone) return null;

                // The source object's entry is built from _newPosition in both the Success and
                // Undone states.
                muidsDictionary =
                    new Dictionary<string, List<CommandResultInfo>>()
                    {{
                        _connectLineSourceObjectTable.TableName,
                        new List<CommandResultInfo>()
                        {
                            new CommandResultInfo(DbAction.Modify, _MUID, "geometry",
                                                  GeoAPIHelper.GetWKBPoint(_newPosition))
                        }
                        }};
                
                if (_connMUID.HasValue)
                {
                    muidsDictionary.Add(
                        _connectLineTable.TableName,
                        new List<CommandResultInfo>()
                        {
                            new CommandResultInfo(DbAction.Modify, _connMUID.Value.Key, "geometry", _connMUID.Value.Value)
                        });
                }

                return muidsDictionary;
            }
        }
    }
}
