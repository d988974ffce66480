/*
 * Builds a simplified overview layer of a link network and writes it to the data source. Short
 * dead-end links are dropped. Neighbouring links whose direction is similar are folded into
 * two-point lines, and past a size limit only the longest lines are kept. CreateOverview drives
 * the flow: MergeShortLinks (with TryMerge, MergeLines and GetAngleOfLine) yields lines keyed by
 * MUID, RemoveShortLinks trims them, and CreateCommand plus Insert write each line as WKB into the
 * recreated overview table in one transaction. The static WKB reader, writer and geometry factory
 * are shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics;

using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Tracing;
using GeoAPI.Geometries;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public static class OverviewFactory
    {
        private static readonly GisSharpBlog.NetTopologySuite.IO.WKBReader _wkbReader = new
            GisSharpBlog.NetTopologySuite.IO.WKBReader();

        private static readonly GisSharpBlog.NetTopologySuite.IO.WKBWriter _wkbWriter = new
            GisSharpBlog.NetTopologySuite.IO.WKBWriter();

        private static readonly GisSharpBlog.NetTopologySuite.Geometries.GeometryFactory _geometryFactory = new
            GisSharpBlog.NetTopologySuite.Geometries.GeometryFactory();


        /// <summary>
        /// Tolerance in degrees for treating two link directions as parallel in TryMerge; it is
        /// applied around 0/360 and around 180.
        /// </summary>
        private const double AngleCutoff = 20;


        public static void CreateOverview(BaseDataSource dataSource, int maxNumberOfLines, string[] connectivityTables = null)
        {
            var swMergeShortLinks = new Stopwatch();
            swMergeShortLinks.Start();

            // MergeShortLinks returns null when there is no connectivity, and then the overview
            // table is left untouched.
            Dictionary<string, ILineString> overviewFeatures = MergeShortLinks(dataSource, connectivityTables);
            if (overviewFeatures == null || overviewFeatures.Count == 0)
                return;

            swMergeShortLinks.Stop();

            // Remove short lines. Only makes sense when dealing with very large projects.
            if (overviewFeatures.Count > maxNumberOfLines)
            {
                var swRemoveShortLinks = new Stopwatch();
                swRemoveShortLinks.Start();
                // RemoveShortLinks indexes its sorted list up to maxNumberOfLines, so it relies on
                // this branch guaranteeing more lines than that.
                overviewFeatures = RemoveShortLinks(overviewFeatures, maxNumberOfLines);
                swRemoveShortLinks.Stop();
                Log(string.Format("Time to truncate: {0} ms", swRemoveShortLinks.ElapsedMilliseconds));
            }

            // The table is rebuilt before writing, so earlier overview rows are replaced rather
            // than appended to.
            dataSource.RecreateOverviewTable();

            dataSource.EnableFastWriteOptmizations();

            // Insert the geometries into the overview table in the datasource.
            var swInsert = new Stopwatch();
            swInsert.Start();
            // All inserts run in one explicit transaction; if an insert throws, neither COMMIT nor
            // DisableFastWriteOptmizations is reached.
            dataSource.ExecuteSqlNonQuery("BEGIN;", null);

            // One command is built once and reused for every row; Insert only swaps its two
            // parameter values.
            using (IDbCommand command = CreateCommand(dataSource))
            {
                foreach (var overview in overviewFeatures)
                {
                    string MUID = overview.Key;
                    ILineString line = overview.Value;
                    byte[] wkb = _wkbWriter.Write(line);

                    Insert(MUID, wkb, command);
                }
            }
            dataSource.ExecuteSqlNonQuery("COMMIT;", null);
            swInsert.Stop();

            dataSource.DisableFastWriteOptmizations();

            // The percentage is overview rows over msm_Link rows, e.g. 250 of 1000 gives 25.
            Log(string.Format("Time to create overview: {0} ms. Time to insert: {4} ms. Number of features: {1} ({2} links in total, showing {3:###.#} %)",
                swMergeShortLinks.ElapsedMilliseconds,
                dataSource.GetNumberOfRows(dataSource.OverviewGeometryTableName, null),
                dataSource.GetNumberOfRows("msm_Link", null),
                100d * dataSource.GetNumberOfRows(dataSource.OverviewGeometryTableName, null) / dataSource.GetNumberOfRows("msm_Link", null),
                swInsert.ElapsedMilliseconds));
        }

        /// <summary>
        /// Keeps the maxNumberOfLines entries with the largest straight distance between first and
        /// last coordinate; interior vertices play no part. Squared lengths sort in the same order
        /// as lengths. Example: squared lengths 4, 100 and 25 with a limit of 2 keep the 100 and 25
        /// lines. The caller must pass at least maxNumberOfLines entries, or indexing lineLengths
        /// throws.
        /// </summary>
        private static Dictionary<string, ILineString> RemoveShortLinks(Dictionary<string, ILineString> overviewLines, int maxNumberOfLines)
        {
            // From profiling, a good speed boost can be achieved with a manual sort and specific instantiation of the returned dictionary.
            var lineLengths = new List<LineContainer>(overviewLines.Count);
            foreach (var overview in overviewLines)
            {
                string MUID = overview.Key;
                double length = LengthSquared(overview.Value);
                lineLengths.Add(new LineContainer() { lengthSquared = length, ID = MUID });
            }
            lineLengths.Sort(new LineContainerSorter());

            var result = new Dictionary<string, ILineString>(maxNumberOfLines, StringComparer.Ordinal);
            for (int n = 0; n < maxNumberOfLines; n++)
            {
                string ID = lineLengths[n].ID;
                result.Add(ID, overviewLines[ID]);
            }
            return result;
        }

        private class LineContainer
        {
            public string ID;
            public double lengthSquared;
        }

        private class LineContainerSorter : IComparer<LineContainer>
        {
            public int Compare(LineContainer l1, LineContainer l2)
            {
                // Arguments are swapped so the sort is descending, longest first.
                return l2.lengthSquared.CompareTo(l1.lengthSquared);
            }
        }

        /// <summary>
        /// Returns the larger side of the envelope of the msm_Link bounding box, or 0 when no box
        /// comes back or it is not a polygon. A 0 makes the dead-end threshold in MergeShortLinks
        /// 0, so no link is dropped as short.
        /// </summary>
        private static double GetLargestLength(IDataSource dataSource)
        {
            // Find extension of network:
            byte[] wkbBounds = dataSource.GetBoundingBox("msm_Link");
            if (wkbBounds == null)
                return 0;
            var networkBounds = _wkbReader.Read(wkbBounds) as IPolygon;
            if (networkBounds == null)
                return 0;
            double largestLength = System.Math.Max(networkBounds.EnvelopeInternal.Height, networkBounds.EnvelopeInternal.Width);
            return largestLength;
        }

        private static void Log(string text)
        {
        }

        public static IDbCommand CreateCommand(BaseDataSource dataSource)
        {
            IDbCommand command = dataSource.DbConnection.CreateCommand();
            command.CommandText = string.Format("INSERT INTO {0} (MUID,{1},Active) VALUES (@MUID,ST_GeomFromWKB(@geometry, {2}),1);",
                dataSource.OverviewGeometryTableName, "geometry", dataSource.SRID);


            IDbDataParameter muid = command.CreateParameter();
            muid.ParameterName = "@MUID";
            command.Parameters.Add(muid);

            muid = command.CreateParameter();
            muid.ParameterName = "@geometry";
            command.Parameters.Add(muid);
            return command;
        }

        /// <summary>
        /// Fills the parameters of a command from CreateCommand and executes it; it returns true
        /// whatever the affected row count.
        /// </summary>
        public static bool Insert(string MUID, byte[] wkb, IDbCommand command)
        {
            ((IDataParameter)command.Parameters["@MUID"]).Value = MUID;
            ((IDataParameter)command.Parameters["@geometry"]).Value = wkb;
            command.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Emits one line per surviving link, keyed by its MUID, or by MUID plus _merged when
        /// neighbours were folded into it. removedLinks holds links already dropped or consumed, so
        /// such a link is neither processed again nor merged a second time. Every up- and
        /// downstream MUID must be a key of connectivity, or the indexing below throws.
        /// </summary>
        private static Dictionary<string, ILineString> MergeShortLinks(BaseDataSource dataSource, string[] connectivityTables)
        {
            Dictionary<string, IConnections> connectivity = dataSource.GetConnectivity(connectivityTables);

            if (connectivity == null || connectivity.Count == 0) return null;

            var overviewFeaturesDictionary = new Dictionary<string, ILineString>(StringComparer.Ordinal);
            var removedLinks = new HashSet<string>();

            // Dead ends shorter than 1 % of the network extent are dropped; e.g. a network 5000
            // units across gives a threshold of 50.
            double threshold = 0.01 * GetLargestLength(dataSource);

            foreach (var item in connectivity)
            {
                string linkMUID = item.Key;
                var conn = item.Value;

                if (removedLinks.Contains(linkMUID)) continue;

                // Each connectivity WKB is expected to be a line string; anything else gives null
                // here and fails as soon as its coordinates are read.
                var line = _wkbReader.Read(conn.WKB) as ILineString;

                // A link without downstream or without upstream neighbours is a dead end, and only
                // dead ends are tested against the threshold.
                if (conn.DownstreamLinks.Count == 0 || conn.UpstreamLinks.Count == 0)
                {
                    if (Length(line.Coordinates[0], line.Coordinates[line.Coordinates.Length - 1]) < threshold)
                    {
                        // Do not add current line
                        removedLinks.Add(linkMUID);
                        continue;
                    }
                }

                // The original link's angle is used for every merge test below, so a chain grows
                // only while each neighbour stays within AngleCutoff of this first link.
                double angle = GetAngleOfLine(line);

                string firstMergedSearchLink = linkMUID;
                ILineString newLine = null;
                // TryMerge returns the link it merged, whose upstream links are searched next, and
                // null ends the walk. Each merged link is added to removedLinks and skipped
                // afterwards, so the walk cannot revisit a link and must stop.
                while (firstMergedSearchLink != null)
                {
                    List<string> linksToMergeWith = connectivity[firstMergedSearchLink].UpstreamLinks;
                    // line is not updated inside this loop, so newLine ends up spanning the
                    // original link and the last merged upstream link.
                    firstMergedSearchLink = TryMerge(angle, linkMUID, line, linksToMergeWith, removedLinks, connectivity, overviewFeaturesDictionary, ref newLine);
                }

                if (newLine != null)
                    line = newLine;

                /* Try to find link pointing the opposite way if this in not merged properly */
                firstMergedSearchLink = linkMUID;
                while (firstMergedSearchLink != null)
                {
                    // newLine is not reset, so a link merged only upstream still counts as merged
                    // after this walk.
                    List<string> linksToMergeWith = connectivity[firstMergedSearchLink].DownstreamLinks;
                    firstMergedSearchLink = TryMerge(angle, linkMUID, line, linksToMergeWith, removedLinks, connectivity, overviewFeaturesDictionary, ref newLine);
                }

                if (newLine != null)
                {
                    // A merged result is stored under the MUID the walks started from, suffixed
                    // with _merged.
                    overviewFeaturesDictionary.Add(linkMUID + "_merged", newLine);
                }
                else
                {
                    overviewFeaturesDictionary.Add(linkMUID, line);
                }
            }

            return overviewFeaturesDictionary;
        }

        /// <summary>
        /// Scans linksToMergeWith in order and merges line with the first link not yet removed
        /// whose angle is within AngleCutoff of angle, or nearly opposite to it. The result goes to
        /// newLine and the merged link's MUID is returned; null means no link qualified.
        /// </summary>
        private static string TryMerge(double angle, string linkMUID, ILineString line, IEnumerable<string> linksToMergeWith, HashSet<string> removedLinks, Dictionary<string, IConnections> connectivity, Dictionary<string, ILineString> overviewFeaturesDictionary, ref ILineString newLine)
        {
            string firstMergedLine = null;

            foreach (string link in linksToMergeWith)
            {
                if (removedLinks.Contains(link)) continue;

                var linkLine = _wkbReader.Read(connectivity[link].WKB) as ILineString;
                double otherAngle = GetAngleOfLine(linkLine);
                // Example: angles 350 and 5 differ by 345, above 340, so they merge; 10 and 185
                // differ by 175, inside 160 to 200, and merge as opposite directions.
                double difference = System.Math.Abs(angle - otherAngle);

                //
                // Merge if this link and found link have the same angle (also across 0/360) or the angle at the south plane where they point in the opposite directon
                //
                if (difference < AngleCutoff || difference > 360 - AngleCutoff || (difference > 180 - AngleCutoff && difference < 180 + AngleCutoff))
                {
                    // A link emitted on its own earlier in the outer loop is withdrawn, since it
                    // now belongs to the merged line.
                    if (overviewFeaturesDictionary.ContainsKey(link)) overviewFeaturesDictionary.Remove(link);

                    newLine = MergeLines(line, linkLine);

                    removedLinks.Add(link);
                    // Marking the starting link too keeps a later link from absorbing it.
                    removedLinks.Add(linkMUID);
                    firstMergedLine = link;
                    break;
                }
            }
            return firstMergedLine;
        }

        /// <summary>
        /// Squared straight distance between first and last coordinate, ignoring interior vertices.
        /// </summary>
        private static double LengthSquared(ILineString line)
        {
            ICoordinate p1 = line.Coordinates[0];
            ICoordinate p2 = line.Coordinates[line.Coordinates.Length - 1];

            return (p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y);
        }

        private static double DistanceSquared(ICoordinate p1, ICoordinate p2)
        {
            return (p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y);
        }

        private static double Length(ICoordinate p1, ICoordinate p2)
        {
            return System.Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        /// <summary>
        /// Replaces both lines by a two-point line between their outer endpoints, dropping interior
        /// vertices. Example: A (0,0)-(10,0) and B (10,0)-(20,0). B's end is farther from A's start
        /// (400 against 100), so beginning is (20,0). A's start is farther from that point (400
        /// against 100), so end is (0,0).
        /// </summary>
        private static ILineString MergeLines(ILineString lineA, ILineString lineB)
        {
            int indexEnd = lineA.Coordinates.Length - 1;
            int indexStart = lineB.Coordinates.Length - 1;

            // Find endpoints on the new line, i.e. the points that are furthest from each other (since they must be the endpoints of the two lines).
            var beginning = DistanceSquared(lineA.Coordinates[0], lineB.Coordinates[0]) > DistanceSquared(lineA.Coordinates[0], lineB.Coordinates[indexStart]) ?
                lineB.Coordinates[0] :
                lineB.Coordinates[indexStart];

            var end = DistanceSquared(beginning, lineA.Coordinates[0]) > DistanceSquared(beginning, lineA.Coordinates[indexEnd]) ?
                lineA.Coordinates[0] :
                lineA.Coordinates[indexEnd];

            var newLine = _geometryFactory.CreateLineString(new[] { beginning, end });

            return newLine;
        }

        /// <summary>
        /// Returns a direction in degrees that Atan folds into [0,90] or [270,360), so a
        /// non-vertical line and its reverse get the same angle. Y is taken first minus last, so
        /// (0,0) to (1,1) gives slope -1, then -45, then 315. Equal X values give 90 or 270, and a
        /// zero-length line gets 270.
        /// </summary>
        private static double GetAngleOfLine(ILineString line)
        {
            double angle;
            int lastCoordinateIndex = line.Coordinates.Length - 1;
            if (line.Coordinates[0].X != line.Coordinates[lastCoordinateIndex].X)
            {
                double slope = (line.Coordinates[0].Y - line.Coordinates[lastCoordinateIndex].Y) / (line.Coordinates[lastCoordinateIndex].X - line.Coordinates[0].X);
                angle = (System.Math.Atan(slope) * 180) / System.Math.PI;

                if (angle < 0)
                {
                    angle += 360;
                }
            }
            else
            {
                angle = (line.Coordinates[0].Y > line.Coordinates[lastCoordinateIndex].Y) ? 90 : 270;
            }
            return angle;
        }
    }
}
