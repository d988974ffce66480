/*
 * Undoable command that changes the connection type of one catchment connection row and moves the
 * last vertex of its line geometry onto the element the new type refers to. Execute reads the
 * current WKB line and picks a target coordinate from the node or link named in the row. It
 * replaces the end vertex, then writes the geometry and the TypeNo column only where the old and
 * new values differ; UndoCore writes the captured old values back. The old and new values are data
 * members, so a serialized command keeps what it changed, and TableActionMuids reports the writes
 * once the command has executed or been undone.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    using Amelia.Infrastructure.Interface.Enum;

    /// <summary>
    /// The update cathcment type.
    /// </summary>
    [DataContract(Name = "UpdateCatchConType", Namespace = DataModuleConstants.TableCommandsNameSpace)]
    public class UpdateCatchConType : BaseDBCommand
    {
        #region Fields
        /// <summary>
        /// Key of the catchment connection row whose geometry and TypeNo column this command edits.
        /// </summary>
        [DataMember]
        private string _MUID;

        /// <summary>
        /// Target connection type; a null value falls to the default case in Execute and throws
        /// before anything is written.
        /// </summary>
        [DataMember]
        private readonly int? _newType;

        /// <summary>
        /// TypeNo read on the first Execute only, so a redo keeps the value that was present before
        /// the first run and UndoCore restores that.
        /// </summary>
        [DataMember]
        private int? _oldType;

        [DataMember]
        private Point2D _oldLocation;
        [DataMember]
        private Point2D _newLocation;

        /// <summary>
        /// WKB of the line after the end vertex moved; it is the very same array as _oldGeom when
        /// the end did not need to move.
        /// </summary>
        [DataMember]
        private byte[] _newGeom;

        /// <summary>
        /// WKB of the line as read from the data source before the edit, written back by UndoCore.
        /// </summary>
        [DataMember]
        private byte[] _oldGeom;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Only checks that the table is a catchment connection table; the type and the row are not
        /// checked until Execute.
        /// </summary>
        public UpdateCatchConType(IMUTable table, string muid, int? newType)
            : base(table.DataTables)
        {
            _table = table;
            var tableConConBase = table as IMSMCatchConnTable;
            if (tableConConBase == null)
            {
                throw new System.Exception("Table passed in is invalid.");
            }

            _MUID = muid;
            _newType = newType;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Null until the command has executed or been undone; otherwise a fresh dictionary keyed
        /// by this table, with a TypeNo value update and a geometry update each added only when old
        /// and new differ.
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Executed)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>> { { _table.TableName, new List<CommandResultInfo>() } };

                if (_oldType != _newType)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.UpdateValue, _MUID, "TypeNo", _newType));
                }

                // Array reference comparison: true unless Execute reused the _oldGeom array
                // because the end point was already in place.
                if (_oldGeom != _newGeom)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Update, _MUID, "geometry", _newGeom));
                }

                return muidsDictionary;
            }
        }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Must run before UndoCore or TableActionMuids report anything; the status is set to
        /// Processing first, so an exception below leaves it at Processing.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = System.DateTime.Now;
            _status = UndoCommandStatus.Processing;

            if (_newLocation == null)
            {
                // Throws when the stored geometry cannot be read as a line string, before any
                // value is changed.
                _oldGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _MUID);
                ILineString lineString;
                lineString = GeoAPIHelper.GetILineStringFromWKB(_oldGeom, false);
                if (lineString == null)
                {
                    throw new System.Exception("Failed to update catchment connection node. The geometry is invalid.");
                }

                ICoordinate newCoordinate;
                // Node type takes the point of the node in NodeID; Channel and Link both take the
                // midpoint of the link in LinkID; any other type throws. With an empty ID the
                // target is the start vertex shifted 3 units in X, e.g. start (10, 20) gives (13,
                // 20).
                switch (_newType)
                {
                    case (int)CatchmentConnectionType.Node:
                        {
                            var terminalID = _table.GetString(_MUID, "NodeID");
                            if (!string.IsNullOrEmpty(terminalID))
                            {
                                // Update to coordinate
                                var toNodeGeom = _dataTables.DataSourceBase.GetGeometry("msm_Node", terminalID);
                                if (toNodeGeom == null)
                                {
                                    throw new System.Exception("Failed to update 'To' node. The to node ID is invalid.");
                                }

                                var toNodePoint = GeoAPIHelper.GetIPointFromWKB(toNodeGeom, false);
                                newCoordinate = new Coordinate(toNodePoint.X, toNodePoint.Y);
                            }
                            else
                            {
                                var originalStart = lineString.Coordinates[0];
                                newCoordinate = new Coordinate(originalStart.X + 3, originalStart.Y);
                            }
                        }

                        break;
                    case (int)CatchmentConnectionType.Channel:
                    case (int)CatchmentConnectionType.Link:
                        {
                            var terminalID = _table.GetString(_MUID, "LinkID");
                            if (!string.IsNullOrEmpty(terminalID))
                            {
                                // Update to coordinate
                                var linkGeom = _dataTables.DataSourceBase.GetGeometry("msm_Link", terminalID);
                                if (linkGeom == null)
                                {
                                    throw new System.Exception("Failed to update 'To' node. The to node ID is invalid.");
                                }

                                var linkMidPoint = GeoAPIHelper.GetMidPointOfLineStringFromWKB(linkGeom);
                                newCoordinate = new Coordinate(linkMidPoint.X, linkMidPoint.Y);
                            }
                            else
                            {
                                var originalStart = lineString.Coordinates[0];
                                newCoordinate = new Coordinate(originalStart.X + 3, originalStart.Y);
                            }
                        }

                        break;
                    default:
                        throw new Exception("Invalid catchment connection type.");
                }

                // If the last vertex already matches the target within the MathBasics tolerance,
                // the old array is reused so no geometry write happens; otherwise only the last
                // vertex is replaced and the line re-encoded, e.g. line (10,20)-(50,60) with the
                // node at (55,60) becomes (10,20)-(55,60).
                var originalEndCoordinate = lineString.Coordinates[lineString.Coordinates.Length - 1];
                if (MathBasics.CloseEnoughAsEqual(originalEndCoordinate.X, newCoordinate.X)
                    && MathBasics.CloseEnoughAsEqual(originalEndCoordinate.Y, newCoordinate.Y))
                {
                    _newGeom = _oldGeom;
                }
                else
                {
                    lineString.Coordinates[lineString.Coordinates.Length - 1] = newCoordinate;
                    _newGeom = (byte[])GeoAPIHelper.GetWKBILineString(lineString, false);
                }
            }

            if (!_oldType.HasValue)
            {
                _oldType = _table.GetInt(_MUID, "TypeNo");
            }

            // hasChanges stays true only when neither write below happens; that run is marked
            // RedundantRedo, and UndoCore then does nothing.
            var hasChanges = true;
            if (_oldGeom != _newGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _newGeom);
                hasChanges = false;
            }

            if (_oldType != _newType)
            {
                _table.SetValue(_MUID, "TypeNo", _newType);
                hasChanges = false;
            }

            _status = hasChanges ? UndoCommandStatus.RedundantRedo : UndoCommandStatus.Executed;
        }

        /// <summary>
        /// Writes back the geometry and TypeNo captured by Execute under the same difference
        /// checks, so only values Execute changed are restored.
        /// </summary>
        public override void UndoCore()
        {
            // can not undo a redundant event
            if (_status == UndoCommandStatus.RedundantRedo)
            {
                return;
            }

            if (_oldGeom != _newGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _oldGeom);
            }

            if (_oldType != _newType)
            {
                _table.SetValue(_MUID, "TypeNo", _oldType);
            }

            _status = UndoCommandStatus.Undone;
        }
        #endregion
    }
}
