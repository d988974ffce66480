/*
 * Repoints a connection line at another polygon: it sets the row's _updateField to the new polygon
 * ID and moves the line's first vertex onto a point taken from that polygon in
 * _polyBasedTableName. Execute computes the new geometry once and captures the old geometry and
 * old ID on the first run, so redo and a deserialized command reuse them. UndoCore writes the
 * captured old values back, and TableActionMuids lists only the parts that changed.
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
    [DataContract(Name = "UpdateCatchConCatchmentID")]
    public class UpdatePolyBasedConPolyID : BaseDBCommand
    {
        #region Fields

        [DataMember]
        private string _MUID;
        [DataMember]
        private readonly string _newCatchID;
        [DataMember]
        private string _oldCatchID;
        [DataMember]
        private byte[] _newGeom;
        [DataMember]
        private byte[] _oldGeom;
        [DataMember]
        private string _polyBasedTableName;
        [DataMember]
        private string _updateField;
        #endregion

        #region Constructors

        /// <summary>
        /// Throws when the table is not an IMUGeomTable or the new ID is null or empty; the cast
        /// result is used only for that check.
        /// </summary>
        public UpdatePolyBasedConPolyID(IMUTable table, string muid, string newCatchID, string polyBasedTableName, string updateField)
            : base(table.DataTables)
        {
            _table = table;
            IMUGeomTable geometryTable = table as IMUGeomTable;
            if (geometryTable == null)
            {
                throw new Exception("Table passed in is invalid.");
            }
            _MUID = muid;
            if (string.IsNullOrEmpty(newCatchID))
            {
                throw new ArgumentException("Can not update catchment connection to a empty node.", "toNodeID");
            }
            _newCatchID = newCatchID;
            _polyBasedTableName = polyBasedTableName;
            _updateField = updateField;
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
                    throw new Exception("Failed to update catchment connection catchment. The geometry is invalid.");
                }
                // Calculate the correct coordinate
                GeoAPI.Geometries.ICoordinate startCoordinate;
                if (!string.IsNullOrEmpty(_newCatchID))
                {
                    // The new start is the point GetCentroidOfIPolygonFromWKB gives for the target
                    // polygon; a missing polygon geometry throws.
                    byte[] toNodeGeometry = _dataTables.DataSourceBase.GetGeometry(_polyBasedTableName, _newCatchID);
                    if (toNodeGeometry == null)
                    {
                        throw new Exception("Failed to update 'To' node. The to node ID is invalid.");
                    }

                    GeoAPI.Geometries.IPoint pointGeometry = GeoAPIHelper.GetCentroidOfIPolygonFromWKB(toNodeGeometry);
                    startCoordinate = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(pointGeometry.X, pointGeometry.Y);
                }
                else
                {
                    // Fallback start: 3 units along X from the current first vertex, e.g. (10, 5)
                    // becomes (13, 5).
                    GeoAPI.Geometries.ICoordinate midCoordinate = lineString.Coordinates[0];
                    startCoordinate = new GisSharpBlog.NetTopologySuite.Geometries.Coordinate(midCoordinate.X + 3, midCoordinate.Y);
                }

                GeoAPI.Geometries.ICoordinate endCoordinate = lineString.Coordinates[lineString.Coordinates.Length - 1];
                // When CloseEnoughAsEqual accepts both X and Y, the new start would coincide with
                // the last vertex, so _oldGeom is kept; e.g. target (100, 50) with last vertex
                // (100, 50) leaves the line unchanged.
                if (MathBasics.CloseEnoughAsEqual(endCoordinate.X, startCoordinate.X)
                    && MathBasics.CloseEnoughAsEqual(endCoordinate.Y, startCoordinate.Y))
                {
                    _newGeom = _oldGeom;
                }
                else
                {
                    // Only the first vertex moves; all others keep their positions.
                    lineString.Coordinates[0] = startCoordinate;
                    _newGeom = Amelia.SharedComponents.GeoAPIHelper.GetWKBILineString(lineString);
                }
            }
            if (_oldCatchID == null)
            {
                // Read once, so an undo after any number of redos restores the value from before
                // the first Execute.
                _oldCatchID = _table.GetString(_MUID, _updateField);
            }
            bool fails = true;
            // Compares array references, so it is false only when _newGeom was set to _oldGeom
            // itself; a rebuilt array is written even if its bytes match.
            if (_oldGeom != _newGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _newGeom);
                fails = false;
            }

            if (_oldCatchID != _newCatchID)
            {
                _table.SetValue(_MUID, _updateField, _newCatchID);
                fails = false;
            }
            // ExecuteFail means nothing was written: neither the geometry nor the field changed.
            _status = fails ? UndoCommandStatus.ExecuteFail : UndoCommandStatus.ExecuteSuccessful;
        }

        public override void UndoCore()
        {
            if (_status == UndoCommandStatus.ExecuteFail)
            {
                // Skipping leaves the status at ExecuteFail, so TableActionMuids keeps returning
                // null.
                return;
            }
            if (_oldGeom != _newGeom)
            {
                _dataTables.DataSourceBase.SetGeometry(_table.TableName, _MUID, _oldGeom);
            }
            if (_oldCatchID != _newCatchID)
            {
                _table.SetValue(_MUID, _updateField, _oldCatchID);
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

                // Adds a field Update when the ID changed and a Geom entry with the new bytes when
                // the geometry was replaced; after an undo the same new values are reported.
                if(_oldCatchID != _newCatchID)
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Update, _MUID, _updateField, _newCatchID));
                if(_oldGeom != _newGeom)
                    muidsDictionary[_table.TableName].Add(new CommandResultInfo(DbAction.Geom, _MUID, "geometry", _newGeom));

                return muidsDictionary;
            }
        }
        #endregion
    }
}
