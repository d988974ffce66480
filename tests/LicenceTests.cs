/*
 * Checks the data tables' save check against the demo limits. Elements are inserted through table
 * commands; CanSaveProject must answer true with an empty message while every count is within its
 * limit, and false with the module's own refusal text once one limit is passed. The last test only
 * resolves the import service from the shell and attaches a handler to it.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Host;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.ImportFromMDB;
using LANNOLOR.Amelia.SharedComponents;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J21 (licence and demo limits) and J20 (import from MDB, served only: it cannot run on Mono).
    /// The shell sets the collection-system model, whose licence the stand-in refuses; elements past
    /// a limit are added only after that, so the limit warning of a model change is never reached.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// Read by key from the module's own resources for the current UI culture, so the
        /// assertions compare against the same text CanSaveProject hands back in whatever language
        /// is running.
        /// </summary>
        private static readonly string CannotSave =
            new ResourceManager("LANNOLOR.Amelia.DataModule.Properties.Resources", typeof(IDataTableContainer).Assembly)
                .GetString("LicenseManager_CannotSave");

        /// <summary>
        /// Inserts count elements into the named table, each with a two-point geometry from (i,0)
        /// to (i,1).
        /// </summary>
        private static void Add(ModelDatabase db, string table, int count = 1)
        {
            for (var i = 0; i < count; i++)
            {
                // Declared inside the loop so each insert starts from a null MUID, not one an
                // earlier insert may have written back.
                string muid = null;
                db.Tables[table].InsertByCommand(ref muid, new List<Point2D> { new Point2D(i, 0), new Point2D(i, 1) });
            }
        }

        [Fact]
        public void UnlicensedModelMaySaveWithinTheDemoLimitsButNotWithOneNodeMore()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                Add(db, "msm_Node", 3);
                Add(db, "msm_Link", 3);
                Add(db, "msm_Weir");
                Add(db, "msm_Catchment");
                string message;
                Assert.True(db.Tables.CanSaveProject(out message));
                Assert.Equal(string.Empty, message);

                // Three nodes, three links, one weir and one catchment still save, so this fourth
                // node is the only difference between the passing and the failing check.
                Add(db, "msm_Node");

                Assert.False(db.Tables.CanSaveProject(out message));
                Assert.Equal(CannotSave, message);
            }
        }

        [Theory]
        [InlineData("msm_Weir", "msm_Pump")]
        [InlineData("msm_Valve", "msm_Orifice")]
        public void WeirsPumpsValvesAndOrificesShareOneStructureLimit(string first, string second)
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                string message;
                Add(db, first);
                Assert.True(db.Tables.CanSaveProject(out message));

                // One structure alone saves and a second of the other kind refuses, so weirs,
                // pumps, valves and orifices count against one shared limit of one.
                Add(db, second);

                Assert.False(db.Tables.CanSaveProject(out message));
                Assert.Equal(CannotSave, message);
            }
        }

        [Fact]
        public void HDProjectPeriodOverHalfAYearStopsSaving()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                // The first HD project is the active one; its default period (one day) is allowed.
                string muid = null;
                var hdProjects = db.Tables["msm_HDProject"];
                hdProjects.InsertByCommand(ref muid);
                string message;
                Assert.True(db.Tables.CanSaveProject(out message));

                hdProjects.SetValue(muid, "ComputationBegin", (DateTime?)new DateTime(2020, 1, 1));
                hdProjects.SetValue(muid, "ComputationEnd", (DateTime?)new DateTime(2020, 7, 2));
                Assert.True(db.Tables.CanSaveProject(out message));

                // The first end date makes a 183-day period, which still saves; one day later, 184
                // days, refuses.
                hdProjects.SetValue(muid, "ComputationEnd", (DateTime?)new DateTime(2020, 7, 3));
                Assert.False(db.Tables.CanSaveProject(out message));
                Assert.Equal(CannotSave, message);
            }
        }

        [Fact]
        public void StandInNeverGrantsTheLicence()
        {
            using (var db = ModelDatabase.SpatiaLite())
            {
                Assert.False(db.Tables.HaveLicense);
                // RequestLicense is read as a property; it answers false and HaveLicense stays
                // false afterwards, so two catchments, one more than the first test saves with,
                // already refuse.
                Assert.False(db.Tables.RequestLicense);
                Assert.False(db.Tables.HaveLicense);

                Add(db, "msm_Catchment", 2);
                string message;
                Assert.False(db.Tables.CanSaveProject(out message));
            }
        }

        [Fact]
        public void ModuleServesImportFromMDB()
        {
            var shell = Shell.Start();

            var import = shell.RootWorkItem.Services.Get<IImportFromMDB>();
            Assert.IsType<ImportFromMDB>(import);
            import.statusEvent += (sender, e) => { };
        }
    }
}
