/*
 * Tests for validation, spatial queries and network connectivity, run against model databases
 * opened as SpatiaLite or PostGIS. Each test opens its own database, builds the same three-node,
 * two-link network through BuildNetwork, then calls table or data-source methods and checks their
 * results. The asynchronous validation test runs the validation inside UiThread, a synchronization
 * context whose queue is pumped on the test thread. ValidationListener records the completion and
 * status events that the event broker delivers through that context. UiThread puts the previous
 * context back when it finishes, so no context state carries over between tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.SharedComponents;
using Microsoft.Practices.CompositeUI.EventBroker;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J6 (validation), J13 (spatial queries) and J14 (network connectivity) on a model database
    /// opened through the example shell. The network: nodes N1 (0,0), N2 (100,0), N3 (100,50);
    /// links L1 N1-N2 and L2 N2-N3.
    /// </summary>
    public class ValidationNetworkTests
    {
        // ---- J6: validation ----

        [Fact]
        public void AsyncValidationReportsALinkWhoseFromNodeDoesNotExistAndNotAGoodOne()
        {
            // The using block disposes the database at the end, so each test starts from an empty
            // model with no rows left over from another test.
            using (var db = ModelDatabase.SpatiaLite())
            {
                // BuildNetwork checks that no validation errors exist, so any report found later
                // comes from the broken from-node written below.
                var links = BuildNetwork(db);
                // Written past the commands, so only the validation run can report it.
                Assert.True(links.SetValue("L2", "_FromNodeID", "NX"));
                // The listener is built through the shell's root work item, which wires its
                // EventSubscription methods to the broker. It is built before validation starts so
                // that it cannot miss the completion event.
                var listener = db.Shell.RootWorkItem.BuildNew<ValidationListener>();

                // The validation is started inside the UiThread context, so events published with
                // ThreadOption.UserInterface are queued there and run on this thread. The done
                // check stops the pump once the completion handler has set Invalid, or after 30
                // seconds.
                UiThread.Run(() => db.Tables.AsyncValidateDataTables(), () => listener.Invalid != null);

                Assert.NotNull(listener.Invalid);
                // The handler ran from the pumped queue, so it ran on the test thread. This shows
                // that UserInterface delivery went through the posted context and not through a
                // worker thread.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, listener.ThreadId);
                Assert.Contains(links, listener.Invalid);
                Assert.Contains(links, db.Tables.GetTableHasValidationErrors());
                // Only the broken column is listed for L2, and the valid link L1 gets no entry at
                // all.
                Assert.Equal(new[] { "_FromNodeID" }, links.ValidationInfo["L2"].Keys);
                Assert.False(links.ValidationInfo.ContainsKey("L1"));
                // The container must not be left read-only once the validation has completed.
                Assert.False(((DataTableContainer)db.Tables).IsReadOnly);
                Assert.Equal(2, listener.StatusMessages.Count);
            }
        }

        // The from-node N1 lies at invert 10 and the to-node N2 at 5: a link end below the
        // invert of its node is reported, whether the levels are read once for the whole table
        // or per row when a command re-validates the row it touched.
        [Theory]
        [InlineData(9.0, 4.0, true, "UpLevel,DwLevel")]
        [InlineData(11.0, 6.0, true, "")]
        [InlineData(9.0, 4.0, false, "UpLevel,DwLevel")]
        [InlineData(11.0, 6.0, false, "")]
        public void ALinkEndBelowTheInvertOfItsNodeIsReported(double upLevel, double dwLevel, bool wholeTable, string expected)
        {
            // From the inline data: 9 is below N1's invert of 10 and 4 is below N2's invert of 5,
            // so both ends are reported. With 11 and 6 both ends lie above their inverts, and
            // nothing is reported.
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = BuildNetwork(db);
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                nodes.SetValue("N1", "InvertLevel", (double?)10);
                nodes.SetValue("N2", "InvertLevel", (double?)5);
                links.SetValue("L1", "UpLevel", (double?)upLevel);

                // Both branches end with the same expected report, so the check for the whole
                // table and the check per row must agree.
                if (wholeTable)
                {
                    // SetValue does not validate here. The report therefore comes from the
                    // explicit call to ValidatingWholeTable that follows.
                    links.SetValue("L1", "DwLevel", (double?)dwLevel);
                    links.ValidatingWholeTable();
                }
                else
                {
                    // The command takes text, so the level is formatted in the current culture.
                    // Only DwLevel goes through the command, yet the expected report also lists
                    // UpLevel, which was set directly above. The row re-validation therefore
                    // checks both ends of L1.
                    links.SetValueByCommand("L1", "DwLevel", dwLevel.ToString(System.Globalization.CultureInfo.CurrentCulture));
                }

                // The keys are joined in the order the dictionary holds them, so "UpLevel,DwLevel"
                // also checks that order. The result is empty when L1 has no entry.
                var reported = links.ValidationInfo.ContainsKey("L1") ? string.Join(",", links.ValidationInfo["L1"].Keys) : "";
                Assert.Equal(expected, reported);
            }
        }

        // (The MUID rules and the domain names are in TableEditTests.)
        [Theory]
        [InlineData("Diameter", "1.5", true)]
        [InlineData("Diameter", "", true)]
        [InlineData("TypeNo", "1", false)]
        [InlineData("Description", "255", true)]
        [InlineData("Description", "256", false)]
        public void TypedTextIsCheckedAgainstTheColumn(string field, string text, bool valid)
        {
            // From the inline data: a number as text and empty text are both accepted for
            // Diameter, but "1" is rejected for TypeNo.
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = BuildNetwork(db);
                string message;

                // For Description, the number in the data is a length: 255 characters are accepted
                // and 256 are rejected, so 255 is the longest text taken.
                if (field == "Description")
                    text = new string('x', int.Parse(text));

                Assert.Equal(valid, links.UITextValueValidating("L1", field, text, out message));
                // A message is returned exactly when the text is rejected, and it is null
                // otherwise.
                Assert.Equal(valid, message == null);
            }
        }

        /// <summary>
        /// A double 1.0 for TypeNo, an int 2 and a numeric string for Diameter are all accepted, so
        /// values are converted rather than matched by type. A string that does not parse, "abc",
        /// is rejected.
        /// </summary>
        [Theory]
        [InlineData("TypeNo", 1.0, true)]
        [InlineData("Diameter", 2, true)]
        [InlineData("Diameter", "1.5", true)]
        [InlineData("Diameter", "abc", false)]
        public void AValueIsCheckedAgainstTheColumn(string field, object value, bool valid)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = BuildNetwork(db);
                string message;

                Assert.Equal(valid, links.DataValueValidating("L1", field, value, out message));
                Assert.Equal(valid, message == null);
            }
        }

        [Fact]
        public void NoValueIsTakenWhileTheTablesAreReadOnly()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = BuildNetwork(db);
                var container = (DataTableContainer)db.Tables;
                string message;

                // While the container is read-only, both the text path and the value path refuse
                // an otherwise valid 1.5 and return a message.
                container.IsReadOnly = true;
                try
                {
                    Assert.False(links.UITextValueValidating("L1", "Diameter", "1.5", out message));
                    Assert.NotNull(message);
                    Assert.False(links.DataValueValidating("L1", "Diameter", 1.5, out message));
                    Assert.NotNull(message);
                }
                finally
                {
                    // Reset in finally so that a failed assertion does not leave the container
                    // read-only when it is disposed.
                    container.IsReadOnly = false;
                }
            }
        }

        // ---- J13: spatial queries ----

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheNearestNodeToAPointAndTheNodesInABoxAreFound(bool postGIS)
        {
            using (var db = postGIS ? ModelDatabase.PostGIS() : ModelDatabase.SpatiaLite())
            {
                BuildNetwork(db);
                var nodes = (BaseMuTable)db.Tables["msm_Node"];

                // N2 at (100,0) lies 5 from (97,4): the offsets are 3 and 4, so the distance is
                // sqrt(9+16) = 5, which is within the radius of 10.
                Assert.Equal("N2", nodes.GetNearestMUID(97, 4, 10));
                // With N2 excluded, N3 lies about 46 away and N1 about 97 away, both beyond 10, so
                // nothing is found.
                Assert.Null(nodes.GetNearestMUID(97, 4, 10, "N2"));
                // The point (50,25) is about 56 from N1 and from N2, so no node lies within 10.
                Assert.Null(nodes.GetNearestMUID(50, 25, 10));
                var inBox = nodes.GetBoxIntersectingMuids(new Rectangle(new Point2D(90, -10), new Point2D(110, 60)));
                // The box spans x 90 to 110 and y -10 to 60, which holds N2 and N3. The result is
                // sorted because its order is not part of the check.
                Assert.Equal(new[] { "N2", "N3" }, inBox.OrderBy(m => m));
            }
        }

        // The search ring starts at an eighth of the distance and doubles until a node lies in it;
        // afterwards the data source serves another thread (the validation task) again.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheConditionalNearestNodeWidensItsSearchAndFreesTheDataSource(bool postGIS)
        {
            using (var db = postGIS ? ModelDatabase.PostGIS() : ModelDatabase.SpatiaLite())
            {
                BuildNetwork(db);
                var nodes = (BaseMuTable)db.Tables["msm_Node"];

                var culture = CultureInfo.CurrentCulture;
                // The current culture is switched to one that writes decimals with a comma, and
                // the search must still find N2. The old culture is restored in finally.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    // From (60,0), N2 is 40 away and N1 is 60 away. The rings are 12.5, 25 and
                    // then 50, and the ring of 50 is the first to hold a node, N2.
                    Assert.Equal("N2", nodes.GetNearestConditionalMUID(60, 0, 100, 0, null, null, 8));
                }
                finally
                {
                    CultureInfo.CurrentCulture = culture;
                }
                // With a divisor of 3 the last ring, 133.3, is cut to the distance, 100.
                Assert.Equal("N1", nodes.GetNearestConditionalMUID(0, 90, 100, 0, null, null, 3));
                // With the list N1, N3, N2 is not returned, and N1 at 60 beats N3 at about 64.
                Assert.Equal("N1", nodes.GetNearestConditionalMUID(60, 0, 100, 0, new List<string> { "N1", "N3" }, null, 8));

                // Another thread reads every MUID. Waiting at most 10 seconds turns a data source
                // still held by the search into a test failure instead of a hang.
                var other = Task.Run(() => nodes.GetMUIDs().Count);
                Assert.True(other.Wait(TimeSpan.FromSeconds(10)), "the data source stays locked");
                Assert.Equal(3, other.Result);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LinesAndPolygonsFindWhatTheyCrossAndABladeSplitsALinkInTwo(bool postGIS)
        {
            using (var db = postGIS ? ModelDatabase.PostGIS() : ModelDatabase.SpatiaLite())
            {
                var links = (MsmLinkTable)BuildNetwork(db);
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                var square = new List<Point2D> { new Point2D(-10, -10), new Point2D(10, -10), new Point2D(10, 10), new Point2D(-10, 10) };

                // The vertical line at x = 50 from y = -10 to 10 crosses L1 on y = 0, but not L2,
                // which lies on x = 100.
                Assert.Equal(new[] { "L1" }, links.GetLineIntersectingMuids(new List<Point2D> { new Point2D(50, -10), new Point2D(50, 10) }));
                // The square of ±10 around the origin holds only N1.
                Assert.Equal(new[] { "N1" }, nodes.GetPolygonIntersectingMuids(square));
                // The Envelope constructor takes minX, maxX, minY, maxY, so the links together
                // span x 0 to 100 and y 0 to 50.
                Assert.Equal(new Envelope(0, 100, 0, 50), new WKBReader().Read(links.GetBoundingBox()).EnvelopeInternal);

                // The blade crosses L1 at (50,0), which cuts the 100-long link into two parts of
                // 50 each.
                var blade = new WKBWriter().Write(new LineString(new[] { new Coordinate(50, -10), new Coordinate(50, 10) }));
                var parts = new WKBReader().Read(links.Split("L1", blade));
                Assert.Equal(2, parts.NumGeometries);
                Assert.Equal(new[] { 50.0, 50.0 }, Enumerable.Range(0, 2).Select(i => parts.GetGeometryN(i).Length));
            }
        }

        [Fact]
        public void APositionIsTheCentroidAndDerivedInfoGivesCentroidAndArea()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = (MsmLinkTable)BuildNetwork(db);
                double area;

                // The centroid of L1, from (0,0) to (100,0), is its midpoint.
                Assert.Equal(new Point2D(50, 0), links.GetPosition("L1"));
                Assert.Equal(new[] { new Point2D(100, 0), new Point2D(100, 50) }, links.GetGeometry("L2"));
                Assert.Equal(100, links.GetGeometryEx("L1").Length);
                // A 10 by 20 rectangle has its centroid at (5,10) and an area of 200.
                var wkb = GeoAPIHelper.GetWKBPolygonPoints(new List<Point2D> { new Point2D(0, 0), new Point2D(10, 0), new Point2D(10, 20), new Point2D(0, 20) });
                Assert.Equal(new Point2D(5, 10), links.GetDerivedGeomInfo(wkb, out area));
                Assert.Equal(200, area);
            }
        }

        // ---- J14: network connectivity ----

        [Fact]
        public void UpstreamDownstreamAndTheShortestPathOfThreeNodesAndTwoLinks()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = (MsmLinkTable)BuildNetwork(db);

                // L1 ends at N2, where L2 starts, so each link is the other's only neighbour along
                // the flow.
                Assert.Equal(new[] { "L1" }, links.GetUpstreamMUIDs("L2"));
                Assert.Equal(new[] { "L2" }, links.GetDownstreamMUIDs("L1"));
                // The path goes edge by edge with the direction of travel, so N1 to N3 gives L1 of
                // length 100, then L2 of length 50.
                var path = db.DataSource.GetShortestPath(new List<string> { "N1", "N3" });
                Assert.Equal(new[] { "L1:N1>N2", "L2:N2>N3" }, path.Select(e => e.LinkMUID + ":" + e.StartNodeMUID + ">" + e.EndNodeMUID));
                Assert.Equal(new[] { 100.0, 50.0 }, path.Select(e => e.Length));
            }
        }

        // A third link L3 runs N1-N3 directly (about 112 long, against 150 over N2); links are
        // walked either way, and a list of nodes gives the paths between them in its order.
        [Theory]
        [InlineData("N1,N3", "L3:N1>N3")]
        [InlineData("N3,N1", "L3:N3>N1")]
        [InlineData("N1,N2,N3", "L1:N1>N2,L2:N2>N3")]
        [InlineData("N2,N2", "")]
        public void TheShortestPathFollowsTheShorterRouteInTheOrderOfTheNodes(string nodeList, string expected)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = BuildNetwork(db);
                string l3 = "L3";
                // L3 runs straight from N1 to N3, with length sqrt(100² + 50²) ≈ 111.8. "N3,N1"
                // walks it against its drawn direction, "N1,N2,N3" forces the route over N2, and
                // "N2,N2" yields no edges.
                links.InsertByCommand(ref l3, new List<Point2D> { new Point2D(0, 0), new Point2D(100, 50) }, new Dictionary<string, object> { { "_FromNodeID", "N1" }, { "_ToNodeID", "N3" } });

                var path = db.DataSource.GetShortestPath(nodeList.Split(',').ToList());

                Assert.Equal(expected, string.Join(",", path.Select(e => e.LinkMUID + ":" + e.StartNodeMUID + ">" + e.EndNodeMUID)));
            }
        }

        [Fact]
        public void TheConnectivityListsEachLinksNodesAndNeighbours()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = (MsmLinkTable)BuildNetwork(db);

                var connectivity = db.DataSource.GetConnectivity();
                Assert.Equal(new[] { "L1", "L2" }, connectivity.Keys.OrderBy(k => k));
                // L1 runs from N1 upstream to N2 downstream and belongs to msm_Link.
                Assert.Equal(new[] { "N1", "N2", "msm_Link" }, new[] { connectivity["L1"].UpstreamNodeMUID, connectivity["L1"].DownstreamNodeMUID, connectivity["L1"].TableName });
                Assert.Equal(new[] { "L2" }, connectivity["L1"].DownstreamLinks);
                Assert.Empty(connectivity["L1"].UpstreamLinks);
                Assert.Equal(new[] { "L1" }, connectivity["L2"].UpstreamLinks);
                Assert.Equal(100, new WKBReader().Read(connectivity["L1"].WKB).Length);

                var nodeLinks = db.DataSource.GetNetworkLinksFromNodes();
                Assert.Equal(new[] { "L1" }, nodeLinks["N2"].UpstreamFeatures);
                Assert.Equal(new[] { "L2" }, nodeLinks["N2"].DownstreamFeatures);
                // A node without links on one side has null there, not an empty list, unlike
                // UpstreamLinks above, which is empty.
                Assert.Null(nodeLinks["N1"].UpstreamFeatures);
                var nodeNodes = db.DataSource.GetNetworkNodes();
                // GetNetworkNodes gives the neighbouring nodes, while GetNetworkLinksFromNodes
                // gives the links.
                Assert.Equal(new[] { "N1" }, nodeNodes["N2"].UpstreamFeatures);
                Assert.Equal(new[] { "N3" }, nodeNodes["N2"].DownstreamFeatures);

                List<string> into, outOf;
                // For N2, "into" holds the links that end there and "outOf" the links that start
                // there.
                links.GetInOutMuidsByNodeID("N2", out into, out outOf);
                Assert.Equal(new[] { "L1" }, into);
                Assert.Equal(new[] { "L2" }, outOf);
            }
        }

        [Fact]
        public void MovingANodeMovesTheEndsOfItsLinks()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = (MsmLinkTable)BuildNetwork(db);
                var nodes = (MsmNodeTable)db.Tables["msm_Node"];

                // N2 moves up by 10. The result is keyed by table name and then by link MUID, and
                // holds both links that touch N2.
                var moved = nodes.MoveNodeWithFromToAssociations("N2", new Point2D(100, 10));

                Assert.Equal(new[] { "L1", "L2" }, moved["msm_Link"].Keys.OrderBy(k => k));
                Assert.Equal(new Point2D(100, 10), nodes.GetPosition("N2"));
                // Only the ends at N2 move: the end of L1 and the start of L2.
                Assert.Equal(new[] { new Point2D(0, 0), new Point2D(100, 10) }, links.GetGeometry("L1"));
                Assert.Equal(new[] { new Point2D(100, 10), new Point2D(100, 50) }, links.GetGeometry("L2"));
            }
        }

        [Fact]
        public void ALinkIsConnectedToTheNodesNearItsEndsAndThenDrawnBetweenThem()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var links = (MsmLinkTable)BuildNetwork(db);
                string l3 = "L3";
                // L3 is drawn without node fields. Each of its ends lies about 1.41 from N1 or N3,
                // which is within the tolerance of 5 used below.
                links.InsertByCommand(ref l3, new List<Point2D> { new Point2D(1, 1), new Point2D(99, 49) });

                Assert.True(links.CreateConnectivity("L3", 5, ConnectivityUpdateAction.SnapToNearestNodes));
                Assert.Equal("N1", links.GetString("L3", "_FromNodeID"));
                Assert.Equal("N3", links.GetString("L3", "_ToNodeID"));
                // The geometry is redrawn so that its ends sit exactly on the nodes now assigned.
                links.UpdateGeoFromConnection("L3");
                Assert.Equal(new[] { new Point2D(0, 0), new Point2D(100, 50) }, links.GetGeometry("L3"));

                Assert.False(links.CreateConnectivity("L3", 5, ConnectivityUpdateAction.None));
                links.SetGeometry("L3", new List<Point2D> { new Point2D(30, 30), new Point2D(100, 50) });
                // The start at (30,30) is about 42 from N1, beyond 5, so the snap fails and the
                // from-node is left empty.
                Assert.False(links.CreateConnectivity("L3", 5, ConnectivityUpdateAction.SnapToNearestNodes));
                Assert.Null(links.GetString("L3", "_FromNodeID"));
            }
        }

        // ---- helpers ----

        /// <summary>N1 (0,0), N2 (100,0), N3 (100,50); L1 N1-N2 and L2 N2-N3, both valid.</summary>
        private static BaseMuTable BuildNetwork(ModelDatabase db)
        {
            // Nodes are inserted first, so the links that are added next can name existing nodes.
            var nodes = db.Tables["msm_Node"];
            var links = (BaseMuTable)db.Tables["msm_Link"];
            var points = new[] { new Point2D(0, 0), new Point2D(100, 0), new Point2D(100, 50) };
            for (int i = 0; i < 3; i++)
            {
                string muid = "N" + (i + 1);
                // The MUID is passed by ref, and each insert must return a result.
                Assert.NotNull(nodes.InsertByCommand(ref muid, new List<Point2D> { points[i] }));
            }
            for (int i = 0; i < 2; i++)
            {
                string muid = "L" + (i + 1);
                // Link i runs from node i+1 to node i+2 and is given a diameter of 0.5.
                var fields = new Dictionary<string, object> { { "_FromNodeID", "N" + (i + 1) }, { "_ToNodeID", "N" + (i + 2) }, { "Diameter", 0.5 } };
                Assert.NotNull(links.InsertByCommand(ref muid, new List<Point2D> { points[i], points[i + 1] }, fields));
            }
            // The network starts with no validation errors, so the tests can tie any later report
            // to their own changes.
            Assert.Empty(links.ValidationInfo);
            return links;
        }

        /// <summary>
        /// Stands for the program's UI thread: the current thread with a synchronization context
        /// whose posted work runs on this thread while <see cref="Run"/> waits.
        /// </summary>
        private sealed class UiThread : SynchronizationContext
        {
            /// <summary>
            /// Post only queues the callback here, and Run drains the queue on its own thread. Send
            /// is not overridden, so the base class runs it inline.
            /// </summary>
            private readonly BlockingCollection<Tuple<SendOrPostCallback, object>> _posted = new BlockingCollection<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                _posted.Add(Tuple.Create(d, state));
            }

            /// <summary>Calls start in this context, then runs posted work until done (30 s at most).</summary>
            public static void Run(Action start, Func<bool> done)
            {
                // The caller's context is kept and put back in finally, even when start or posted
                // work throws.
                var previous = Current;
                var context = new UiThread();
                SetSynchronizationContext(context);
                try
                {
                    start();
                    var clock = Stopwatch.StartNew();
                    Tuple<SendOrPostCallback, object> work;
                    while (!done() && clock.Elapsed < TimeSpan.FromSeconds(30))
                    {
                        // The 10 ms wait makes the loop check done again even when nothing has
                        // been posted. After 30 seconds the loop gives up, and the caller's
                        // assertions then catch the missing result.
                        if (context._posted.TryTake(out work, 10))
                            work.Item1(work.Item2);
                    }
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            }
        }

        public class ValidationListener
        {
            /// <summary>
            /// Null until the completion event arrives, which is what the done check of the test
            /// polls.
            /// </summary>
            public IEnumerable<IMUTable> Invalid { get; private set; }

            public int ThreadId { get; private set; }

            public List<string> StatusMessages { get; } = new List<string>();

            [EventSubscription("DataTablesValidationCompleted", ThreadOption.UserInterface)]
            public void OnValidationCompleted(object sender, EventArgs<IEnumerable<IMUTable>> e)
            {
                // The thread id of the handler is recorded so the test can see that delivery went
                // through the UI context.
                ThreadId = Thread.CurrentThread.ManagedThreadId;
                Invalid = e.Data;
            }

            [EventSubscription("StatusUpdate", ThreadOption.UserInterface)]
            public void OnStatusUpdate(object sender, StatusInfoEventArgs e)
            {
                // Messages are added under a lock on the list itself.
                lock (StatusMessages)
                    StatusMessages.Add(e.Message);
            }
        }
    }
}
