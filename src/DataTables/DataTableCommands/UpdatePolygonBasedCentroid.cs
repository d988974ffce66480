/*
 * Undoable command that moves the centroid position of one row in a polygon-based table and has
 * the named connection table recompute the geometries of the connections attached to that row.
 * Execute records the old position once, sets the new one, snapshots the row's geometry, and asks
 * the connection table to update from the new centroid. UndoCore sets the old position back and
 * asks for the same recompute from it. The connection geometries returned by each recompute are
 * kept so TableActionMuids can report them next to the row's geometry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    using Amelia.Infrastructure.Interface.Enum;

    /// <summary>
    /// The update catchment centroid.
    /// </summary>
    [DataContract(Name = "UpdateCatchmentCentroid", Namespace = DataModuleConstants.TableCommandsNameSpace)]
    public class UpdatePolygonBasedCentroid : BaseDBCommand
    {
        #region Fields
        /// <summary>
        /// Position read on the first Execute and restored by UndoCore; later runs keep the first
        /// value.
        /// </summary>
        [DataMember]
        private Point2D _oldCentroid;

        [DataMember]
        private Point2D _newCentroid;
        [DataMember]
        private string _muid;
        [DataMember]
        private string _connectionTableName;
        /// <summary>
        /// Map from connection key to WKB geometry returned by the latest
        /// UpdateGeomOnPolygonBasedEdit call; replaced on every Execute and UndoCore.
        /// </summary>
        [DataMember]
        private Dictionary<string, byte[]> _connMuids;
        /// <summary>
        /// Row geometry read after the first SetPosition and kept unchanged for later runs.
        /// </summary>
        [DataMember]
        private byte[] _catchmentNewGeom;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Checks only the arguments; whether the table is polygon based and the connection table
        /// can be cast are checked when Execute runs.
        /// </summary>
        public UpdatePolygonBasedCentroid(IMUTable table, string muid, Point2D newCentroid, string connectionTableName)
            : base(table.DataTables)
        {
            if (table == null || string.IsNullOrEmpty(muid) || newCentroid == null)
            {
                throw new ArgumentNullException(string.Empty, "The arguments passed into command 'UpdateCatchmentCentroid' are invalid.");
            }

            _table = table;
            _muid = muid;
            _newCentroid = newCentroid;

            _connectionTableName = connectionTableName;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Null unless Executed or Undone; always lists the row geometry, then adds a
        /// connection-table entry when connection results exist. Dictionary.Add throws if
        /// _connectionTableName is null or equals the row's table name.
        /// </summary>
        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Undone && Status != UndoCommandStatus.Executed)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                                      {
                                          {
                                              _table.TableName,
                                              new List<CommandResultInfo>
                                                  {
                                                      new CommandResultInfo(DbAction.Update, _muid, "geometry", _catchmentNewGeom)
                                                  }
                                          }
                                      };

                if (_connMuids != null)
                {
                    var infos = new List<CommandResultInfo>();
                    foreach (var pair in _connMuids)
                    {
                        infos.Add(new CommandResultInfo(DbAction.Update, pair.Key, "geometry", pair.Value));
                    }

                    muidsDictionary.Add(_connectionTableName, infos);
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

            // The polygon-table check is made on each Execute and UndoCore rather than in the
            // constructor.
            var tablePolygon = _table as IMUPolygonBasedTable;
            if (tablePolygon == null)
            {
                throw new InvalidDataException("The table for command 'UpdateCatchmentCentroid' is not a polygon based table.");
            }

            if (_oldCentroid == null)
            {
                _oldCentroid = tablePolygon.GetPosition(_muid);
            }

            // The row position is set before connections are recomputed, and the new centroid is
            // also passed directly to the connection table.
            tablePolygon.SetPosition(_muid, _newCentroid);

            if (_catchmentNewGeom == null)
            {
                _catchmentNewGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _muid);    
            }
            
            // Throws InvalidCastException if the named table is not a polygon connection table,
            // after the row position has already changed.
            _connMuids = ((IMUPolygonConnBaseTable)_dataTables[_connectionTableName]).UpdateGeomOnPolygonBasedEdit(_muid, _newCentroid);

            _status = UndoCommandStatus.Executed;
        }

        public override void UndoCore()
        {
            var tablePolygon = _table as IMUPolygonBasedTable;
            if (tablePolygon == null)
            {
                throw new InvalidDataException("The table for command 'UpdateCatchmentCentroid' is not a polygon based table.");
            }

            // Uses the position captured by Execute, so UndoCore needs a prior Execute; it has no
            // RedundantRedo check.
            tablePolygon.SetPosition(_muid, _oldCentroid);
            _connMuids = ((IMUPolygonConnBaseTable)_dataTables[_connectionTableName]).UpdateGeomOnPolygonBasedEdit(_muid, _oldCentroid);

            _status = UndoCommandStatus.Undone;
        }
        #endregion
    }
}
