/*
 * Insert writes one msm_HtmlSummary row through a reusable parameterized command, but only when
 * copy mode is on or the row's AltID is the table's current alternative. Otherwise it writes no
 * row and instead flags the MUID as Active in its own alternative. The caller keeps the command
 * across calls: it passes null the first time, gets the created command back through ref, and
 * later calls only overwrite the parameter values.
 */
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.SharedComponents;
using GisSharpBlog.NetTopologySuite.IO;
using DataTypes = LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        static readonly WKBReader _wbkReader = new WKBReader();

        #region Utils

        /// <summary>
        /// Inserts the specified entity using the cached bulk insert command
        /// </summary>
        /// <param name="mymsm_HtmlSummary">Entity to insert using bulk insert</param>
        /// <param name="command">Bulk insert command. instantiated to a proper command if null has been specified</param>
        /// <returns>true if insert completed without errors</returns>
        public bool Insert(DataTypes.msm_HtmlSummary mymsm_HtmlSummary, ref IDbCommand command)
        {
            // The current alternative is looked up on every call, so a switch of alternative
            // between inserts takes effect at once.
            int tableActiveAltId = _scenarioManager.GetCurrentAlternative("msm_HtmlSummary").AltID;
            // Copy mode skips the alternative check. Example: with current AltID 2, an entity with
            // AltID 2 is inserted, while one with AltID 5 leads to SetValueOfAlternative(...,
            // "Active", 1, 5) and no insert.
            if (_dbCopyMode || tableActiveAltId == mymsm_HtmlSummary.AltID)
            {
                // Parameters are looked up by name below, so the command built here must carry
                // each of those fourteen names.
                if (command == null)
                    command = CreateCommand(mymsm_HtmlSummary);
                // Set parameters' values.
                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_HtmlSummary.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_HtmlSummary.AltID;
                ((IDataParameter)command.Parameters["@SummaryNodeNo"]).Value = mymsm_HtmlSummary.SummaryNodeNo;
                ((IDataParameter)command.Parameters["@SummaryWeirNo"]).Value = mymsm_HtmlSummary.SummaryWeirNo;
                ((IDataParameter)command.Parameters["@SummaryPumpNo"]).Value = mymsm_HtmlSummary.SummaryPumpNo;
                ((IDataParameter)command.Parameters["@SummaryLinkNo"]).Value = mymsm_HtmlSummary.SummaryLinkNo;
                ((IDataParameter)command.Parameters["@SummaryLinkLevelNo"]).Value = mymsm_HtmlSummary.SummaryLinkLevelNo;
                ((IDataParameter)command.Parameters["@SummaryLinkDischargeNo"]).Value = mymsm_HtmlSummary.SummaryLinkDischargeNo;
                ((IDataParameter)command.Parameters["@SummaryLinkVelocityNo"]).Value = mymsm_HtmlSummary.SummaryLinkVelocityNo;
                ((IDataParameter)command.Parameters["@SummaryLinkInputNo"]).Value = mymsm_HtmlSummary.SummaryLinkInputNo;
                ((IDataParameter)command.Parameters["@NodeSelectionNo"]).Value = mymsm_HtmlSummary.NodeSelectionNo;
                ((IDataParameter)command.Parameters["@NodeSelectionName"]).Value = mymsm_HtmlSummary.NodeSelectionName;
                ((IDataParameter)command.Parameters["@LinkSelectionNo"]).Value = mymsm_HtmlSummary.LinkSelectionNo;
                ((IDataParameter)command.Parameters["@LinkSelectionName"]).Value = mymsm_HtmlSummary.LinkSelectionName;
                             
                // Exceptions from execution are not caught here; they reach the caller.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("msm_HtmlSummary", mymsm_HtmlSummary.MUID, "Active", 1, mymsm_HtmlSummary.AltID);
        
            // Both branches return true, so failure shows up only as an exception.
            return true;
        }

        #endregion Utils
    }
}
