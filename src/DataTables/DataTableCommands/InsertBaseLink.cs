/*
 * Inserts a link row together with its from and to nodes as one undoable command, and creates any
 * missing end node from the link's first or last vertex. The constructor records which end nodes
 * were supplied. Execute creates and inserts only the missing nodes, writes their MUIDs into the
 * link through reflection and then inserts the link. UndoCore deletes the rows in reverse order,
 * and TableActionMuids reports the inserted rows once the command has run or been undone.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using GeoAPI.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Only the flags, the table names and the three row properties below are serialized; the
    /// IMUData fields themselves carry no DataMember.
    /// </summary>
    [DataContract(Name = "InsertBaseLink", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class InsertBaseLink : BaseDBCommand
    {
        #region Fields

        private IMUData _msm_Baselink;
        private IMUData _msm_ToNode;
        private IMUData _msm_FromNode;

        [DataMember]
        private bool _bExistToNode;
        [DataMember]
        private bool _bExistFromNode;
        [DataMember]
        private string _fromTableName;
        [DataMember]
        private string _toTableName;

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the link as mu_Base so the data contract can serialize it; the getter casts the
        /// stored IMUData, so a row that is not a mu_Base throws InvalidCastException.
        /// </summary>
        [DataMember]
        private mu_Base Msm_Baselink
        {
            get { return (mu_Base) _msm_Baselink; }
            set { _msm_Baselink = value; }
        }

        [DataMember]
        private mu_Base Msm_ToNode
        {
            get { return (mu_Base) _msm_ToNode; }
            set { _msm_ToNode = value; }
        }

        [DataMember]
        private mu_Base Msm_FromNode
        {
            get { return (mu_Base) _msm_FromNode; }
            set { _msm_FromNode = value; }
        }
        #endregion Properties

        #region Constructors

        public InsertBaseLink(IMUTable table, IMUData msmBaselink, string fromTableName, IMUData msm_existFromNode, string toTableName, IMUData msm_existToNode) 
            : base(table.DataTables)
        {
            // Only link tables that expose from and to nodes are accepted; any other table throws
            // before any state is stored.
            IMUFromToNodesTable linkTable = table as IMUFromToNodesTable;

            if(linkTable == null)
            {
                throw new Exception("Invalid data table.");
            }

            _table = table;

            _msm_Baselink = msmBaselink;
            _msm_FromNode = msm_existFromNode;
            _msm_ToNode = msm_existToNode;

            // These flags are fixed at construction. A node passed in counts as already stored,
            // and this command never inserts or deletes it; a node created later in Execute is
            // inserted and deleted.
            _bExistToNode = !(msm_existToNode == null);
            _bExistFromNode = !(msm_existFromNode == null);

            _fromTableName = fromTableName;
            _toTableName = toTableName;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Executes the changes
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;

            // The link must carry geometry. A null link returns at once and leaves the status
            // Executing, so TableActionMuids then returns null.
            mu_GeomBase msmBaselink = (mu_GeomBase) _msm_Baselink;

            if (msmBaselink == null)
                return;

            var points = GeoAPIHelper.GetLinePointsFromWKB(msmBaselink.GeometryWKB);
            int pointsCountInTemp = points.Count;

            // A line needs at least two vertices to give a start point and an end point; with
            // fewer, the command stops here and again leaves the status Executing.
            if (pointsCountInTemp < 2)
                return;

            // A node is created only when none was supplied or made by an earlier run, so a redo
            // reinserts the same row object and keeps its MUID. Example: a link with vertices
            // (0,0), (5,0), (9,3) gets a from node at (0,0) and a to node at (9,3).
            if (_msm_FromNode == null)
            {
                _msm_FromNode = ((IMUGeomTable)_dataTables[_fromTableName]).CreateRowData(new List<Point2D> {points[0]}, null);
            }

            if (!_bExistFromNode)
            {
                _dataTables[_fromTableName].Insert(_msm_FromNode, null, false);
            }

            if (_msm_ToNode == null)
            {
                _msm_ToNode = ((IMUGeomTable)_dataTables[_toTableName]).CreateRowData(new List<Point2D> { points[pointsCountInTemp - 1] }, null);
            }

            if (!_bExistToNode)
            {
                _dataTables[_toTableName].Insert(_msm_ToNode, null, false);
            }

            // The node MUIDs are copied into the link's _FromNodeID and _ToNodeID properties by
            // reflection before the link is inserted, so the inserted row already references both
            // nodes.
            PropertyInfo p;
            
            p = _msm_Baselink.GetType().GetProperty("_FromNodeID");
            p.SetValue(_msm_Baselink, _msm_FromNode.MUID, null);

            p = _msm_Baselink.GetType().GetProperty("_ToNodeID");
            p.SetValue(_msm_Baselink, _msm_ToNode.MUID, null);
            _table.Insert(_msm_Baselink, null, false);
            _status = UndoCommandStatus.NotUndone;
        }

        /// <summary>
        /// Undoes this instance.
        /// </summary>
        public override void UndoCore()
        {
            // Deletes the link first, then the to node, then the from node. Each later delete runs
            // only if every earlier one succeeded, and the status becomes Undone only when all of
            // them did.
            bool status = _dataTables.DataSource.Delete(_table.TableName, _msm_Baselink);

            if (!_bExistToNode)
            {
                if (status)
                {
                    status = _dataTables.DataSource.Delete(_toTableName, _msm_ToNode);

                }
            }

            if (!_bExistFromNode)
            {
                if (status)
                {
                    status = _dataTables.DataSource.Delete(_fromTableName, _msm_FromNode);
                }
            }

            if (status)
            {
                _status = UndoCommandStatus.Undone;
            }
        }
        #endregion

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Only a finished or undone command has results to report; any other status yields
                // null.
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.NotUndone)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    { _table.TableName, new List<CommandResultInfo> {new CommandResultInfo(DbAction.Insert, _msm_Baselink.MUID, null, null)}}
                };

                if (_msm_FromNode != null && !_bExistFromNode)
                {
                    muidsDictionary.Add(_fromTableName,new List<CommandResultInfo>{new CommandResultInfo(DbAction.Insert, _msm_FromNode.MUID, null, null)});
                }

                // When both end nodes live in the same table, the to node is appended to the from
                // node's list instead of being added as a second entry with the same key.
                if (_msm_ToNode != null && !_bExistToNode)
                {
                    if (muidsDictionary.ContainsKey(_toTableName))
                    {
                        muidsDictionary[_toTableName].Add(new CommandResultInfo(DbAction.Insert, _msm_ToNode.MUID, null, null));
                    }
                    else
                    {
                        muidsDictionary.Add(_toTableName,new List<CommandResultInfo> {new CommandResultInfo(DbAction.Insert, _msm_ToNode.MUID, null, null)});
                    }
                }
                return muidsDictionary;
            }
        }
    }
}
