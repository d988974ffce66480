/*
 * Exercises default values and user-defined columns on a SpatiaLite model opened by ModelDatabase.
 * Defaults come from the built-in set or from SetDefaultValue, which marks the shell modified, can
 * be undone and is applied by CreateRowData. User columns are requested with the
 * AskForAddUserDefinedColumn event and announced back on AddUserDefinedColumnUI, which
 * ColumnUiListener records. They are saved into the project root node before a save, removed on
 * DataBaseChanging and rebuilt on DataBaseChanged. Derived columns and CalculateField evaluate
 * expressions over other fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Constants;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.UserDefinedColumnCommon;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Math.Expression;
using Microsoft.Practices.CompositeUI.EventBroker;
using Xunit;

namespace Tests
{
    /// <summary>J9 (default values) and J10 (user-defined columns) through the module controller.</summary>
    public class DefaultValueAndUserColumnTests
    {
        /// <summary>
        /// A node inserted with no values takes the built-in defaults of TypeNo, SpillCoef and
        /// LossParID.
        /// </summary>
        [Fact]
        public void NodeInsertedAfterTheHookTakesTheBuiltInDefaults()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = db.Tables["msm_Node"];
                // The MUID goes in as null and is filled in through the ref argument, which the
                // reads below use.
                string muid = null;
                ((BaseMuTable)nodes).InsertByCommand(ref muid, new List<Point2D> { new Point2D(10, 20) });

                Assert.Equal(1, nodes.GetInt(muid, "TypeNo"));
                Assert.Equal(1.0, nodes.GetDouble(muid, "SpillCoef"));
                Assert.Equal("MOUSE Classic(Engelund)", nodes.GetString(muid, "LossParID"));
            }
        }

        [Fact]
        public void UserDefaultOverridesTheBuiltInOneMarksTheProjectModifiedAndUndoes()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                Assert.False(db.Shell.Modified);

                // The default is passed as text; GetDefaultValue returns it as text and
                // CreateRowData turns it into the int 2.
                nodes.SetDefaultValue("TypeNo", "2");

                Assert.True(db.Shell.Modified);
                Assert.Equal("2", nodes.GetDefaultValue("TypeNo"));
                Assert.Equal(2, ((msm_Node)nodes.CreateRowData()).TypeNo);

                // Undo brings back the built-in default, both as text and in new rows.
                db.UndoRedo.UndoCommand();

                Assert.Equal("1", nodes.GetDefaultValue("TypeNo"));
                Assert.Equal(1, ((msm_Node)nodes.CreateRowData()).TypeNo);

                // The recorded default is replayed when the scenario is switched.
                db.UndoRedo.RedoCommand();
                // Re-activating the scenario that is already active is enough to replay the redone
                // default.
                db.DataSource.ScenarioManager.ActivateScenario(db.DataSource.ScenarioManagerNotInterface.ActiveScenario.Id);
                Assert.Equal("2", nodes.GetDefaultValue("TypeNo"));

                var links = (BaseMuTable)db.Tables["msm_Link"];
                // GetValueAsString writes 0.3 in the form SetDefaultValue reads back, so new links
                // get a Diameter of 0.3.
                links.SetDefaultValue("Diameter", ColumnDefinition.GetValueAsString(0.3));
                Assert.Equal(0.3, ((msm_Link)links.CreateRowData()).Diameter);

                // A user default date comes back as it was typed, in any time zone.
                var projects = (BaseMuTable)db.Tables["msm_HDProject"];
                var begin = new DateTime(2020, 5, 6, 7, 8, 0);
                projects.SetDefaultValue("ComputationBegin", begin.ToString(CultureInfo.CurrentCulture));
                Assert.Equal(begin, ((msm_HDProject)projects.CreateRowData()).ComputationBegin);
            }
        }

        /// <summary>
        /// One column goes through the full cycle: added on request, written to the project entries
        /// before a save, removed when the database changes and rebuilt from those entries when the
        /// change completes.
        /// </summary>
        [Fact]
        public void AskedColumnIsAddedSavedTakenOffAtChangingAndRestoredAtOpen()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var shell = db.Shell;
                // BuildNew wires the listener's EventSubscription into the shell's event broker,
                // so the UI announcements reach it.
                var ui = shell.RootWorkItem.BuildNew<ColumnUiListener>();
                var nodes = db.Tables["msm_Node"];

                shell.Fire(EventTopicNames.AskForAddUserDefinedColumn, new EventArgs<UserDefinedColumnData>(
                    new UserDefinedColumnData { TableName = "msm_Node", Field = "Owner", HeaderText = "Owner", DataType = DbType.String }));

                // GetFieldInfo lists the database field in lower case, while the table column
                // keeps the spelling it was given.
                Assert.Contains("owner", db.DataSource.GetFieldInfo("msm_Node").Keys);
                Assert.True(nodes.Columns.GetIndex("Owner") >= 0);
                // Exactly one announcement, carrying exactly one column.
                Assert.Equal("Owner", ui.Added.Single().Single().Field);

                shell.Fire(EventTopicNames.BeforeProjectFileSave, new EventArgs<string>("project"));
                // The entries sit in the root node under the user-defined column reader: a root
                // entry holding the column count and one numbered entry per column.
                var entries = (Dictionary<string, IProjectData>)shell.RootNode.ModuleRootNodes[ProjectFileReaderEnum.UserDefinedColumnReader];
                // ToList copies the pairs, so they can be written back whatever DataBaseChanging
                // does to the dictionary.
                var saved = entries.ToList();
                Assert.Equal(1, ((UserDefinedColumnRootData)entries["UserDefinedColumns"]).SubnodeCount);
                Assert.Equal("Owner", ((UserDefinedColumnData)entries["UserDefinedColumns_1"]).Field);

                shell.Fire(EventTopicNames.DataBaseChanging, new DbChangeEventArgs(DBTypes.SpatiaLite, InvokeReason.OpenProjectFile));
                Assert.True(nodes.Columns.GetIndex("Owner") < 0);

                // The project file reader puts the saved entries back before the open completes.
                foreach (var entry in saved)
                    entries[entry.Key] = entry.Value;
                shell.Fire(EventTopicNames.DataBaseChanged, new DbChangeEventArgs(DBTypes.SpatiaLite, InvokeReason.OpenProjectFile));

                Assert.True(nodes.Columns.GetIndex("Owner") >= 0);
                // Rebuilding announces the column again, so the last announcement is the one
                // checked.
                Assert.Equal("Owner", ui.Added.Last().Single().Field);
            }
        }

        [Fact]
        public void DerivedColumnAndCalculateFieldComputeFromAnExpression()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                string muid = null;
                nodes.InsertByCommand(ref muid, new List<Point2D> { new Point2D(10, 20) });
                nodes.SetValue(muid, "GroundLevel", "12.5");
                nodes.SetValue(muid, "InvertLevel", "10");

                // GroundLevel 12.5 and InvertLevel 10 give Depth 12.5 - 10 = 2.5; field names may
                // stand bare or in brackets.
                nodes.AddUserDefinedColumn(UserDefinedColumnType.Derived, "Depth", "Depth", DbType.Double, "GroundLevel - [InvertLevel]");
                var row = nodes.GetRow(muid);
                // Row data holds text, so the derived value is parsed before comparing.
                Assert.Equal(2.5, double.Parse(row.Data[nodes.Columns.GetIndex("Depth")]));

                nodes.SetValue(muid, "Diameter", "7");
                // Diameter becomes 2.5 * 2 / 5 = 1.0, replacing the 7 set before.
                nodes.CalculateField("Diameter", "Depth * 2 / 5", null);
                Assert.Equal(1.0, nodes.GetDouble(muid, "Diameter"));

                // A filter keeps the other node out, also when only derived values are used.
                string other = null;
                nodes.InsertByCommand(ref other, new List<Point2D> { new Point2D(30, 20) });
                nodes.SetValue(other, "Diameter", "7");
                // With the filter only the first node is computed, 2.5 * 4 / 5 = 2.0, while the
                // other keeps 7.
                nodes.CalculateField("Diameter", "Depth * 4 / 5", null, "MUID = '" + muid + "'");
                Assert.Equal(2.0, nodes.GetDouble(muid, "Diameter"));
                Assert.Equal(7.0, nodes.GetDouble(other, "Diameter"));

                // A derived double may use an int column.
                nodes.AddUserDefinedColumn(UserDefinedColumnType.Derived, "Scaled", "Scaled", DbType.Double, "GroundLevel * TypeNo");
                // TypeNo still has its built-in default 1, so Scaled is 12.5 * 1 = 12.5.
                nodes.CalculateField("Diameter", "Scaled", null, "MUID = '" + muid + "'");
                Assert.Equal(12.5, nodes.GetDouble(muid, "Diameter"));
            }
        }

        /// <summary>
        /// Runs once with each spelling of the field, since all checks compare in lower case. A
        /// shown column is not offered for import, a removed one is, and one removed with the
        /// second argument true is dropped from the database.
        /// </summary>
        [Theory]
        [InlineData("Owner")]
        [InlineData("owner")]
        public void ShownColumnIsNotImportableRemovedOneIsAndOneDroppedFromTheDatabaseIsGone(string field)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                db.Shell.Fire(EventTopicNames.AskForAddUserDefinedColumn, new EventArgs<UserDefinedColumnData>(
                    new UserDefinedColumnData { TableName = "msm_Node", Field = field, HeaderText = "Owner", DataType = DbType.String }));
                Assert.DoesNotContain(nodes.GetImportableUserDefinedColumns(), f => f.ToLower() == "owner");

                // Removing without the flag leaves the field in the database, so it becomes
                // importable.
                Assert.True(nodes.RemoveUserDefinedColumn(field));
                Assert.Contains("owner", nodes.GetImportableUserDefinedColumns());

                Assert.NotNull(nodes.AddUserDefinedColumn(UserDefinedColumnType.Normal, "Owner", field, DbType.String));
                Assert.True(nodes.RemoveUserDefinedColumn(field, true));
                Assert.DoesNotContain("owner", db.DataSource.GetFieldInfo("msm_Node").Keys);
                Assert.DoesNotContain(nodes.UserDefinedDBfields.Keys, f => f.ToLower() == "owner");
            }
        }

        [Fact]
        public void NullRequestAndUnknownTableGiveNoColumn()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var ui = db.Shell.RootWorkItem.BuildNew<ColumnUiListener>();
                // The total column count over all model tables is the baseline that a request for
                // an unknown table must leave unchanged.
                var columnCount = db.Tables.AllModelTables.Sum(t => t.Columns.Count);

                // A request with null data gives no announcement at all.
                db.Shell.Fire(EventTopicNames.AskForAddUserDefinedColumn, new EventArgs<UserDefinedColumnData>(null));
                Assert.Empty(ui.Added);

                db.Shell.Fire(EventTopicNames.AskForAddUserDefinedColumn, new EventArgs<UserDefinedColumnData>(
                    new UserDefinedColumnData { TableName = "msm_NoSuchTable", Field = "Owner", HeaderText = "Owner", DataType = DbType.String }));
                Assert.Equal(columnCount, db.Tables.AllModelTables.Sum(t => t.Columns.Count));
            }
        }

        /// <summary>
        /// CalculateField must fail with the parser's own error and leave Diameter untouched.
        /// </summary>
        [Fact]
        public void ExpressionThatDoesNotParseIsRefusedWithItsErrors()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                string muid = null;
                nodes.InsertByCommand(ref muid, new List<Point2D> { new Point2D(10, 20) });

                // The unbalanced bracket gives exactly one parse error, whose message is expected
                // inside the thrown one.
                var parseError = new MathExpression("GroundLevel * (2").Parse().Single();
                var error = Assert.ThrowsAny<Exception>(() => nodes.CalculateField("Diameter", "GroundLevel * (2", null));
                Assert.Contains(parseError.Message, error.Message);
                // The new node had no Diameter, and the failed calculation wrote none.
                Assert.Null(nodes.GetDouble(muid, "Diameter"));
            }
        }

        /// <summary>
        /// Records each AddUserDefinedColumnUI announcement as its own list, so the number of lists
        /// is the number of announcements. The tests read it right after Fire, relying on delivery
        /// having finished by then.
        /// </summary>
        public class ColumnUiListener
        {
            public List<List<UserDefinedColumnData>> Added = new List<List<UserDefinedColumnData>>();

            [EventSubscription(EventTopicNames.AddUserDefinedColumnUI, ThreadOption.UserInterface)]
            public void OnAddUserDefinedColumnUI(object sender, EventArgs<IEnumerable<UserDefinedColumnData>> e)
            {
                // ToList keeps the columns as they were at the event, even if the sequence is
                // evaluated lazily.
                Added.Add(e.Data.ToList());
            }
        }
    }
}
