/*
 * Repoints a connection line at a network link: it sets the row's _updateField to the new link ID
 * and moves the line's last vertex onto a point taken from that link in _netLinkTableName. On the
 * first Execute the old geometry, the new geometry and the old ID are captured, and later redos or
 * a deserialized command reuse them. UndoCore writes the captured values back, and
 * TableActionMuids lists only the parts that changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "UpdateCatchConToLink")]
    public class UpdatePolyBasedConToNetLink : BaseDBCommand
    {
        #region Fields

        [DataMember]
        private string _MUID;
        [DataMember]
        private readonly string _newToID;
        [DataMember]
        private string _oldToID;
        [DataMember]
        private byte[] _newGeom;
        [DataMember]
        private byte[] _oldGeom;
        [DataMember]
        private string _netLinkTableName;
        [DataMember]
        private string _updateField;
        #endregion

        #region Constructors

        /// <summary>
        /// Throws when the table is not an IMUGeomTable or the link ID is null or empty; the table
        /// name and field are stored before those checks.
        /// </summary>
        public UpdatePolyBasedConToNetLink(IMUTable table, string muid, string toLinkID, string netLinkTableName, string updateField)
            : base(table.DataTables)
        {
            _table = table;
            _netLinkTableName = netLinkTableName;
            _updateField = updateField;
            IMUGeomTable geometryTable = table as IMUGeomTable;
            if (geometryTable == null)
            {
                throw new Exception("Table passed in is invalid.");
            }
            _MUID = muid;
            if (string.IsNullOrEmpty(toLinkID))
            {
                throw new ArgumentException("Can not update catchment connection to a empty link.", "toLinkID");
            }
            _newToID = toLinkID;
        }

        #endregion

        #region Overrides

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;

            if (_newGeom == null)
            {
                _oldGeom = _dataTables.DataSourceBase.GetGeometry(_table.TableName, _MUID);

                // Throws when the stored bytes do not parse as a line string.
                GeoAPI.Geometries.ILineString lineString = Amelia.SharedComponents.GeoAPIHelper.GetILineStringFromWKB(_oldGeom);
                if (lineString == null)
                {
                    throw new Exception("Failed to update catchment connection link. The geometry is invalid.");
                }
                // Calculate the correct coordinate
                GeoAPI.Geometries.ICoordinate endCoordinate;
                if (!string.IsNullOrEmpty(_newToID))
                {
                    byte[] toNodeGeometry = _dataTables.DataSourceBase.GetGeometry(_netLinkTableName, _newToID);
                    if (toNodeGeometry == null)
                    {
                        throw new Exception("Failed to update 'To' node. The to node ID is invalid.");
                    }

                    // The new end is the point GetMidPointOfLineStringFromWKB gives for the link's
                    // geometry; a missing link geometry throws.
                    GeoAPI.Geometries.IPoint pointGeometry = GeoAPIHelper.GetMidPointOfLineStringFromWKB(toNodeGeometry);
                    endCoordinate = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(pointGeometry.X, pointGeometry.Y);
                }
                else
                {
                    // Fallback end: 3 units along X from the line's first vertex, e.g. (10, 5)
                    // gives (13, 5).
                    GeoAPI.Geometries.ICoordinate midCoordinate = lineString.Coordinates[0];
                    endCoordinate = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(midCoordinate.X + 3, midCoordinate.Y);
                }

                GeoAPI.Geometries.ICoordinate startCoordinate = lineString.Coordinates[lineString.Coordinates.Length - 1];
                // Despite its name, startCoordinate holds the current last vertex. If it already
                // lies at the target point by CloseEnoughAsEqual, _oldGeom is kept; e.g. last
                // vertex (100, 50) and link point (100, 50) leave the line unchanged.
                if (MathBasics.CloseEnoughAsEqual(startCoordinate.X, endCoordinate.X)
                    && MathBasics.CloseEnoughAsEqual(startCoordinate.Y, endCoordinate.Y))
                {
                    _newGeom = _oldGeom;
                }
                else
                {
                    // Only the last vertex moves; the first and any middle vertices stay.
                    lineString.Coordinates[lineString.Coordinates.Length - 1] = endCoordinate;
                    _newGeom = Amelia.SharedComponents.GeoAPIHelper.GetWKBILineString(lineString);
                }
            }
            if (_oldToID == null)
            {
                // Read once, so an undo after any number of redos restores the value from before
                // the first Execute.
                _oldToID = _table.GetString(_MUID, _updateField);
            }
            bool fails = true;
            // Compares array references: this is false only when _newGeom is _oldGeom itself, so a
            // rebuilt array is written even if its bytes match.
            if (_oldGeom != _newGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _newGeom);
                fails = false;
            }

            if (_oldToID != _newToID)
            {
                _table.SetValue(_MUID, _updateField, _newToID);
                fails = false;
            }
            // ExecuteFail means neither the geometry nor the field was written.
            _status = fails ? UndoCommandStatus.ExecuteFail : UndoCommandStatus.ExecuteSuccessful;
        }

        public override void UndoCore()
        {
            if (_status == UndoCommandStatus.ExecuteFail)
            {
                // Nothing was written, so the status stays ExecuteFail and TableActionMuids keeps
                // returning null.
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
            _status = UndoCommandStatus.UndoSuccessful;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.UndoSuccessful && Status != UndoCommandStatus.ExecuteSuccessful)
                {
                    return null;
                }

                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>
                {
                    { _table.TableName, new List<CommandResultInfo>()}
                };
                // A field Update entry is added when the ID changed, and a Geom entry with the new
                // bytes when the geometry was replaced; after an undo the same new values are
                // reported.
                if (_oldToID != _newToID)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Update, _MUID, _updateField, _newToID));
                }
                if (_oldGeom != _newGeom)
                {
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Geom, _MUID, "geometry", _newGeom));
                }
                return muidsDictionary;
            }
        }
        #endregion
    }
}
