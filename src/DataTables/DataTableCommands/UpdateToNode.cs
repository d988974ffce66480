using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GeoAPI.Geometries;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    /// <summary>
    /// Updates the 'To' node and the base link to match it.  <br/>
    /// If a <see cref="DataTables"/> command fails then an <see cref="Exception"/> will be thrown.  <br/>
    /// This command will take the object from the time it was instantiated to time Execute is called,
    /// so it can be used to change the table and re-execute.
    /// </summary>
    [DataContract(Name = "UpdateToNode", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class UpdateToNode : BaseDBCommand
    {
        /// <summary>
        /// The base table name for the type of node the command is being performed on.
        /// </summary>
        private readonly string _nodeBaseTableName;
        /// <summary>
        /// The mike unique identifier
        /// </summary>
        [DataMember]
        private string _MUID;
        /// <summary>
        /// The new to identifier
        /// </summary>
        [DataMember]
        private string _newToID;
        /// <summary>
        /// The old to identifier
        /// </summary>
        [DataMember]
        private string _oldToID;
        /// <summary>
        /// The new base link geom
        /// </summary>
        [DataMember]
        private byte[] _newBaseLinkGeom;
        /// <summary>
        /// The old base link geom
        /// </summary>
        [DataMember]
        private byte[] _oldBaseLinkGeom;


        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateToNode" /> class.
        /// </summary>
        /// <param name="table">The table containing the link.</param>
        /// <param name="muid">The muid of the link.</param>
        /// <param name="toNodeID">To node identifier.</param>
        /// <exception cref="System.Exception">Table passed in is invalid.</exception>
        public UpdateToNode(IMUTable table, string muid, string toNodeID)
            : base(table.DataTables)
        {
            _table = table;
            var table2 = table as IMUFromToNodesTable;
            if (table2 == null)
            {
                throw new Exception("Table passed in is invalid.");
            }

            _MUID = muid;
            _newToID = toNodeID;
            _nodeBaseTableName = table2.FromToNodeTable(_newToID).TableName;
        }

        /// <summary>
        /// Executes this instance.      <br/>
        /// This method will set <see cref="BaseDBCommand.Status"/> to <see cref="UndoCommandStatus.Complete"/>.      <br/>
        /// If this command has been executed more than once then no geometry will be fetched, 
        /// so it is possible to change the table after creating the command.  <br/>
        /// If command's values match the ones in the table then <see cref="BaseDBCommand.Status"/> will equal <see cref="UndoCommandStatus.EditWithNoChange"/>.
        /// </summary>
        /// <exception cref="System.Exception">
        /// Failed to update 'To' node. The to node ID is invalid.
        /// or
        /// Failed to update 'To' node. The geometry is invalid.
        /// </exception>
        public override void Execute()
        {
            // Recording the time before anything else stamps the command even when a later step
            // throws, and the status stays InProgress in that case because only the last line sets
            // it.
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.InProgress;

            // The old ID is read only on the first run, so a re-execute after an undo keeps the
            // value that undo restores rather than reading the new one back.
            if (_oldToID == null)
            {
                _oldToID = _table.GetString(_MUID, "_ToNodeID");
            }

            // The geometry is computed only once; later runs reuse both byte arrays, so the table
            // may change after creation without the link being reshaped again.
            if (_newBaseLinkGeom == null)
            {
                _oldBaseLinkGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _MUID);
                var lineToEdit = GeoAPIHelper.GetILineStringFromWKB(_oldBaseLinkGeom, false);
                if (lineToEdit == null)
                {
                    throw new Exception("Failed to update 'To' node. The geometry is invalid.");
                }

                ICoordinate newToCoordinate;
                // A null or empty ID clears the To node, and the end point is then put 3 units in
                // X from the first vertex, e.g. a start at (10, 20) gives an end at (13, 20).
                if (!string.IsNullOrEmpty(_newToID))
                {
                    var nodeGeom = _dataTables.DataSourceBase.GetGeometry(_nodeBaseTableName, _newToID);
                    // A null geometry for the ID is taken to mean that no node with that ID exists
                    // in the node table.
                    if (nodeGeom == null)
                    {
                        throw new Exception("Failed to update 'To' node. The to node ID is invalid.");
                    }

                    var newTo = GeoAPIHelper.GetIPointFromWKB(nodeGeom, false);
                    newToCoordinate = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(newTo.X, newTo.Y);
                }
                else
                {
                    var oldFrom = lineToEdit.Coordinates[0];
                    newToCoordinate = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(oldFrom.X + 3, oldFrom.Y);
                }

                var oldTo = lineToEdit.Coordinates[lineToEdit.Coordinates.Length - 1];
                // When the end already sits on the target within tolerance, the same array is
                // reused so that the reference checks below see no spatial change.
                if (MathBasics.CloseEnoughAsEqual(oldTo.X, newToCoordinate.X) && MathBasics.CloseEnoughAsEqual(oldTo.Y, newToCoordinate.Y))
                {
                    _newBaseLinkGeom = _oldBaseLinkGeom;
                }
                else
                {
                    lineToEdit.Coordinates[lineToEdit.Coordinates.Length - 1] = newToCoordinate;//update new to coordinate
                    _newBaseLinkGeom = GeoAPIHelper.GetWKBILineString(lineToEdit, false);
                }
            }


            var nothingActionDone = true;

            // This is a reference comparison, not a byte comparison; it differs only when a new
            // array was built above.
            if (_oldBaseLinkGeom != _newBaseLinkGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _newBaseLinkGeom);
                nothingActionDone = false;
            }

            // String inequality, so a null old ID and an empty new ID still count as a change and
            // get written.
            if (_oldToID != _newToID)             
            {
                _table.SetValue(_MUID, "_ToNodeID", _newToID);
                nothingActionDone = false;
            }

            // EditWithNoChange makes UndoCore do nothing and makes TableActionMuids return null.
            _status = nothingActionDone ? UndoCommandStatus.EditWithNoChange : UndoCommandStatus.Complete;
        }

        /// <summary>
        /// <see cref="IUndo" />
        /// </summary>
        public override void UndoCore()
        {
            // Nothing was written, so there is nothing to restore.
            if (_status == UndoCommandStatus.EditWithNoChange)
            {
                return;
            }

            // These are the same checks Execute used, so undo reverses exactly the writes that
            // Execute made.
            if (_oldBaseLinkGeom != _newBaseLinkGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _oldBaseLinkGeom);
            }

            if (_oldToID != _newToID)
            {
                _table.SetValue(_MUID, "_ToNodeID", _oldToID);
            }

            _status = UndoCommandStatus.Undone;
        }

        /// <summary>
        /// Gets the table and muids edited in the command.
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                // Only a finished or undone command reports its edits; other states return null.
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Complete)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    {_table.TableName, new List<CommandResultInfo>()}
                };

                // The ID edit is always reported, even when the ID did not change and only the
                // geometry moved.
                muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Edit, _MUID, "_ToNodeID",
                    _newToID));

                // The geometry entry always carries the new bytes, even after an undo.
                if (_oldBaseLinkGeom != _newBaseLinkGeom)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Spatial, _MUID, "geometry",
                        _newBaseLinkGeom));
                }

                return muidsDictionary;
            }
        }
    }

}
