/*
 * Builds small networks through table commands, runs the data source's overview, quad-tree and
 * boundary-interval routines on them and reads the results back: overview and quad-tree rows with
 * raw SQL through the data source's reader, validity intervals from the boundary table. Boundary
 * time series are plain text files written into a temporary folder and found either by absolute
 * path or relative to the project file path set on the shell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.SharedComponents;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J15 overview geometry, J16 map-extent quad tree and J18 boundary validity interval, run on
    /// a model database that the example shell opens.
    /// </summary>
    public class OverviewTests
    {
        /// <summary>
        /// The 0..100 square used as map extent; its first split makes four 50-unit quadrants.
        /// </summary>
        private static readonly Rectangle Extent = new Rectangle(new Point2D(0, 0), new Point2D(100, 100));

        private static void AddNode(ModelDatabase db, string muid, double x, double y)
        {
            db.Tables["msm_Node"].InsertByCommand(ref muid, new List<Point2D> { new Point2D(x, y) });
        }

        /// <summary>
        /// Takes the vertices as flat x,y pairs, so xy must have even length, and ties the link to
        /// its end nodes through the _FromNodeID and _ToNodeID fields; a null node leaves that end
        /// open, as the L3 dead end does.
        /// </summary>
        private static void AddLink(ModelDatabase db, string muid, string from, string to, params double[] xy)
        {
            var points = new List<Point2D>();
            for (int i = 0; i < xy.Length; i += 2) points.Add(new Point2D(xy[i], xy[i + 1]));
            var fields = new Dictionary<string, object> { { "_FromNodeID", from }, { "_ToNodeID", to } };
            db.Tables["msm_Link"].InsertByCommand(ref muid, points, fields);
        }

        /// <summary>
        /// Collects the first column of every row as text; the reader is closed in finally so a
        /// failed read does not leave it open for the next query.
        /// </summary>
        private static List<string> Strings(ModelDatabase db, string sql)
        {
            var values = new List<string>();
            try
            {
                db.DataSource.ExecuteSqlReader(sql);
                while (db.DataSource.Read()) values.Add(db.DataSource.GetString(0));
            }
            finally
            {
                db.DataSource.CloseSqlReader();
            }
            return values;
        }

        private static void AddBoundary(ModelDatabase db, string muid, Dictionary<string, object> fields)
        {
            // Boundaries get no geometry here, only fields.
            db.Tables["msm_BBoundary"].InsertByCommand(ref muid, null, fields);
        }

        private static MsmBBoundaryTable Boundaries(ModelDatabase db)
        {
            return (MsmBBoundaryTable)db.Tables["msm_BBoundary"];
        }

        [Fact]
        public void OverviewMergesAlignedLinksAndDropsAShortDeadEnd()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                AddNode(db, "N1", 0, 0);
                AddNode(db, "N2", 100, 0);
                AddNode(db, "N3", 200, 2);
                // L2 is bent 1.15 degrees from L1: their angles are 358.85 and 0.
                AddLink(db, "L1", "N1", "N2", 0, 0, 100, 0);
                AddLink(db, "L2", "N2", "N3", 100, 0, 200, 2);
                // L3 is one unit long and its to-node is null: a dead end far shorter than the
                // line it hangs from.
                AddLink(db, "L3", "N3", null, 200, 2, 200, 3);

                // The argument is the overview's row limit, here more than the three links, so no
                // line is dropped for count.
                db.DataSource.CreateOverview(10);

                // L1 (100 long) and L2 (rising 2 over 100) meet almost in line at N2, so they
                // become one line under L1's MUID with a _merged suffix, running from N3's end
                // back to N1, and L3 is absent from the active rows.
                Assert.Equal(new[] { "L1_merged LINESTRING(200 2, 0 0)" }, Strings(db, "SELECT MUID || ' ' || AsText(geometry) FROM overviewGeometry WHERE Active = 1"));
            }
        }

        [Fact]
        public void OverviewKeepsTheLongestLinesWhenThereAreMoreThanMaxRows()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                AddNode(db, "N1", 0, 0);
                AddNode(db, "N2", 100, 0);
                AddNode(db, "N3", 100, 50);
                AddLink(db, "L1", "N1", "N2", 0, 0, 100, 0);
                AddLink(db, "L2", "N2", "N3", 100, 0, 100, 50);
                AddLink(db, "L3", "N3", "N1", 100, 50, 0, 0);

                // The sides are 100 (L1), 50 (L2) and about 111.8 (L3, from 100,50 to 0,0); with a
                // limit of two rows the shortest, L2, is left out, and no corner is near straight,
                // so nothing is merged.
                db.DataSource.CreateOverview(2);

                Assert.Equal(new[] { "L1", "L3" }, Strings(db, "SELECT MUID FROM overviewGeometry ORDER BY MUID"));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void QuadTreeSplitsTheCellsThatHoldMoreFeaturesThanThePageSize(bool postGIS)
        {
            using (var db = postGIS ? ModelDatabase.PostGIS() : ModelDatabase.SpatiaLite())
            {
                AddNode(db, "N1", 10, 10);
                AddNode(db, "N2", 80, 80);
                AddNode(db, "N3", 90, 90);

                db.DataSource.CreateMapExtentQuadTreeSplitInfo(Extent, 1);

                // Page size 1: the root holds three nodes and is split; quadrant 1, from 50 to 100
                // on both axes, holds N2 and N3 and is split; its quadrant 1, from 75 to 100,
                // still holds both and is split; cells with one node or none get no row.
                Assert.Equal(new[] { "msm_Node", "msm_Node_1", "msm_Node_1_1" }, Strings(db, "SELECT MUID FROM mapExtentQuadTreeTable ORDER BY MUID"));
                Assert.True(db.DataSource.IsMapQuadTreeSplitIDExistEx(db.DataSource.DbConnection, "msm_Node_1_1"));
                // Only quadrant 1 holds more than one node, so msm_Node_0 was never split and has
                // no row.
                Assert.False(db.DataSource.IsMapQuadTreeSplitIDExistEx(db.DataSource.DbConnection, "msm_Node_0"));
            }
        }

        [Fact]
        public void QuadTreeStopsSplittingCellsAroundNodesOnOnePoint()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                // Every cell around the point holds both nodes, more than the page size.
                AddNode(db, "N1", 30, 30);
                AddNode(db, "N2", 30, 30);

                db.DataSource.CreateMapExtentQuadTreeSplitInfo(Extent, 1);

                var cells = Strings(db, "SELECT MUID FROM mapExtentQuadTreeTable ORDER BY MUID");
                // msm_Node_2 is the quadrant holding 30,30; the two nodes can never be separated,
                // so splitting must end at some depth, and only the first two ids are checked
                // because every deeper id sorts after them.
                Assert.Equal(new[] { "msm_Node", "msm_Node_2" }, cells.Take(2));
            }
        }

        [Fact]
        public void QuadTreeOfOneTableReplacesOnlyThatTablesCells()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                AddNode(db, "N1", 10, 10);
                AddNode(db, "N2", 80, 80);
                AddNode(db, "N3", 90, 90);
                db.DataSource.CreateMapExtentQuadTreeSplitInfo(Extent, 1);
                // One node cell removed and a cell of another table added by hand, to show which
                // rows the rebuild below replaces.
                db.DataSource.DeleteMapQuadTreeTableEntry("msm_Node_1_1");
                db.DataSource.InsertMapQuadTreeTableEntry("msm_Link_2");

                // Rebuilt for msm_Node alone with page size 2: the root still holds three nodes
                // and keeps its row, quadrant 1 now holds only two and gets none, and msm_Link_2
                // of the other table is left as it was.
                db.DataSource.CreateMapExtentQuadTreeSplitInfo(Extent, 2, "msm_Node");

                Assert.Equal(new[] { "msm_Link_2", "msm_Node" }, Strings(db, "SELECT MUID FROM mapExtentQuadTreeTable ORDER BY MUID"));
            }
        }

        [Fact]
        public void ValidityIntervalSpansABoundarysFileAndAnotherBoundarysDates()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var folder = ModelDatabase.NewFolder();
                // The project path gives the folder in which the relative name inflow.dfs0 is
                // looked up.
                db.Shell.ProjectFilePath = Path.Combine(folder, "project.mupp");
                File.WriteAllLines(Path.Combine(folder, "inflow.dfs0"), new[]
                {
                    "axis=CalendarEquidistant", "unit=minute", "start=2024-03-01 06:00:00", "step=5", "count=13",
                });
                AddBoundary(db, "File", new Dictionary<string, object> { { "VariationNo", 3 }, { "TSConnection", "inflow.dfs0" } });
                AddBoundary(db, "Dates", new Dictionary<string, object>
                {
                    { "ValidityIntervalNo", 1 }, { "ValidityBegin", new DateTime(2024, 3, 1, 5, 0, 0) }, { "ValidityEnd", new DateTime(2024, 3, 1, 6, 30, 0) },
                });
                // ApplyBoundaryNo 0 leaves this boundary out, so its wide dates do not widen the
                // result.
                AddBoundary(db, "NotApplied", new Dictionary<string, object>
                {
                    { "ApplyBoundaryNo", 0 }, { "ValidityIntervalNo", 1 }, { "ValidityBegin", new DateTime(2020, 1, 1) }, { "ValidityEnd", new DateTime(2030, 1, 1) },
                });

                var interval = Boundaries(db).GetValidityInterval();

                Assert.Equal(new DateTime(2024, 3, 1, 5, 0, 0), interval.Start);
                // Across boundaries the interval is their union: 13 values five minutes apart from
                // 06:00 end the file at 07:00, and the second boundary's dates start it at 05:00.
                Assert.Equal(new DateTime(2024, 3, 1, 7, 0, 0), interval.End);
            }
        }

        [Theory]
        [InlineData("axis=CalendarEquidistant|unit=day|start=2024-03-01 00:00:00|step=1|count=3", "2024-03-03 00:00")]
        [InlineData("axis=CalendarNonEquidistant|unit=hour|start=2024-03-01 00:00:00|span=6", "2024-03-01 06:00")]
        [InlineData("axis=TimeEquidistant|unit=hour|step=1|count=3", null)]
        public void ValidityIntervalReadsTheFilesTimeAxis(string file, string end)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var path = Path.Combine(ModelDatabase.NewFolder(), "series.dfs0");
                File.WriteAllLines(path, file.Split('|'));
                AddBoundary(db, "B", new Dictionary<string, object> { { "VariationNo", 3 }, { "TSConnection", path } });

                var interval = Boundaries(db).GetValidityInterval("B");

                Assert.Equal(end, interval == null ? null : interval.End.ToString("yyyy-MM-dd HH:mm"));
            }
        }

        /// <summary>
        /// Within one boundary the dates clip the file's hourly axis, 00:00 to 00:00 next day:
        /// dates from 07:00 to four days on keep 07:00 to midnight, and dates from a month earlier
        /// to 12:00 keep 00:00 to 12:00. A begin without an end gives null, a missing file with
        /// ValidityIntervalNo 0 gives null, and with dates a missing file leaves the dates alone.
        /// </summary>
        [Theory]
        [InlineData(null, 1, "2024-03-01 06:00", null, null)]
        [InlineData("missing.dfs0", 0, null, null, null)]
        [InlineData("missing.dfs0", 1, "2024-03-01 06:00", "2024-03-02 06:00", "2024-03-01 06:00 2024-03-02 06:00")]
        [InlineData("inflow.dfs0", 1, "2024-03-01 07:00", "2024-03-05 00:00", "2024-03-01 07:00 2024-03-02 00:00")]
        [InlineData("inflow.dfs0", 1, "2024-02-01 00:00", "2024-03-01 12:00", "2024-03-01 00:00 2024-03-01 12:00")]
        public void ValidityIntervalOfOneBoundary(string tsFile, int validity, string begin, string end, string expected)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var folder = ModelDatabase.NewFolder();
                db.Shell.ProjectFilePath = Path.Combine(folder, "project.mupp");
                File.WriteAllLines(Path.Combine(folder, "inflow.dfs0"), new[]
                {
                    "axis=CalendarEquidistant", "unit=hour", "start=2024-03-01 00:00:00", "step=1", "count=25",
                });
                var fields = new Dictionary<string, object> { { "ValidityIntervalNo", validity } };
                if (tsFile != null) { fields["VariationNo"] = 3; fields["TSConnection"] = tsFile; }
                if (begin != null) fields["ValidityBegin"] = DateTime.Parse(begin);
                if (end != null) fields["ValidityEnd"] = DateTime.Parse(end);
                AddBoundary(db, "B", fields);

                var interval = Boundaries(db).GetValidityInterval("B");

                Assert.Equal(expected, interval == null ? null : interval.Start.ToString("yyyy-MM-dd HH:mm") + " " + interval.End.ToString("yyyy-MM-dd HH:mm"));
            }
        }
    }
}
