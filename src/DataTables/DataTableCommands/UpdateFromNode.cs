/*
 * Points a link's from end at another node, or detaches it, and moves the link's first vertex to
 * match, as one undoable command. The constructor resolves which node table holds the new node. On
 * its first run, Execute captures the old node ID and geometry and computes the new geometry once;
 * it then writes only what differs. UndoCore restores the captured values, and TableActionMuids
 * reports the node ID change and, if the shape moved, the new geometry.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "UpdateFromNode", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateFromNode : BaseDBCommand
    {
        #region Variables

        private readonly string _nodeBaseTableName;

        [DataMember]
        private string _MUID;

        [DataMember]
        private string _newFromID;

        [DataMember]
        private string _oldFromID;

        [DataMember]
        private byte[] _newBaseLinkGeom;

        [DataMember]
        private byte[] _oldBaseLinkGeom;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// The table must expose from and to nodes, otherwise construction throws; the node table
        /// is looked up from the new from node ID.
        /// </summary>
        public UpdateFromNode(IMUTable table, string muid, string fromNodeID)
            : base(table.DataTables)
        {
            _table = table;
            IMUFromToNodesTable linkTable = table as IMUFromToNodesTable;
            if (linkTable == null)
            {
                throw new Exception("Table passed in is invalid.");
            }
            _MUID = muid;
            _newFromID = fromNodeID;

            IMUNodeBasedTable nodeBasedTable = linkTable.FromToNodeTable(_newFromID);

            _nodeBaseTableName = nodeBasedTable.TableName;

        }
        #endregion Constructors

        #region Methods for interface

        /// <summary>
        /// Performs the core actions for executing the relevant command
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            // Old values are captured only on the first run, so a redo does not read back values
            // this command itself wrote.
            if (_oldFromID == null)
            {
                _oldFromID = _table.GetString(_MUID, "_FromNodeID");
            }
            // The new geometry is derived once and reused by later runs.
            if (_newBaseLinkGeom == null)
            {
                _oldBaseLinkGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _MUID);
                ILineString deNetwork = GeoAPIHelper.GetILineStringFromWKB(_oldBaseLinkGeom,false);

                if (_oldBaseLinkGeom == null)
                {
                    throw new Exception("Failed to update 'From' node. The geometry is invalid.");
                }

                ICoordinate coordinate;

                // With a node ID, the first vertex moves onto that node's point; a missing node
                // geometry throws.
                if (!string.IsNullOrEmpty(_newFromID))
                {
                    byte[] nodeGeometry = _dataTables.DataSourceBase.GetGeometry(_nodeBaseTableName, _newFromID);
                    if (nodeGeometry == null)
                    {
                        throw new Exception("Failed to update 'From' node. The from node ID is invalid.");
                    }
                    IPoint fromNodeNewPoint = GeoAPIHelper.GetIPointFromWKB(nodeGeometry,false);
                    coordinate = new Coordinate(fromNodeNewPoint.X, fromNodeNewPoint.Y);
                }
                else
                {
                    // Without a node ID, the new first vertex is placed 3 units lower in X than
                    // the link's last vertex, keeping its Y. Example: a last vertex at (20,8)
                    // gives (17,8).
                    coordinate = deNetwork.Coordinates[deNetwork.Coordinates.Length - 1];
                    coordinate = new Coordinate(coordinate.X - 3, coordinate.Y);
                }
                ICoordinate first = deNetwork.Coordinates[0];
                // When the first vertex already lies within tolerance of the target, the old byte
                // array is reused, so the reference comparisons below treat the geometry as
                // unchanged. Example: a first vertex at (10,5) and a node at (10,5) keep the old
                // geometry; a node at (12,7) replaces the first vertex with (12,7).
                if (MathBasics.CloseEnoughAsEqual(first.X, coordinate.X) && MathBasics.CloseEnoughAsEqual(first.Y, coordinate.Y))
                {
                    _newBaseLinkGeom = _oldBaseLinkGeom;
                }
                else
                {
                    deNetwork.Coordinates[0] = coordinate;
                    _newBaseLinkGeom = GeoAPIHelper.GetWKBILineString(deNetwork,false);
                }

            }
            // Geometry and node ID are written only when they differ. If neither differs, the
            // status records that nothing was done, so undo has nothing to reverse.
            bool noAction = true;
            if (_oldBaseLinkGeom != _newBaseLinkGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _newBaseLinkGeom);
                noAction = false;
            }
            if (_oldFromID != _newFromID)
            {
                _table.SetValue(_MUID, "_FromNodeID", _newFromID);
                noAction = false;
            }
            _status = noAction ? UndoCommandStatus.ExectuingWithoutAction : UndoCommandStatus.NotUndone;
        }

        /// <summary>
        /// Performs the core actions for undoing the relevant command
        /// </summary>
        public override void UndoCore()
        {
            if (_status == UndoCommandStatus.ExectuingWithoutAction)
            {
                return;
            }
            // Undo reverts only the parts Execute changed, using the same comparisons.
            if (_oldBaseLinkGeom != _newBaseLinkGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _oldBaseLinkGeom);
            }
            if (_oldFromID != _newFromID)
            {
                _table.SetValue(_MUID, "_FromNodeID", _oldFromID);
            }

            _status = UndoCommandStatus.Undone;
        }
        #endregion Methods for interface
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.NotUndone)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>> { { _table.TableName, new List<CommandResultInfo>()}};

                // The node ID update is always reported, whereas the geometry entry appears only
                // when a new geometry array was produced.
                muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Update, _MUID, "_FromNodeID", _newFromID));

                if (_oldBaseLinkGeom != _newBaseLinkGeom)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.UpdateGeometry, _MUID, "geometry", _newBaseLinkGeom));
                }

                return muidsDictionary;
            }
        }
    }
}
