/*
 * Drives the data source's scenario manager from the example shell. A child scenario of Base is
 * given an alternative of the Network group, node values are edited while it is active, and the
 * tests read them back after switching scenarios, after closing and reopening the database in a
 * new shell, and through the difference listings. Other tests check which scenarios and
 * alternatives may be deleted or added and when alternative names clash; the PostGIS test writes
 * through the data source itself rather than table commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Host;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using Microsoft.Practices.CompositeUI.EventBroker;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J7 (scenarios and alternatives) and J8 (their differences), from the example shell's start.
    /// </summary>
    public class ScenarioTests
    {
        /// <summary>Records the scenario and database topics; built in the shell's work item.</summary>
        public class TopicRecorder
        {
            /// <summary>
            /// Topics in the order they arrive, each tagged with the event's action or reason.
            /// </summary>
            public readonly List<string> Topics = new List<string>();

            [EventSubscription("DataBaseScenarioUpdate", ThreadOption.UserInterface)]
            public void OnScenarioUpdate(object sender, ScenarioUpdateEventArgs e) { Topics.Add("ScenarioUpdate " + e.Action); }

            [EventSubscription("DataBaseChanging", ThreadOption.UserInterface)]
            public void OnChanging(object sender, DbChangeEventArgs e) { Topics.Add("Changing " + e.Reason); }

            [EventSubscription("DataBaseChanged", ThreadOption.UserInterface)]
            public void OnChanged(object sender, DbChangeEventArgs e) { Topics.Add("Changed " + e.Reason); }
        }

        private static MsmNodeTable Nodes(ModelDatabase db)
        {
            return (MsmNodeTable)db.Tables["msm_Node"];
        }

        private static void InsertNode(MsmNodeTable nodes, string muid, double invertLevel)
        {
            nodes.InsertByCommand(ref muid, new List<Point2D> { new Point2D(10, 20) }, new Dictionary<string, object> { { "InvertLevel", invertLevel } });
        }

        /// <summary>
        /// Values reach SetValueByCommand as text, with the decimal separator of the running
        /// culture.
        /// </summary>
        private static string Text(double value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Single throws when no group, or more than one, has the name.
        /// </summary>
        private static IAlternativeGroup Group(IScenarioManager scenarios, string name)
        {
            return scenarios.AlternativeGroups.Single(g => g.Name == name);
        }

        /// <summary>
        /// Base holds node N1; scenario "Child" holds a new network alternative "NetAlt", active.
        /// </summary>
        private static IAlternative ActiveChildWithNetworkAlternative(ModelDatabase db)
        {
            InsertNode(Nodes(db), "N1", 1.0);
            var scenarios = db.DataSource.ScenarioManager;
            // A null parent makes the new scenario a child of Base, as the reopened tree shows.
            var child = scenarios.CreateChildScenario(null, "Child");
            // msm_Node belongs to the Network group, so while Child is active, node edits land in
            // this alternative.
            var alternative = scenarios.CreateAlternative(Group(scenarios, "Network").BaseAlternative, "NetAlt");
            scenarios.AddAlternative(child, alternative);
            scenarios.ActivateScenario("Child");
            return alternative;
        }

        [Fact]
        public void NodeValueChangedInAChildScenarioLeavesBaseAndTheTreeComesBackAtReopen()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                // Built by the work item so its EventSubscription methods are wired to the shell's
                // event broker.
                var recorder = db.Shell.RootWorkItem.BuildNew<TopicRecorder>();
                var nodes = Nodes(db);
                var alternative = ActiveChildWithNetworkAlternative(db);
                nodes.SetValueByCommand("N1", "InvertLevel", Text(2.5));
                Assert.Equal(2.5, nodes.GetDouble("N1", "InvertLevel"));
                // The current alternative for msm_Node is the very object created for Child.
                Assert.Same(alternative, db.DataSource.ScenarioManager.GetCurrentAlternative("msm_Node"));

                db.DataSource.ScenarioManager.ActivateScenario("Base");
                Assert.Equal(1.0, nodes.GetDouble("N1", "InvertLevel"));
                // One ScenarioUpdate topic arrives for the creation calls, then a Changing and
                // Changed pair with reason Manual for each of the two activations; the value edit
                // raises none of them.
                Assert.Equal(new[] { "ScenarioUpdate Insert", "Changing Manual", "Changed Manual", "Changing Manual", "Changed Manual" }, recorder.Topics);
                // Closed here so a new shell can open the file again; Dispose later finds it
                // closed and skips closing.
                db.DataSource.CloseDatabase();

                var shell = Shell.Start();
                var reopened = shell.OpenDatabase(db.Settings, ModelDatabase.Srid);
                try
                {
                    var scenarios = reopened.ScenarioManager;
                    // Cast to the concrete scenario class to reach its Alternatives list.
                    var child = (LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement.Scenario)Assert.Single(scenarios.BaseScenario.Children);
                    Assert.Equal("Child", child.Id);
                    // Base was the last scenario activated before closing, and it comes back
                    // active.
                    Assert.True(scenarios.BaseScenario.IsActive);
                    Assert.Equal("NetAlt", Assert.Single(child.Alternatives).Name);
                    // The reopened alternative is one object, shared by the scenario and the
                    // Network tree.
                    Assert.Same(child.Alternatives[0], Assert.Single(Group(scenarios, "Network").BaseAlternative.Children));

                    scenarios.ActivateScenario("Child");
                    // The edit made in Child was stored and returns once Child is active again.
                    Assert.Equal(2.5, shell.DataTables["msm_Node"].GetDouble("N1", "InvertLevel"));
                }
                finally
                {
                    reopened.CloseDatabase();
                }
            }
        }

        [Fact]
        public void DifferencesListTheChangedNodeFieldAndTheRowAddedInTheChildScenario()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = Nodes(db);
                ActiveChildWithNetworkAlternative(db);
                nodes.SetValueByCommand("N1", "InvertLevel", Text(2.5));
                InsertNode(nodes, "N2", 3.0);
                // Activating Base clears the undo buffer, which writes the changed fields.
                db.DataSource.ScenarioManager.ActivateScenario("Base");

                // Comparing the two scenarios and comparing Network's base alternative with NetAlt
                // must agree, so one loop body checks both.
                foreach (var differences in new[] { db.Tables.ScenarioDifferences("Base", "Child"), db.Tables.AlternativeDifferences("Network", "BaseAlternative", "NetAlt") })
                {
                    var field = Assert.Single(differences.ChangedFields);
                    // Side 1 is Base and side 2 is Child: the field goes from 1.0 to 2.5, and N2,
                    // inserted only in Child, appears only on side 2 with its whole row as an
                    // msm_Node.
                    Assert.Equal(new object[] { "msm_Node", "N1", "InvertLevel", 1.0, 2.5 }, new[] { field.TableName, field.MUID, field.FieldName, field.ValueInScenario1, field.ValueInScenario2 });
                    Assert.Empty(differences.RowsOnlyInScenario1);
                    var row = (ScenarioDifferenceRow)Assert.Single(differences.RowsOnlyInScenario2);
                    Assert.Equal("N2", row.MUID);
                    Assert.Equal(3.0, ((msm_Node)row.Data).InvertLevel);
                }
            }
        }

        [Fact]
        public void PostGISChildAlternativeKeepsItsValueAndItsDifference()
        {
            using (var db = ModelDatabase.PostGIS())
            {
                var dataSource = db.DataSource;
                IDbCommand command = null;
                // Inserted before any scenario exists, so N1 belongs to Base; the command
                // reference starts null.
                dataSource.Insert(new msm_Node { MUID = "N1", InvertLevel = 1.0, GeometryWKB = GeoAPIHelper.GetWKBPoint(new Point2D(10, 20)) }, ref command);
                var scenarios = (ScenarioManager)dataSource.ScenarioManager;
                var child = scenarios.CreateChildScenario(null, "Child");
                scenarios.AddAlternative(child, scenarios.CreateAlternative(Group(scenarios, "Network").BaseAlternative, "NetAlt"));
                scenarios.ActivateScenario("Child");
                dataSource.SetValue("msm_Node", "N1", "InvertLevel", 2.5);
                // The value is written by the data source directly, so the same update is also
                // handed to the scenario manager as results keyed by table name; Base then keeps
                // 1.0 and the difference shows 2.5.
                scenarios.ForceSyncCurScenarioStatus(new Dictionary<string, List<CommandResultInfo>> { { "msm_Node", new List<CommandResultInfo> { new CommandResultInfo(DbAction.Update, "N1", "InvertLevel", 2.5) } } });

                scenarios.ActivateScenario("Base");
                Assert.Equal(1.0, db.Tables["msm_Node"].GetDouble("N1", "InvertLevel"));
                var field = Assert.Single(db.Tables.ScenarioDifferences("Base", "Child").ChangedFields);
                Assert.Equal(new object[] { "N1", "InvertLevel", 1.0, 2.5 }, new[] { field.MUID, field.FieldName, field.ValueInScenario1, field.ValueInScenario2 });
                dataSource.CloseDatabase();

                // Only the tree is checked after reopening.
                var reopened = Shell.Start().OpenDatabase(db.Settings, ModelDatabase.Srid);
                try
                {
                    Assert.Equal("Child", Assert.Single(reopened.ScenarioManager.BaseScenario.Children).Id);
                    Assert.Equal("NetAlt", Assert.Single(Group(reopened.ScenarioManager, "Network").BaseAlternative.Children).Name);
                }
                finally
                {
                    reopened.CloseDatabase();
                }
            }
        }

        [Fact]
        public void ParentAlternativeEditReachesAChildAlternativeRowWithTheLastValue()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = Nodes(db);
                var netAlt = ActiveChildWithNetworkAlternative(db);
                var scenarios = db.DataSource.ScenarioManager;
                // Grand is a child of Child, and NetSub a child of NetAlt, two levels below
                // Network's base alternative.
                var grand = scenarios.CreateChildScenario(scenarios.FindScenario("Child"), "Grand");
                scenarios.AddAlternative(grand, scenarios.CreateAlternative(netAlt, "NetSub"));
                scenarios.ActivateScenario("Grand");
                // Editing GroundLevel in Grand gives N1 a row of its own in NetSub before the
                // parent is edited.
                nodes.SetValueByCommand("N1", "GroundLevel", Text(9.0));

                scenarios.ActivateScenario("Child");
                nodes.SetValueByCommand("N1", "InvertLevel", Text(3.0));
                nodes.SetValueByCommand("N1", "InvertLevel", Text(4.0));
                scenarios.ActivateScenario("Grand");

                // Of the two edits made in Child, the later one, 4.0, reaches Grand's row, while
                // the GroundLevel set there stays 9.0.
                Assert.Equal(4.0, nodes.GetDouble("N1", "InvertLevel"));
                Assert.Equal(9.0, nodes.GetDouble("N1", "GroundLevel"));
            }
        }

        [Fact]
        public void BaseScenarioBaseAlternativeAndActiveOnesCannotBeDeleted()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var netAlt = ActiveChildWithNetworkAlternative(db);
                var scenarios = db.DataSource.ScenarioManager;

                // Base, the active Child, the active NetAlt and a base alternative all refuse
                // deletion with a plain Exception, the exact type Assert.Throws requires.
                Assert.Throws<Exception>(() => scenarios.DeleteScenario("Base"));
                Assert.Throws<Exception>(() => scenarios.DeleteScenario("Child"));
                Assert.Throws<Exception>(() => scenarios.DeleteAlternative(netAlt));
                Assert.Throws<Exception>(() => scenarios.DeleteAlternative(Group(scenarios, "Network").BaseAlternative));

                scenarios.ActivateScenario("Base");
                // Once Base is active, Child and then NetAlt can be deleted, but the base
                // alternative still cannot.
                Assert.Throws<Exception>(() => scenarios.DeleteAlternative(Group(scenarios, "Network").BaseAlternative));
                scenarios.DeleteScenario("Child");
                scenarios.DeleteAlternative(netAlt);
                Assert.Empty(scenarios.BaseScenario.Children);
                Assert.Empty(Group(scenarios, "Network").BaseAlternative.Children);
            }
        }

        [Fact]
        public void AlternativeNamesAreUniqueInAGroup()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var scenarios = db.DataSource.ScenarioManager;
                var network = Group(scenarios, "Network").BaseAlternative;
                var netAlt = scenarios.CreateAlternative(network, "NetAlt");
                // A null name gets a generated one, Alternative1 as the last check shows.
                var other = scenarios.CreateAlternative(network, null);

                // NetAlt's child lies in the same group and the lower-case name still clashes, so
                // names are compared without case across the whole group, not only among siblings.
                var error = Assert.Throws<Exception>(() => scenarios.CreateAlternative(netAlt, "netalt"));
                Assert.Contains("alternative netalt to group Network", error.Message);
                // Renaming onto a taken name returns false rather than throwing.
                Assert.False(scenarios.RenameAlternative(other, "NetAlt"));
                // The same name is free in another group.
                Assert.Equal("NetAlt", scenarios.CreateAlternative(Group(scenarios, "Catchments").BaseAlternative, "NetAlt").Name);
                // The failed rename left the generated name in place, and the children keep the
                // order they were made in.
                Assert.Equal(new[] { "NetAlt", "Alternative1" }, network.Children.Select(a => a.Name));
            }
        }

        [Fact]
        public void AlternativeCannotBeAddedToTheBaseScenario()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var scenarios = db.DataSource.ScenarioManager;
                var alternative = scenarios.CreateAlternative(Group(scenarios, "Network").BaseAlternative, "NetAlt");

                // Base takes no alternatives: the call throws and Base's list stays empty.
                Assert.Throws<Exception>(() => scenarios.AddAlternative(scenarios.BaseScenario, alternative));
                Assert.Empty(((LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement.Scenario)scenarios.BaseScenario).Alternatives);
            }
        }
    }
}
