/*
 * Replaces a link's line geometry and moves its from and to nodes, along with whatever is attached
 * to them, onto the new end points, as one undoable command. The constructor encodes the new
 * vertices, keeps their first and last points, and resolves the current node IDs and the tables
 * holding them. On its first run, Execute captures the old geometry and end points; it then writes
 * the new line and asks each node table to move its node. UndoCore writes the old line back and
 * moves the nodes back. TableActionMuids reports the rows each node table returns as moved.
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
    [DataContract(Name = "EditGeomHasFromToNode", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateGeomHasFromToNode : BaseDBCommand
    {
        #region Variables
        [DataMember]
        private readonly Point2D[] _newEndPoints;
        [DataMember]
        private Point2D[] _oldEndPoints;
        [DataMember]
        private string _fromNodeBaseTableName;
        [DataMember]
        private string _toNodeBaseTableName;
        [DataMember]
        private string _muid;
        [DataMember]
        private byte[] _newGeom;
        [DataMember]
        private byte[] _oldGeom;
        [DataMember]
        private string _toNode;
        [DataMember]
        private string _fromNode;
        /// <summary>
        /// Rows moved along with the from node, keyed by table name and then MUID, each with its
        /// new geometry bytes as returned by the node table; replaced on every execute and undo.
        /// </summary>
        [DataMember]
        private Dictionary<string,Dictionary<string,byte[]>> _connectedFromMuids;
        [DataMember]
        private Dictionary<string, Dictionary<string, byte[]>> _connectedToMuids;
        #endregion Variables

        #region Constructors

        /// <summary>
        /// The vertices list must hold at least one point, and a single point makes both end points
        /// the same. The table must expose from and to nodes, or construction throws.
        /// </summary>
        public UpdateGeomHasFromToNode(IMUTable table, string muid, List<Point2D> vertices)
            : base(table.DataTables)
        {
            _table = table;
            IMUFromToNodesTable fromToAssTable = table as IMUFromToNodesTable;
            _muid = muid;
            if(fromToAssTable == null)
            {throw new Exception("Input db table is invalid");}
            _newGeom = GeoAPIHelper.GetWKBLinePoints(vertices);
            _newEndPoints = new[] {vertices[0], vertices[vertices.Count - 1]};

            _fromNode = _table.GetString(_muid, "_FromNodeID");
            _toNode = _table.GetString(_muid, "_ToNodeID");

            // A node table name stays null when no table is found for a node ID, and that node is
            // then not moved by execute or undo.
            IMUNodeBasedTable fromNodeTable = fromToAssTable.FromToNodeTable(_fromNode);
            IMUNodeBasedTable toNodeTable = fromToAssTable.FromToNodeTable(_toNode);

            if (fromNodeTable != null)
            {
                _fromNodeBaseTableName = fromNodeTable.TableName;
            }

            if (toNodeTable != null)
            {
                _toNodeBaseTableName = toNodeTable.TableName;
            }
        }
        #endregion Constructors

        #region Undo Methods
        /// <summary>
        /// Performs the core actions for executing the relevant command
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            // Old geometry and end points are captured on the first run only, so a redo keeps the
            // values from before the first change.
            if (_oldGeom == null)
            {
                _oldGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _muid);
                List<Point2D> lstPoints = GeoAPIHelper.GetLinePointsFromWKB(_oldGeom);
                _oldEndPoints = new[] { lstPoints[0], lstPoints[lstPoints.Count - 1] };
            }
            // The link is rewritten before its nodes move, so the nodes follow its new end points.
            _dataTables.DataSourceBase.SetGeometry(_table.TableName, _muid, _newGeom);
            if (!string.IsNullOrEmpty(_fromNodeBaseTableName))
            {
                // Moves the from node to the new first vertex. The node table, given this link's
                // table and MUID, also moves rows associated with the node and returns the rows it
                // moved.
                _connectedFromMuids = ((IMUNodeBasedTable)_dataTables[_fromNodeBaseTableName]).MoveNodeWithFromToAssociations(_fromNode, _newEndPoints[0], _table.TableName, _muid);
            }
            
            if (!string.IsNullOrEmpty(_toNodeBaseTableName))
            {
                _connectedToMuids = ((IMUNodeBasedTable)_dataTables[_toNodeBaseTableName]).MoveNodeWithFromToAssociations(_toNode, _newEndPoints[1], _table.TableName, _muid);
            }
            _status = UndoCommandStatus.NotUndone;
        }

        /// <summary>
        /// Performs the core actions for undoing the relevant command
        /// </summary>
        public override void UndoCore()
        {
            // Undo mirrors Execute with the old geometry and old end points, and the dictionaries
            // then hold the rows moved back.
            _dataTables.DataSourceBase.SetGeometry(_table.TableName, _muid, _oldGeom);

            if (!string.IsNullOrEmpty(_fromNodeBaseTableName))
            {
                _connectedFromMuids = ((IMUNodeBasedTable)_dataTables[_fromNodeBaseTableName]).MoveNodeWithFromToAssociations(_fromNode, _oldEndPoints[0], _table.TableName, _muid);
            }
            if (!string.IsNullOrEmpty(_toNodeBaseTableName))
            {
                _connectedToMuids = ((IMUNodeBasedTable)_dataTables[_toNodeBaseTableName]).MoveNodeWithFromToAssociations(_toNode, _oldEndPoints[1], _table.TableName, _muid);
            }

            _status = UndoCommandStatus.Undone;
        }
        #endregion Undo Methods
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Only a finished or undone command reports results.
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.NotUndone)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    {_table.TableName, new List<CommandResultInfo> {new CommandResultInfo(DbAction.UpdateGeometry, _muid, "geometry", _newGeom)}}
                };
                // A node entry is added only when the node still exists in the active data; its
                // geometry is the new end point encoded as a WKB point.
                if (_dataTables.DataSourceBase.IsMuidExistInActive(_fromNodeBaseTableName, _fromNode))
                {
                    muidsDictionary[_fromNodeBaseTableName] = new List<CommandResultInfo> {new CommandResultInfo(DbAction.UpdateGeometry, _fromNode, "geometry", GeoAPIHelper.GetWKBPoint(_newEndPoints[0]))};
                }

                if (_dataTables.DataSourceBase.IsMuidExistInActive(_toNodeBaseTableName, _toNode))
                {
                    // The from and to nodes may share a table, in which case the to node is
                    // appended to the existing list.
                    if (muidsDictionary.ContainsKey(_toNodeBaseTableName))
                    {
                        muidsDictionary[_toNodeBaseTableName].Add(new CommandResultInfo(DbAction.UpdateGeometry, _toNode, "geometry", GeoAPIHelper.GetWKBPoint(_newEndPoints[1])));
                    }
                    else
                    {
                        muidsDictionary.Add(_toNodeBaseTableName, new List<CommandResultInfo> { new CommandResultInfo(DbAction.UpdateGeometry, _toNode, "geometry", GeoAPIHelper.GetWKBPoint(_newEndPoints[1])) });
                    }
                }
                // Connected rows from both nodes are merged per table, and a list is created for
                // any table not yet present.
                if (_connectedFromMuids != null)
                {
                    foreach (KeyValuePair<string, Dictionary<string, byte[]>> keyValuePair in _connectedFromMuids)
                    {
                        if (!muidsDictionary.ContainsKey(keyValuePair.Key)) { muidsDictionary.Add(keyValuePair.Key, new List<CommandResultInfo>()); }
                        foreach (KeyValuePair<string, byte[]> kvp in keyValuePair.Value)
                        {
                            muidsDictionary[keyValuePair.Key].Add(new CommandResultInfo(DbAction.UpdateGeometry, kvp.Key, "geometry", kvp.Value));
                        }
                    }
                }

                if (_connectedToMuids != null)
                {
                    foreach (KeyValuePair<string, Dictionary<string, byte[]>> keyValuePair in _connectedToMuids)
                    {
                        if (!muidsDictionary.ContainsKey(keyValuePair.Key)) { muidsDictionary.Add(keyValuePair.Key, new List<CommandResultInfo>()); }
                        foreach (KeyValuePair<string, byte[]> kvp in keyValuePair.Value)
                        {
                            muidsDictionary[keyValuePair.Key].Add(new CommandResultInfo(DbAction.UpdateGeometry, kvp.Key, "geometry", kvp.Value));
                        }
                    }
                }
                return muidsDictionary;
            }
        }
    }
}
