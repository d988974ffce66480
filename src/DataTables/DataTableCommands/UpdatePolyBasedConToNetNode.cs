/*
 * Undoable command that points a polygon-based connection row at a different network node: it
 * writes the node ID into a caller-named column and moves the last vertex of the row's line
 * geometry onto that node's point. Execute computes the new WKB on its first run, captures the
 * previous ID once, and then writes only the values that differ. UndoCore writes the captured
 * values back under the same checks, and TableActionMuids reports those writes after execute or
 * undo.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    using System.Runtime.Serialization;

    using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.SharedComponents;

    using GeoAPI.Geometries;

    using GisSharpBlog.NetTopologySuite.Geometries;

    /// <summary>
    /// The update cathcment connection to node.
    /// </summary>
    [DataContract(Name = "UpdateCatchConToNode", Namespace = DataModuleConstants.TableCommandsNameSpace)]
    public class UpdatePolyBasedConToNetNode : BaseDBCommand
    {
        #region Fields
        /// <summary>
        /// Key of the connection row being edited.
        /// </summary>
        [DataMember]
        private string _MUID;

        /// <summary>
        /// Target node ID; the constructor rejects null or empty values.
        /// </summary>
        [DataMember]
        private readonly string _newToID;

        /// <summary>
        /// Column value read on the first Execute and reused on redo, so UndoCore restores the
        /// value from before the first run.
        /// </summary>
        [DataMember]
        private string _oldToID;

        /// <summary>
        /// Computed on the first Execute only; while non-null, later runs skip the geometry lookup
        /// and reuse it.
        /// </summary>
        [DataMember]
        private byte[] _newGeom;

        [DataMember]
        private byte[] _oldGeom;

        /// <summary>
        /// Table searched for the target node's point geometry.
        /// </summary>
        [DataMember]
        private string _netNodeTableName;

        /// <summary>
        /// Column that holds the target node ID; read for the old value and written with the new
        /// one.
        /// </summary>
        [DataMember]
        private string _updateField;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Requires a geometry table and a non-empty node ID; whether the node exists is checked in
        /// Execute.
        /// </summary>
        public UpdatePolyBasedConToNetNode(IMUTable table, string muid, string toNodeID, string netNodeTableName, string updateField)
            : base(table.DataTables)
        {
            _table = table;
            var tableGeom = table as IMUGeomTable;
            if (tableGeom == null)
            {
                throw new System.Exception("Table passed in is invalid.");
            }

            _MUID = muid;
            if (string.IsNullOrEmpty(toNodeID))
            {
                throw new System.ArgumentException("Can not update catchment connection to a empty node.", "toNodeID");
            }

            _newToID = toNodeID;
            _netNodeTableName = netNodeTableName;
            _updateField = updateField;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Null unless Executed or Undone; lists an ID update in _updateField and a geometry
        /// update, each only when its old and new values differ.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Executed)
                {
                    return null;
                }

                muidsDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<CommandResultInfo>>
                                      {
                                          {
                                              _table.TableName, new System.Collections.Generic.List<CommandResultInfo>()
                                          }
                                      };

                if (_oldToID != _newToID)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.UpdateValue, _MUID, _updateField, _newToID));
                }

                if (_oldGeom != _newGeom)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(Infrastructure.Interface.Enum.DbAction.Update, _MUID, "geometry", _newGeom));
                }

                return muidsDictionary;
            }
        }
        #endregion

        #region Public Methods and Operators
        public override void Execute()
        {
            _timeOfExceution = System.DateTime.Now;
            _status = UndoCommandStatus.Processing;

            // The old geometry is fetched here as well, so _oldGeom and _newGeom are set together
            // and kept for redo and undo.
            if (_newGeom == null)
            {
                _oldGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _MUID);
                var lineString = GeoAPIHelper.GetILineStringFromWKB(_oldGeom, false);
                if (lineString == null)
                {
                    throw new System.Exception("Failed to update catchment connection node. The geometry is invalid.");
                }
                
                ICoordinate newCoordinate;
                // The target node's point becomes the new end vertex, and a missing node throws
                // before anything is written; with no ID the end goes to the start vertex shifted
                // 3 units in X.
                if (!string.IsNullOrEmpty(_newToID))
                {
                    // Update to coordinate
                    var toNodeGeom = _dataTables.DataSourceBase.GetGeometry(_netNodeTableName, _newToID);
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

                // Within tolerance the old array is reused, so the reference check below skips the
                // geometry write; e.g. end (50,60) with the node at (50,60) writes only the ID.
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

            if (_oldToID == null)
            {
                _oldToID = _table.GetString(_MUID, _updateField);
            }

            // hasChanges stays true only when neither write happens; RedundantRedo then makes
            // UndoCore a no-op.
            var hasChanges = true;
            if (_oldGeom != _newGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _newGeom);
                hasChanges = false;
            }

            if (_oldToID != _newToID)
            {
                _table.SetValue(_MUID, _updateField, _newToID);
                hasChanges = false;
            }

            _status = hasChanges ? UndoCommandStatus.RedundantRedo : UndoCommandStatus.Executed;
        }

        /// <summary>
        /// Restores geometry and ID only where Execute changed them; a RedundantRedo run leaves
        /// nothing to undo.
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
            
            if (_oldToID != _newToID)
            {
                _table.SetValue(_MUID, _updateField, _oldToID);
            }

            _status = UndoCommandStatus.Undone;
        }
        #endregion
    }
}
