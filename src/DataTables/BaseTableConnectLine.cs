/*
 * Keeps line geometries that join a source object to a location object, and keeps them in step
 * when either end moves. New rows get their WKB line from a point list, and derived classes store
 * the two ids through SetSourceLocationData. Location ids are looked up in the source table, using
 * the column that SourceTable_LocationFields maps to the location type. Location points come from
 * LocationTableNames: the midpoint for from/to-node tables, otherwise the first vertex. When an
 * end moves, the matching lines are read from the data source, one end vertex is replaced with the
 * point converted to SI units, and the new WKB is written back and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using System.Globalization;
using GeoAPI.Geometries;
using Coordinate = GisSharpBlog.NetTopologySuite.Geometries.Coordinate;
namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// BaseTableConnectLine class
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class BaseTableConnectLine<T> : BaseTableGeometry<T, GeometryLine>, IConnectLineTable
        where T : Services.DataSource.DataTypes.mu_GeomBase, new()
    {
        #region Private/Internal Properties and Methods

        /// <summary>
        /// Derived classes write the source and location ids into the row's own fields. It is
        /// called only for rows that got a geometry.
        /// </summary>
        abstract internal void SetSourceLocationData(IMUData rowData, string sourceObjId, string locationObjId);

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b. Null stays null, which string.Format writes as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// The object id field
        /// </summary>
        public string SourceObjIdField { get; set; }
        /// <summary>
        /// The location id field
        /// </summary>
        public string LocationObjIdField { get; set; }
        /// <summary>
        /// Gets or sets the name of the source table.
        /// </summary>
        /// <value>
        /// The name of the source table.
        /// </value>
        public string SourceTableName { get; set; }
        /// <summary>
        /// Gets or sets the source table location type field.
        /// </summary>
        /// <value>
        /// The source table location type filed.
        /// </value>
        public string SourceTable_LocationTypeField { get; set; }
        /// <summary>
        /// Gets or sets the source table location fields.
        /// </summary>
        /// <value>
        /// The source table location fields.
        /// </value>
        public IDictionary<int, string> SourceTable_LocationFields { get; set; }
        /// <summary>
        /// Gets or sets the location table names.
        /// </summary>
        /// <value>
        /// The location table names.
        /// </value>
        public IDictionary<int, string> LocationTableNames { get; set; }
        /// <summary>
        /// Gets a value indicating whether is shared location id field.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is shared location id field; otherwise, <c>false</c>.
        /// </value>
        public bool IsSharedLocationIdField
        {
            get
            {
                // Comparing each neighbouring pair is enough to prove all mapped field names are
                // equal. An empty or one-entry map gives true, and a null map throws.
                List<string> locIdFields = SourceTable_LocationFields.Values.ToList();
                for (int i = 0; i < locIdFields.Count - 1; i++)
                {
                    if (locIdFields[i] != locIdFields[i + 1])
                        return false;
                }
                return true;
            }
        }

        public IMUData CreateRowData(List<Point2D> geometry, string sourceObjId, string locationObjId)
        {
            IMUData rowData = CreateRowData();
            // A null or empty point list returns a blank row with no geometry and no ids set.
            if (geometry == null || geometry.Count == 0)
                return rowData;

            // The T constraint makes the new row a mu_GeomBase, so this cast holds for rows built
            // by CreateRowData.
            var geometryRow = (Services.DataSource.DataTypes.mu_GeomBase)rowData;

            geometryRow.GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geometry);

            SetSourceLocationData(rowData, sourceObjId, locationObjId);

            return rowData;
        }

        public string GetLocationObjId(string sourceObjId, int? locationType)
        {
            // A missing type or an empty id gives null before any dictionary or table lookup.
            if (locationType.HasValue == false || string.IsNullOrEmpty(sourceObjId))
                return null;

            // Throws KeyNotFoundException if the type has no entry in SourceTable_LocationFields.
            string locIdField = SourceTable_LocationFields[locationType.Value];
            var sourceTable = _dataTables[SourceTableName];
            return sourceTable.GetString(sourceObjId, locIdField);
        }

        public Point2D GetLocationObjGeomPoint(string locationId, int? locationType)
        {
            if (locationType.HasValue == false || string.IsNullOrEmpty(locationId))
                return null;

            // The table is found by its name in LocationTableNames for this type, so an unmapped
            // type throws here.
            var locationTable = (IMUGeomTable)_dataTables[LocationTableNames[locationType.Value]];
            var fromToNodeTable = locationTable as IMUFromToNodesTable;
            // Node tables take the midpoint instead of a stored vertex.
            if (fromToNodeTable != null)
                return fromToNodeTable.GetMidPoint(locationId);

            var locationPoints = locationTable.GetGeometry(locationId);
            if (locationPoints != null && locationPoints.Count > 0)
                return locationPoints[0];
            return null;
        }


        /// <summary>
        /// Updates the geom on source object moved.
        /// </summary>
        /// <param name="sourceObjId">The source object id.</param>
        /// <param name="newPointPosition">The new point position.</param>
        /// <returns></returns>
        public KeyValuePair<string, byte[]>? UpdateGeomOnSourceObjMoved(string sourceObjId, Point2D newPointPosition)
        {
            if (newPointPosition == null) return null;
            // Builds a filter such as SourceField = 'abc' to find the lines that start at this
            // source object.
            string where = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}'", SourceObjIdField, EscapeSqlLiteral(sourceObjId));
            Dictionary<string, byte[]> geometryData = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, where);

            KeyValuePair<string, byte[]>? ret = null;

            // Only a single match is updated. With zero or several matches nothing is written and
            // null is returned.
            if (geometryData.Count == 1)
            {
                var member = geometryData.First();
                string muidAffected = member.Key;
                byte[] geometryInDB = member.Value;

                //get geometry object
                ILineString lineString = GeoAPIHelper.GetILineStringFromWKB(geometryInDB, false);
                // Point2D values are converted to SI units before they go into the stored
                // geometry.
                double x = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newPointPosition.X);
                double y = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newPointPosition.Y);
                // The source end is the first vertex of the line.
                lineString.Coordinates[0] = (new Coordinate(x, y));
                byte[] updatedWKB = GeoAPIHelper.GetWKBILineString(lineString, false);
                ret = new KeyValuePair<string, byte[]>(muidAffected, updatedWKB);
                // The updated line is saved to the data source and also returned to the caller as
                // MUID and WKB.
                _dataTables.DataSource.SetGeometry(_tableName, muidAffected, updatedWKB);
            }
            return ret;
        }

        /// <summary>
        /// Updates the geom on location object moved.
        /// </summary>
        /// <param name="locationObjMUID">The location object muid.</param>
        /// <param name="locationType">Type of the location.</param>
        /// <returns></returns>
        public Dictionary<string, byte[]> UpdateGeomOnLocationObjMoved(string locationObjMUID, int locationType, params int[] addtionalType)
        {
            Point2D newPointPosition = GetLocationObjGeomPoint(locationObjMUID, locationType);
            // Null, not an empty dictionary, means the location has no usable point.
            if (newPointPosition == null) return null;

            var geometryUpdated = new Dictionary<string, byte[]>();

            double x = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newPointPosition.X);
            double y = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(newPointPosition.Y);

            string locationTypes = locationType.ToString(CultureInfo.InvariantCulture);
            // Appends the extra types to the list. For example, type 2 with extra types 3 and 5
            // gives "2 , 3 , 5".
            locationTypes = addtionalType.Aggregate(locationTypes, (current, t) => current + " , " + t);

            // The id is matched only against the location field of the first type, even when extra
            // types are listed.
            string where = string.Format(CultureInfo.InvariantCulture,
                "{0} = '{1}' AND {2} in ({3})", SourceTable_LocationFields[locationType],
                EscapeSqlLiteral(locationObjMUID), SourceTable_LocationTypeField, locationTypes);

            // Finds each source object that points at this location. Distinct MUIDs keep each
            // source only once.
            List<string> sourceMuids = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(SourceTableName, "MUID", where, null, isDistinct: true);

            if (sourceMuids.Count > 0)
            {
                where = BuildWhereInContent(SourceObjIdField, sourceMuids, false);
                Dictionary<string, byte[]> geometryData = _dataTables.DataSourceBase.GetMuidGeometriesWhereAndOrdered(_tableName, where);

                foreach (var item in geometryData)
                {
                    var muidAffected = item.Key;
                    var geometryInDB = item.Value;

                    //get geometry object
                    ILineString lineString = GeoAPIHelper.GetILineStringFromWKB(geometryInDB, false);
                    // The location end is the last vertex, so lines with any number of vertices
                    // keep their inner points.
                    lineString.Coordinates[lineString.NumPoints - 1] = new Coordinate(x, y);

                    byte[] updatedWKB = GeoAPIHelper.GetWKBILineString(lineString, false);
                    _dataTables.DataSource.SetGeometry(_tableName, muidAffected, updatedWKB);
                    geometryUpdated.Add(item.Key, updatedWKB);
                }
            }
            // Holds every line that was changed. It is empty when no source object refers to the
            // location.
            return geometryUpdated;
        }
    }

    public class GeometryBase
    {
    }

    public class GeometryPoint : GeometryBase
    {
    }

    public class GeometryLine : GeometryBase
    {
    }

    public class GeometryPolygon : GeometryBase
    {
    }
}
