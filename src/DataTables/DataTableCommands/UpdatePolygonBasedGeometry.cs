/*
 * Undoable command that replaces the polygon geometry of one row in a polygon-based table and has
 * the named connection table recompute the connections attached to that row. The constructors
 * encode the new shape as WKB up front, from a point list or from an IPolygon. Execute saves the
 * old WKB once, writes the new one, then recomputes connections from the row's current position;
 * UndoCore writes the old WKB back and recomputes again. Connection geometries from the latest
 * recompute are kept for TableActionMuids.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    /// The update catchment geometry.
    /// </summary>
    [DataContract(Name = "UpdateCatchmentGeometry", Namespace = DataModuleConstants.TableCommandsNameSpace)]
    public class UpdatePolygonBasedGeometry : BaseDBCommand
    {
        #region Fields
        /// <summary>
        /// WKB read on the first Execute only; a redo keeps it, so undo returns to the geometry
        /// from before the first run.
        /// </summary>
        [DataMember]
        private byte[] _oldGeometry;

        /// <summary>
        /// Encoded in the constructor, so Execute writes it without conversion.
        /// </summary>
        [DataMember]
        private byte[] _newGeometry;
        [DataMember]
        private string _muid;
        [DataMember]
        private string _connectionTableName;
        /// <summary>
        /// Map from connection key to WKB geometry from the latest recompute; replaced by both
        /// Execute and UndoCore.
        /// </summary>
        [DataMember]
        private Dictionary<string, byte[]> _connMuids;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Converts the point list to polygon WKB through GeoAPIHelper before storing it.
        /// </summary>
        public UpdatePolygonBasedGeometry(IMUTable table, string muid, List<Point2D> newGeometry, string connectionTableName)
            : base(table.DataTables)
        {
            if (table == null || string.IsNullOrEmpty(muid) || newGeometry == null)
            {
                throw new ArgumentNullException(string.Empty, "The arguments passed into command 'UpdateGeometry' are invalid.");
            }

            _table = table;
            _muid = muid;
            _newGeometry = GeoAPIHelper.GetWKBPolygonPoints(newGeometry);
            _connectionTableName = connectionTableName;
        }

        /// <summary>
        /// Same as the list overload, but encodes an IPolygon.
        /// </summary>
        public UpdatePolygonBasedGeometry(IMUTable table, string muid, IPolygon newGeometry, string connectionTableName)
            : base(table.DataTables)
        {
            if (table == null || string.IsNullOrEmpty(muid) || newGeometry == null)
            {
                throw new ArgumentNullException(string.Empty, "The arguments passed into command 'UpdateGeometry' are invalid.");
            }

            _table = table;
            _muid = muid;
            _newGeometry = (byte[])GeoAPIHelper.GetWKBIPolygon(newGeometry, false);
            _connectionTableName = connectionTableName;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Null unless Executed or Undone; reports the row's new WKB plus a connection-table entry
        /// when recompute results exist.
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
                                                      new CommandResultInfo(DbAction.Update, _muid, "geometry", _newGeometry)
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
        /// <summary>
        /// Reads and writes the row geometry through _dataTables.DataSource; the polygon-table
        /// check comes first, so a wrong table throws before anything is written.
        /// </summary>
        public override void Execute()
        {
            _timeOfExceution = System.DateTime.Now;
            _status = UndoCommandStatus.Processing;

            var tablePolygon = _table as IMUPolygonBasedTable;
            if(tablePolygon == null)
            {
                throw new InvalidDataException("The table is not a polygon based table.");
            }
            
            if (_oldGeometry == null)
            {
                _oldGeometry = _dataTables.DataSource.GetGeometry(_table.TableName, _muid);    
            }

            _dataTables.DataSource.SetGeometry(_table.TableName, _muid, _newGeometry);

            // need to update all the connection tables
            Point2D oldCentroid = tablePolygon.GetPosition(_muid); 
            // The position is read after the new geometry is written, so connections are
            // recomputed from the position the table reports at that point; the cast throws
            // InvalidCastException if the named table is not a polygon connection table, after the
            // geometry was already written.
            _connMuids = ((IMUPolygonConnBaseTable)_dataTables[_connectionTableName]).UpdateGeomOnPolygonBasedEdit(_muid, oldCentroid);

            _status = UndoCommandStatus.Executed;
        }

        /// <summary>
        /// No RedundantRedo check: it writes _oldGeometry back unconditionally, which needs a prior
        /// Execute to have captured it.
        /// </summary>
        public override void UndoCore()
        {
            var tablePolygon = _table as IMUPolygonBasedTable;
            if (tablePolygon == null)
            {
                throw new InvalidDataException("The table is not a polygon based table.");
            }
            
            _dataTables.DataSource.SetGeometry(_table.TableName, _muid, _oldGeometry);
             
            // need to update all the connection tables
            Point2D oldCentroid = tablePolygon.GetPosition(_muid);
            // Recomputes connections from the position read after the old geometry is restored;
            // the results replace _connMuids for TableActionMuids.
            _connMuids = ((IMUPolygonConnBaseTable)_dataTables[_connectionTableName]).UpdateGeomOnPolygonBasedEdit(_muid, oldCentroid);
            _status = UndoCommandStatus.Undone;
        }
        #endregion
    }
}
