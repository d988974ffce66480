using System.Collections.Generic;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A table of lines connecting a source object to a location object (a node, link or other
    /// element, chosen by a location type).
    /// </summary>
    public interface IConnectLineTable : IMUGeomTable
    {
        string SourceTableName { get; }

        string SourceObjIdField { get; }

        string LocationObjIdField { get; }

        /// <summary>
        /// In the source table: the field holding the location type.
        /// </summary>
        string SourceTable_LocationTypeField { get; }

        /// <summary>
        /// In the source table: per location type, the field holding the location id.
        /// </summary>
        IDictionary<int, string> SourceTable_LocationFields { get; }

        bool IsSharedLocationIdField { get; }

        IMUData CreateRowData(List<Point2D> geometry, string sourceObjId, string locationObjId);

        string GetLocationObjId(string sourceObjId, int? locationType);

        Point2D GetLocationObjGeomPoint(string locationId, int? locationType);

        KeyValuePair<string, byte[]>? UpdateGeomOnSourceObjMoved(string sourceObjId, Point2D newPointPosition);

        Dictionary<string, byte[]> UpdateGeomOnLocationObjMoved(string locationObjMUID, int locationType, params int[] addtionalType);
    }
}
