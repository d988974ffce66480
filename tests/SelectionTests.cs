/*
 * Tests selections, map bookmarks, model configuration and status codes, each against a new
 * SpatiaLite model database that is disposed at the end of its using block. Each test fetches a
 * table from db.Tables by name and casts it to its concrete table type or to IMStatusCode. The
 * selection tests share one helper that writes a small selection file into a new folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Selections (J11), map bookmarks (J12), model configuration and status codes (J17).
    /// </summary>
    public class SelectionTests
    {
        // Two blocks; the second names the catchment table by its older name.
        private static string WriteSelectionFile()
        {
            // Each block written here is a table name, then that table's MUIDs, then a blank line.
            var file = Path.Combine(ModelDatabase.NewFolder(), "selection.txt");
            File.WriteAllLines(file, new[] { "msm_Node", "N2", "N1", "", "ms_Catchment", "C1", "" });
            return file;
        }

        [Fact]
        public void SelectionImportedFromAFileIsListedReadBackRenamedAndDeleted()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var selections = (MSelectionTable)db.Tables["m_Selection"];

                // The file's entries are stored under the selection name "Upstream".
                selections.ImportSelection(WriteSelectionFile(), "Upstream");

                Assert.Equal(new[] { "Upstream" }, selections.GetSelectionList());
                // OrderBy makes the check ignore return order; the file's "ms_Catchment" block is
                // expected back as "msm_Catchment".
                Assert.Equal(new[] { "msm_Catchment", "msm_Node" }, selections.GetTablesInSelection("Upstream").OrderBy(t => t));
                // N2 comes before N1 in the file, so the sort gives the expected N1, N2.
                Assert.Equal(new[] { "N1", "N2" }, selections.GetSelectionForTable("Upstream", "msm_Node").OrderBy(m => m));
                Assert.Equal(new[] { "C1" }, selections.GetSelectionForTable("Upstream", "msm_Catchment"));

                selections.RenameSelection("Upstream", "Area A");
                Assert.Equal(new[] { "N1", "N2" }, selections.GetSelectionForTable("Area A", "msm_Node").OrderBy(m => m));
                // A node that nothing refers to is renamed in the selection too.
                var nodes = (BaseMuTable)db.Tables["msm_Node"];
                string node = "N1";
                // Inserts N1 into msm_Node with a single point at the origin; the name is passed
                // by ref.
                nodes.InsertByCommand(ref node, new List<Point2D> { new Point2D(0, 0) }, null);
                nodes.SetValueByCommand("N1", "MUID", "N9");
                // After the MUID change, sorting gives N2 then N9, so N1 must be gone from the
                // selection.
                Assert.Equal(new[] { "N2", "N9" }, selections.GetSelectionForTable("Area A", "msm_Node").OrderBy(m => m));
                selections.DeleteSelection("Area A");
                // After the only selection is deleted, the list is empty.
                Assert.Empty(selections.GetSelectionList());
            }
        }

        [Fact]
        public void SelectionFileCanBeImportedAgain()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var selections = (MSelectionTable)db.Tables["m_Selection"];
                var file = WriteSelectionFile();

                selections.ImportSelection(file, "First");
                // Reads the same file a second time under a new name; the check below needs the
                // catchment block stored again for "Second".
                selections.ImportSelection(file, "Second");

                Assert.Equal(new[] { "C1" }, selections.GetSelectionForTable("Second", "msm_Catchment"));
            }
        }

        [Fact]
        public void MissingSelectionFileIsIgnored()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var selections = (MSelectionTable)db.Tables["m_Selection"];

                // The path is in a fresh folder and was never written, so the import must not
                // throw and must add no selection.
                selections.ImportSelection(Path.Combine(ModelDatabase.NewFolder(), "missing.txt"), "Upstream");

                Assert.Empty(selections.GetSelectionList());
            }
        }

        [Fact]
        public void BookmarkIsSavedRenamedAndDeleted()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var bookmarks = (MBookmarkTable)db.Tables["m_Bookmark"];

                // Arguments are bottom-left X and Y, then top-right X and Y, as the check below
                // reads them back.
                var id = bookmarks.SaveBookmark(100.5, 200.0, 300.0, 400.25);
                // Before a rename, the returned id is the bookmark's only entry in the list.
                Assert.Equal(new[] { id }, bookmarks.GetBookmarkList());

                bookmarks.RenameBookmark(id, "Town centre");
                Assert.Equal(new[] { "Town centre" }, bookmarks.GetBookmarkList());
                // After the rename, the bookmark is looked up by its new name rather than the id.
                var extent = (m_Bookmark)bookmarks.Get("Town centre");
                // The expected array is double? because the extent properties are compared as
                // nullable values; 100.5 and 400.25 check fractional parts round-trip.
                Assert.Equal(new double?[] { 100.5, 200.0, 300.0, 400.25 },
                    new[] { extent.BottomLeftXCoor, extent.BottomLeftYCoor, extent.TopRightXCoor, extent.TopRightYCoor });

                bookmarks.DeleteBookmark("Town centre");
                Assert.Empty(bookmarks.GetBookmarkList());
            }
        }

        [Fact]
        public void RunModeSetToRRAndStatusCodesAreReadBack()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var configuration = (MConfigurationTable)db.Tables["m_Configuration"];

                // A new database starts in HD mode.
                Assert.Equal(MUSimulationOption.HD, configuration.GetRunSimOption());
                configuration.RunHD();
                // RunHD then RunRR: the later call decides the mode.
                configuration.RunRR();

                Assert.Equal(MUSimulationOption.RR, configuration.GetRunSimOption());
                // Index 5 of the DataStatus codes holds the label "5: Modified", which carries its
                // own number.
                Assert.Equal("5: Modified", ((IMStatusCode)db.Tables["m_StatusCode"]).GetStatusCodesByType(StatusCodeTypeEnum.DataStatus)[5]);
            }
        }

        [Theory]
        [InlineData("5: Modified", 5)]
        [InlineData("No such code", null)]
        public void StatusCodeIsFoundByItsNameOrNotAtAll(string name, int? code)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                var statusCodes = (IMStatusCode)db.Tables["m_StatusCode"];

                // The enum is passed as int; an unknown name yields null, not an exception.
                Assert.Equal(code, statusCodes.GetStatusCodeFromName((int)StatusCodeTypeEnum.DataStatus, name));
            }
        }
    }
}
