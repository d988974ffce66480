/*
 * Checks table reads, command edits and their undo and redo on a SpatiaLite model, mostly starting
 * from the network InsertNetwork builds. Synchronizing, built in the shell's root work item,
 * records each DbTableSynchronizing announcement as table:action:muid text, so the point at which
 * it is built decides which commands a test sees. Edits go through the tables' ByCommand methods.
 * The tests then compare UndoRedo's undo and redo counts, the rows in m_UndoCommands read by
 * StoredHistory, and geometry flattened to text by Geometry. The two counts can differ: an
 * in-memory undo step is counted but not stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using Microsoft.Practices.CompositeUI.EventBroker;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs J3 (read tables), J4 (edit by command) and J5 (undo and redo) on a SpatiaLite model
    /// opened by the example shell. Every test stays within the demo limits (3 nodes, 3 links,
    /// 10 cross sections, 1 catchment).
    /// </summary>
    public class TableEditTests
    {
        /// <summary>A shell-side subscriber of the topic DataTableContainer fires after each command.</summary>
        public class Synchronizing
        {
            /// <summary>
            /// One entry per changed row, such as msm_Node:Insert:N1.
            /// </summary>
            public readonly List<string> Changes = new List<string>();

            [EventSubscription("DbTableSynchronizing", ThreadOption.UserInterface)]
            public void OnDbTableSynchronizing(object sender, DbCmdEventArgs e)
            {
                // Each table's actions are flattened into table:action:muid strings.
                Changes.AddRange(e.TableActionMuids.SelectMany(t => t.Value.Select(i => t.Key + ":" + Name(i.Action) + ":" + i.Muid)));
            }

            // The action names are aliases of a few values; the value is what tells them apart.
            private static string Name(DbAction action)
            {
                // Insert, Delete and Update get fixed text, so the expected strings do not depend
                // on which alias ToString would name; any other value falls back to ToString.
                switch (action)
                {
                    case DbAction.Insert: return "Insert";
                    case DbAction.Delete: return "Delete";
                    case DbAction.Update: return "Update";
                    default: return action.ToString();
                }
            }
        }

        /// <summary>
        /// Casts to BaseMuTable so the tests can call its command methods directly.
        /// </summary>
        private static BaseMuTable Table(ModelDatabase db, string name)
        {
            return (BaseMuTable)db.Tables[name];
        }

        private static string Geometry(ModelDatabase db, string table, string muid)
        {
            // Each vertex becomes x,y in invariant culture, joined by semicolons. A node gives one
            // pair such as 10,0; a link gives its vertices in order, such as 0,0;10,0.
            return string.Join(";", ((IMUGeomTable)db.Tables[table]).GetGeometry(muid).Select(p => p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture)));
        }

        private static long StoredHistory(ModelDatabase db)
        {
            // Counts the rows of m_UndoCommands, the recorded history as stored in the database.
            return db.DataSource.GetNumberOfRowsEx("m_UndoCommands", null);
        }

        /// <summary>Nodes N1 (0,0) and N2 (10,0) and link L1 between them, inserted by command.</summary>
        private static void InsertNetwork(ModelDatabase db)
        {
            // The MUIDs are chosen here and passed by reference, and the tests rely on the rows
            // keeping these names.
            string n1 = "N1", n2 = "N2", l1 = "L1";
            Assert.NotNull(Table(db, "msm_Node").InsertByCommand(ref n1, new List<Point2D> { new Point2D(0, 0) }, new Dictionary<string, object> { { "InvertLevel", 1.5 }, { "TypeNo", 2 } }));
            Assert.NotNull(Table(db, "msm_Node").InsertByCommand(ref n2, new List<Point2D> { new Point2D(10, 0) }, null));
            // The link is drawn from (1,1) to (9,1) but reads back as 0,0;10,0, because its ends
            // follow its from and to nodes.
            Assert.NotNull(Table(db, "msm_Link").InsertByCommand(ref l1, new List<Point2D> { new Point2D(1, 1), new Point2D(9, 1) }, new Dictionary<string, object> { { "_FromNodeID", n1 }, { "_ToNodeID", n2 }, { "Diameter", 0.4 } }));
        }

        /// <summary>
        /// Three inserts give three commands, three stored history rows and three announcements.
        /// The rows are read back through several query paths, and undoing then redoing all three
        /// removes and restores both the rows and their stored history.
        /// </summary>
        [Fact]
        public void NodesAndALinkInsertedByCommandAreReadBackAndUndoneAndRedone()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                // Built before the inserts, so all three are announced.
                var sync = db.Shell.RootWorkItem.BuildNew<Synchronizing>();
                InsertNetwork(db);

                Assert.Equal(new[] { "msm_Node:Insert:N1", "msm_Node:Insert:N2", "msm_Link:Insert:L1" }, sync.Changes);
                Assert.Equal(3, db.UndoRedo.UndoCount);
                Assert.Equal(3, StoredHistory(db));
                var link = (msm_Link)Table(db, "msm_Link").Get("L1");
                Assert.Equal("N1", link._FromNodeID);
                Assert.Equal("N2", link._ToNodeID);
                Assert.Equal("0,0;10,0", Geometry(db, "msm_Link", "L1"));
                Assert.Equal(GeoAPIHelper.GetWKBPoint(new Point2D(0, 0)), db.DataSource.GetGeometry("msm_Node", "N1"));
                Assert.Equal(0.4, Table(db, "msm_Link").GetDouble("L1", "Diameter"));
                // InvertLevel is read both as a typed value and as row text; the text is 1.5 as
                // written by ColumnDefinition.GetValueAsString.
                Assert.Equal(1.5, ((msm_Node)Table(db, "msm_Node").Get("N1")).InvertLevel);
                Assert.Equal(ColumnDefinition.GetValueAsString(1.5), Table(db, "msm_Node").GetRow("N1").Data[Table(db, "msm_Node").Columns.GetIndex("InvertLevel")]);
                // Only N1 was given TypeNo 2, while N2 keeps the default, so both queries find N1
                // alone.
                Assert.Equal("N1", Table(db, "msm_Node").GetMUIDsWhere("TypeNo = 2").Single());
                Assert.Equal("N1", Table(db, "msm_Node").GetMUIDs("MUID", "", "TypeNo", "2", "MUID", "N1").Single());
                // Turning the code 2 into its domain name and back gives 2 again.
                Assert.Equal("2", Table(db, "msm_Node").GetDomainValueFromName("TypeNo", Table(db, "msm_Node").GetDomainNameFromValue("TypeNo", "2")));
                Assert.Equal("N2", db.DataSource.GetRowsWhere<msm_Link>("MUID = 'L1'").Single()._ToNodeID);
                // Field info keys are lower case and map to the .NET type of the field.
                Assert.Equal(typeof(string), db.DataSource.GetFieldInfo("msm_Link")["_fromnodeid"]);
                // Read in a new child alternative: the row is found in its parent, the base.
                var scenarios = db.DataSource.ScenarioManager;
                var alternative = scenarios.CreateAlternative(scenarios.GetCurrentAlternative("msm_Node"), "A1");
                Assert.Equal(1.5, ((msm_Node)Table(db, "msm_Node").Get("N1", altId: alternative.AltID)).InvertLevel);

                for (int i = 0; i < 3; i++)
                    db.UndoRedo.UndoCommand();
                // After three undos both tables are empty and the three stored rows are gone,
                // while three redos wait.
                Assert.Equal(0, db.DataSource.GetNumberOfRows("msm_Node") + db.DataSource.GetNumberOfRows("msm_Link"));
                Assert.Equal(3, db.UndoRedo.RedoCount);
                Assert.Equal(0, StoredHistory(db));

                for (int i = 0; i < 3; i++)
                    db.UndoRedo.RedoCommand();
                Assert.Equal("N1", ((msm_Link)Table(db, "msm_Link").Get("L1"))._FromNodeID);
                Assert.Equal(2, db.DataSource.GetNumberOfRows("msm_Node"));
                Assert.Equal(3, StoredHistory(db));
            }
        }

        /// <summary>
        /// Setting N2's GeomY to 5 moves the link end with it, giving 0,0;10,5. Both changes form
        /// one command, and one undo puts node and link back.
        /// </summary>
        [Fact]
        public void AMovedNodeDragsItsLinkAndTheMoveIsUndoneAndRedone()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                // Built after the inserts, so only the move is announced.
                var sync = db.Shell.RootWorkItem.BuildNew<Synchronizing>();

                Assert.NotNull(Table(db, "msm_Node").SetValueByCommand("N2", "GeomY", "5"));
                Assert.Equal("0,0;10,5", Geometry(db, "msm_Link", "L1"));
                Assert.Equal(new[] { "msm_Node:Update:N2", "msm_Link:Update:L1" }, sync.Changes);
                // Four commands are the three inserts plus the move, though two rows changed.
                Assert.Equal(4, db.UndoRedo.UndoCount);

                db.UndoRedo.UndoCommand();
                Assert.Equal("10,0", Geometry(db, "msm_Node", "N2"));
                Assert.Equal("0,0;10,0", Geometry(db, "msm_Link", "L1"));
                // Undo takes the move's row out of the stored history, leaving the three inserts.
                Assert.Equal(3, StoredHistory(db));

                db.UndoRedo.RedoCommand();
                Assert.Equal("0,0;10,5", Geometry(db, "msm_Link", "L1"));
                Assert.Equal(4, db.UndoRedo.UndoCount);
            }
        }

        /// <summary>
        /// Deleting N1 also deletes, in the same command, the station connection SC1 that named it,
        /// and gives link L1 a validation entry on _FromNodeID. Undo restores both rows and clears
        /// the entry; redo deletes them again.
        /// </summary>
        [Fact]
        public void ADeletedNodeTakesItsConnectionsAlongAndTheDeleteIsUndoneAndRedone()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                string station = "S1", connection = "SC1";
                // Station S1 is tied to N1 by LocationType 1 and LocationID, and its connection
                // SC1 runs from (3,3) to N1 at (0,0).
                Table(db, "m_Station").InsertByCommand(ref station, new List<Point2D> { new Point2D(3, 3) }, new Dictionary<string, object> { { "LocationType", 1 }, { "LocationID", "N1" } });
                Table(db, "m_StationCon").InsertByCommand(ref connection, new List<Point2D> { new Point2D(3, 3), new Point2D(0, 0) }, new Dictionary<string, object> { { "StationId", station }, { "LocationId", "N1" } });
                var sync = db.Shell.RootWorkItem.BuildNew<Synchronizing>();

                Assert.NotNull(Table(db, "msm_Node").DeleteByCommand("N1"));
                Assert.Equal(new[] { "msm_Node:Delete:N1", "m_StationCon:Delete:SC1" }, sync.Changes);
                Assert.False(Table(db, "m_StationCon").IsMUIDExist("SC1"));
                // The link that named the node is validated again and reports its from-node.
                Assert.Contains("_FromNodeID", Table(db, "msm_Link").ValidationInfo["L1"].Keys);

                db.UndoRedo.UndoCommand();
                Assert.True(Table(db, "msm_Node").IsMUIDExist("N1"));
                Assert.True(Table(db, "m_StationCon").IsMUIDExist("SC1"));
                // With N1 back, the link no longer has a validation entry.
                Assert.False(Table(db, "msm_Link").ValidationInfo.ContainsKey("L1"));

                db.UndoRedo.RedoCommand();
                Assert.False(Table(db, "msm_Node").IsMUIDExist("N1"));
                Assert.False(Table(db, "m_StationCon").IsMUIDExist("SC1"));
                // Six stored commands: three network inserts, the station, its connection and the
                // delete.
                Assert.Equal(6, StoredHistory(db));
                // A MUID that is no longer there is deleted as nothing.
                Assert.NotNull(Table(db, "msm_Node").DeleteByCommand("N1"));
                // M1 was never inserted into m_Media.
                Assert.NotNull(Table(db, "m_Media").DeleteByCommand("M1"));
            }
        }

        /// <summary>
        /// Each kind of command the tables build: it is recorded, its change is in the database,
        /// undo takes it back and redo brings it again.
        /// </summary>
        [Theory]
        [InlineData("SetValueString")]
        [InlineData("SetValueInt")]
        [InlineData("SetValueDouble")]
        [InlineData("SetValueDateTime")]
        [InlineData("SetMultiValues")]
        [InlineData("RenameMuid")]
        [InlineData("UpdateToNode")]
        [InlineData("UpdateFromNode")]
        [InlineData("UpdateGeomHasFromToNode")]
        [InlineData("DuplicateRow")]
        [InlineData("MultiDeleteCascade")]
        [InlineData("SqnInsert")]
        [InlineData("SqnDelete")]
        [InlineData("UpdatePolyBasedConToNetNode")]
        [InlineData("UpdatePolyBasedConToNetLink")]
        [InlineData("UpdateCatchConType")]
        [InlineData("UpdatePolygonBasedGeometry")]
        [InlineData("UpdatePolygonBasedCentroid")]
        [InlineData("MoveConnectLineSourceObj")]
        [InlineData("UpdateConnectLineLocationValueChange")]
        [InlineData("UpdateConnectLineLocationTypeChange")]
        public void EachCommandIsRecordedUndoneAndRedone(string command)
        {
            // Each case builds its own rows first, then sets run to the edit and state to a text
            // snapshot of what the edit should change; the checks after the switch are the same
            // for every case.
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                Action run;
                Func<string> state;
                var nodes = Table(db, "msm_Node");
                switch (command)
                {
                    case "SetValueString":
                        run = () => nodes.SetValueByCommand("N1", "Description", "manhole");
                        state = () => nodes.GetString("N1", "Description");
                        break;
                    case "SetValueInt":
                        run = () => nodes.SetValueByCommand("N1", "TypeNo", "3");
                        state = () => nodes.GetInt("N1", "TypeNo").ToString();
                        break;
                    case "SetValueDouble":
                        run = () => nodes.SetValueByCommand("N1", "InvertLevel", 2.25.ToString(CultureInfo.CurrentCulture));
                        state = () => nodes.GetDouble("N1", "InvertLevel").ToString();
                        break;
                    case "SetValueDateTime":
                    {
                        string boundary = "B1";
                        // A boundary row without geometry supplies a DateTime column to set.
                        Table(db, "msm_BBoundary").InsertByCommand(ref boundary, (List<Point2D>)null, null);
                        run = () => Table(db, "msm_BBoundary").SetValueByCommand("B1", "ValidityBegin", new DateTime(2020, 1, 2, 3, 4, 5).ToString(CultureInfo.CurrentCulture));
                        state = () => Table(db, "msm_BBoundary").GetDateTime("B1", "ValidityBegin").ToString();
                        break;
                    }
                    case "SetMultiValues":
                        run = () => nodes.SetMultiValuesByCommand("N1", new Dictionary<string, object> { { "Description", "m" }, { "GroundLevel", 5.0 } });
                        state = () => nodes.GetString("N1", "Description") + nodes.GetDouble("N1", "GroundLevel");
                        break;
                    case "RenameMuid":
                        run = () => nodes.SetValueByCommand("N1", "MUID", "NX");
                        // The state includes the link's from-node, so the rename must also reach
                        // L1, which named N1.
                        state = () => string.Join(",", nodes.GetMUIDs()) + ((msm_Link)Table(db, "msm_Link").Get("L1"))._FromNodeID;
                        break;
                    case "UpdateToNode":
                    case "UpdateFromNode":
                    {
                        string n3 = "N3";
                        // N3 at (10,10) is the new end; the state includes the link geometry, so
                        // the end vertex must move with it.
                        nodes.InsertByCommand(ref n3, new List<Point2D> { new Point2D(10, 10) }, null);
                        var end = command == "UpdateToNode" ? "_ToNodeID" : "_FromNodeID";
                        run = () => Table(db, "msm_Link").SetValueByCommand("L1", end, "N3");
                        state = () => Table(db, "msm_Link").GetString("L1", end) + Geometry(db, "msm_Link", "L1");
                        break;
                    }
                    case "UpdateGeomHasFromToNode":
                        // Three vertices from N1 to N2 with a middle vertex at (5,5).
                        run = () => ((MsmLinkTable)Table(db, "msm_Link")).UpdateGeomByCommand("L1", new List<Point2D> { new Point2D(0, 0), new Point2D(5, 5), new Point2D(10, 0) });
                        state = () => Geometry(db, "msm_Link", "L1");
                        break;
                    case "DuplicateRow":
                        run = () => { string copy = "N3"; nodes.DuplicateRowByCommand("N1", ref copy); };
                        // The state lists the MUIDs, so the new row N3 shows in it.
                        state = () => string.Join(",", nodes.GetMUIDs()) + nodes.GetDouble("N3", "InvertLevel");
                        break;
                    case "MultiDeleteCascade":
                        run = () => Table(db, "msm_Link").MultiDeleteByCommand(new List<string> { "L1" });
                        // The state is the number of links, 1 before and 0 after.
                        state = () => db.DataSource.GetNumberOfRows("msm_Link").ToString();
                        break;
                    case "SqnInsert":
                    case "SqnDelete":
                    {
                        // Row C1 of ms_CRS gets two ms_CRSD rows with Sqn 1 and 2, whose MUIDs
                        // start as null and are filled in by the inserts.
                        string crs = "C1", d1 = null, d2 = null;
                        var points = Table(db, "ms_CRSD");
                        Table(db, "ms_CRS").InsertByCommand(ref crs, (List<Point2D>)null, null);
                        points.InsertByCommand(ref d1, (List<Point2D>)null, new Dictionary<string, object> { { "CrsId", crs }, { "Sqn", 1 } });
                        points.InsertByCommand(ref d2, (List<Point2D>)null, new Dictionary<string, object> { { "CrsId", crs }, { "Sqn", 2 } });
                        if (command == "SqnInsert")
                            run = () => { string d3 = null; points.InsertByCommand(ref d3, (List<Point2D>)null, new Dictionary<string, object> { { "CrsId", crs }, { "Sqn", 1 } }); };
                        else
                            run = () => points.DeleteByCommand(d1);
                        // The state lists each row's MUID and Sqn ordered by MUID, so an added,
                        // removed or renumbered row shows.
                        state = () => string.Join(",", points.GetMuidIntFieldsWhereOrder("Sqn", null, "MUID").Select(p => p.Key + "=" + p.Value));
                        break;
                    }
                    case "UpdatePolyBasedConToNetNode":
                    case "UpdatePolyBasedConToNetLink":
                    case "UpdateCatchConType":
                    case "UpdatePolygonBasedGeometry":
                    case "UpdatePolygonBasedCentroid":
                    {
                        string catchment = "CA", connection = "CC";
                        var connections = Table(db, "msm_CatchCon");
                        // Catchment CA is a closed square from (20,20) to (30,30). Its connection
                        // CC runs from (25,25) to N1 at (0,0) and names both N1 and L1, with
                        // TypeNo 2 only in the link case.
                        Table(db, "msm_Catchment").InsertByCommand(ref catchment, new List<Point2D> { new Point2D(20, 20), new Point2D(30, 20), new Point2D(30, 30), new Point2D(20, 30), new Point2D(20, 20) }, null);
                        connections.InsertByCommand(ref connection, new List<Point2D> { new Point2D(25, 25), new Point2D(0, 0) }, new Dictionary<string, object> { { "CatchID", catchment }, { "NodeID", "N1" }, { "LinkID", "L1" }, { "TypeNo", command == "UpdatePolyBasedConToNetLink" ? 2 : 1 } });
                        if (command == "UpdatePolyBasedConToNetNode")
                            run = () => connections.SetValueByCommand("CC", "NodeID", "N2");
                        else if (command == "UpdatePolyBasedConToNetLink")
                            run = () => connections.SetValueByCommand("CC", "LinkID", "L1");
                        else if (command == "UpdateCatchConType")
                            run = () => connections.SetValueByCommand("CC", "TypeNo", "2");
                        else if (command == "UpdatePolygonBasedGeometry")
                            run = () => ((MsmCatchmentTable)Table(db, "msm_Catchment")).UpdateGeomByCommand("CA", new List<Point2D> { new Point2D(40, 40), new Point2D(50, 40), new Point2D(50, 50), new Point2D(40, 50), new Point2D(40, 40) });
                        else
                            run = () => Table(db, "msm_Catchment").SetValueByCommand("CA", "GeomX", "35");
                        // The state is the connection's geometry and TypeNo, so in the geometry
                        // cases moving the catchment must also change CC.
                        state = () => Geometry(db, "msm_CatchCon", "CC") + connections.GetInt("CC", "TypeNo");
                        break;
                    }
                    // The remaining three commands act on a station S1 at N1 and its connection
                    // SC1.
                    default:
                    {
                        string station = "S1", connection = "SC1";
                        Table(db, "m_Station").InsertByCommand(ref station, new List<Point2D> { new Point2D(3, 3) }, new Dictionary<string, object> { { "LocationType", 1 }, { "LocationID", "N1" } });
                        Table(db, "m_StationCon").InsertByCommand(ref connection, new List<Point2D> { new Point2D(3, 3), new Point2D(0, 0) }, new Dictionary<string, object> { { "StationId", station }, { "LocationId", "N1" } });
                        if (command == "MoveConnectLineSourceObj")
                            run = () => Table(db, "m_Station").SetValueByCommand("S1", "GeomX", "4");
                        else if (command == "UpdateConnectLineLocationValueChange")
                            run = () => Table(db, "m_Station").SetValueByCommand("S1", "LocationID", "N2");
                        else
                            run = () => Table(db, "m_Station").SetValueByCommand("S1", "LocationType", "2");
                        // The state shows none when SC1 no longer exists, followed by the
                        // station's LocationType.
                        state = () => (Table(db, "m_StationCon").IsMUIDExist("SC1") ? Geometry(db, "m_StationCon", "SC1") : "none") + Table(db, "m_Station").GetInt("S1", "LocationType");
                        break;
                    }
                }
                // Built after the setup rows, so it sees only the edit under test.
                var sync = db.Shell.RootWorkItem.BuildNew<Synchronizing>();
                // The setup inserts are already counted here, so the edit must add exactly one
                // command and one stored row.
                int recorded = db.UndoRedo.UndoCount;
                string before = state();

                run();
                string after = state();
                Assert.NotEqual(before, after);
                Assert.Equal(recorded + 1, db.UndoRedo.UndoCount);
                Assert.Equal(recorded + 1, StoredHistory(db));
                Assert.NotEmpty(sync.Changes);

                // Undo must report Undone and bring back the state from before the edit, with one
                // redo waiting. Redo must report Executed and bring back the state from after it.
                Assert.Equal(UndoCommandStatus.Undone, db.UndoRedo.UndoCommand().Status);
                Assert.Equal(before, state());
                Assert.Equal(recorded, db.UndoRedo.UndoCount);
                Assert.Equal(1, db.UndoRedo.RedoCount);

                Assert.Equal(UndoCommandStatus.Executed, db.UndoRedo.RedoCommand().Status);
                Assert.Equal(after, state());
                Assert.Equal(recorded + 1, StoredHistory(db));
            }
        }

        /// <summary>
        /// Both validators must agree. The empty ID, 41 characters, a quote and the MUID of N2 are
        /// refused with a message containing the expected text, while 40 characters pass.
        /// </summary>
        [Theory]
        [InlineData("", "The ID cannot be empty")]
        [InlineData("A234567890123456789012345678901234567890X", "more than 40")]
        [InlineData("a'b", "Invalid charactor")]
        [InlineData("N2", "already exists")]
        [InlineData("A234567890123456789012345678901234567890", null)]
        public void MuidRulesGuardARename(string newMuid, string error)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                var nodes = Table(db, "msm_Node");
                string uiMessage, dataMessage;

                // The result is true exactly when no error is expected.
                Assert.Equal(error == null, nodes.UITextValueValidating("N1", "MUID", newMuid, out uiMessage));
                Assert.Equal(error == null, nodes.DataValueValidating("N1", "MUID", newMuid, out dataMessage));
                if (error != null)
                {
                    Assert.Contains(error, uiMessage);
                    Assert.Contains(error, dataMessage);
                }
            }
        }

        [Fact]
        public void SetValueByCommandChecksTypesAndTheDomainOfTheColumn()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                var nodes = Table(db, "msm_Node");
                string message;

                // Text that is not of the column's type stops the command before it runs.
                Assert.Throws<FormatException>(() => nodes.SetValueByCommand("N1", "TypeNo", "abc"));
                Assert.Throws<FormatException>(() => nodes.SetValueByCommand("N1", "InvertLevel", "abc"));
                Assert.False(nodes.UITextValueValidating("N1", "InvertLevel", "abc", out message));
                // Still only the three inserts: the failed commands left nothing in the history.
                Assert.Equal(3, db.UndoRedo.UndoCount);

                // A domain column takes a code of its domain or a domain name, nothing else.
                var domain = ((DataTableContainer)db.Tables).GetDomain("msm_Node", "TypeNo");
                // The smallest code from 1 to 100 that the domain lacks serves as the unknown
                // code.
                int unknown = Enumerable.Range(1, 100).First(i => !domain.ContainsKey(i));
                Assert.True(nodes.DataValueValidating("N1", "TypeNo", domain.Keys.Last(), out message));
                Assert.True(nodes.DataValueValidating("N1", "TypeNo", domain.Values.First(), out message));
                Assert.True(nodes.UITextValueValidating("N1", "TypeNo", domain.Values.First(), out message));
                Assert.False(nodes.DataValueValidating("N1", "TypeNo", unknown, out message));
                Assert.False(nodes.DataValueValidating("N1", "TypeNo", 2.5, out message));
                Assert.False(nodes.UITextValueValidating("N1", "TypeNo", "no such type", out message));

                // The first name is turned into its code before the command, so N1 gets the first
                // key.
                Assert.NotNull(nodes.SetValueByCommand("N1", "TypeNo", nodes.GetDomainValueFromName("TypeNo", domain.Values.First())));
                Assert.Equal(domain.Keys.First(), nodes.GetInt("N1", "TypeNo"));
            }
        }

        /// <summary>
        /// Three attempts fail or change nothing, and none of them adds a command, a stored row or
        /// an announcement; the newest command is still the link insert.
        /// </summary>
        [Fact]
        public void ACommandThatFailsOrChangesNothingStaysOutOfTheHistory()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                var sync = db.Shell.RootWorkItem.BuildNew<Synchronizing>();
                string duplicate = "N1";

                // The link already ends at N2: the command runs without an effect.
                Assert.Null(Table(db, "msm_Link").SetValueByCommand("L1", "_ToNodeID", "N2"));
                // A rename to a MUID in use builds no command.
                Assert.Null(Table(db, "msm_Node").SetValueByCommand("N1", "MUID", "N2"));
                // The database refuses a second row N1.
                Assert.ThrowsAny<Exception>(() => Table(db, "msm_Node").InsertByCommand(ref duplicate, new List<Point2D> { new Point2D(5, 5) }, null));

                Assert.Equal(3, db.UndoRedo.UndoCount);
                Assert.Equal(3, StoredHistory(db));
                Assert.Empty(sync.Changes);
                // Undoing the top command, the InsertBaseLink from the network setup, removes L1.
                Assert.Equal("InsertBaseLink", db.UndoRedo.UndoCommand().GetType().Name);
                Assert.False(Table(db, "msm_Link").IsMUIDExist("L1"));
            }
        }

        /// <summary>
        /// Three edits between BeginTransaction and EndTransaction are announced only at
        /// EndTransaction, in order. They count as one command and one stored row and are undone
        /// and redone together.
        /// </summary>
        [Fact]
        public void ATransactionIsUndoneAndRedoneAsOne()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                var nodes = Table(db, "msm_Node");
                var sync = db.Shell.RootWorkItem.BuildNew<Synchronizing>();

                db.UndoRedo.BeginTransaction(db.Tables);
                nodes.SetValueByCommand("N1", "Description", "first");
                nodes.SetValueByCommand("N2", "Description", "second");
                string n3 = "N3";
                nodes.InsertByCommand(ref n3, new List<Point2D> { new Point2D(5, 5) }, null);
                Assert.Empty(sync.Changes);
                db.UndoRedo.EndTransaction();

                Assert.Equal(4, db.UndoRedo.UndoCount);
                Assert.Equal(4, StoredHistory(db));
                Assert.Equal(new[] { "msm_Node:Update:N1", "msm_Node:Update:N2", "msm_Node:Insert:N3" }, sync.Changes);

                db.UndoRedo.UndoCommand();
                // N1 and N2 had no Description, so undo brings back null.
                Assert.Null(nodes.GetString("N1", "Description"));
                Assert.Null(nodes.GetString("N2", "Description"));
                Assert.False(nodes.IsMUIDExist("N3"));
                Assert.Equal(3, db.UndoRedo.UndoCount);

                db.UndoRedo.RedoCommand();
                Assert.Equal("first", nodes.GetString("N1", "Description"));
                Assert.Equal("second", nodes.GetString("N2", "Description"));
                Assert.True(nodes.IsMUIDExist("N3"));
            }
        }

        /// <summary>
        /// A step recorded with RecordUndo is counted but not stored; firing DataBaseChanging
        /// clears both the counts and the stored history.
        /// </summary>
        [Fact]
        public void AnInMemoryChangeIsUndoneAndRedoneAndDataBaseChangingClearsTheHistory()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                InsertNetwork(db);
                int value = 1;
                // The undo step records its inverse, as the data layer does.
                db.UndoRedo.RecordUndo<int>(old => { db.UndoRedo.RecordUndo<int>(v => value = v, value); value = old; }, 0);

                Assert.Equal(4, db.UndoRedo.UndoCount);
                // Four commands but three stored rows: the in-memory step is not written to
                // m_UndoCommands.
                Assert.Equal(3, StoredHistory(db));
                db.UndoRedo.UndoCommand();
                Assert.Equal(0, value);
                db.UndoRedo.RedoCommand();
                Assert.Equal(1, value);

                // The topic is fired by name, with the type of the open database.
                db.Shell.Fire("DataBaseChanging", new DbChangeEventArgs(db.Settings.DBType, InvokeReason.OpenProjectFile));
                Assert.Equal(0, db.UndoRedo.UndoCount + db.UndoRedo.RedoCount);
                Assert.Equal(0, StoredHistory(db));
            }
        }
    }
}
