/*
 * Writes rows into the msm_LIDusage, msm_LIDcontrol and m_Station tables over the shared
 * DbConnection, and uses the scenario manager to tie each row to an alternative. The two LID
 * tables each have two write paths. MultiInsert builds one multi-row INSERT with numbered
 * parameters and stamps every item with the current alternative. Insert fills a single command
 * that the caller keeps and reuses, or, outside copy mode and for an item of another alternative,
 * only asks SetValueOfAlternative to set Active to 1. CreateCommand builds the named-parameter
 * single-row INSERT that Insert refills, so the parameter names in both must match. Each INSERT
 * text built here writes active as the literal 1 rather than as a parameter.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

#endregion

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource
    {
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LIDusage, msm_LIDusage first)
        {
            // An empty sequence would leave only the column list and ") VALUES " with no tuples,
            // so the method returns before a command is created. Any and the foreach below each
            // enumerate the sequence, so a deferred query is evaluated twice.
            if (!mymsm_LIDusage.Any())
                return null;
            // The command is created on the shared connection and handed back to the caller; it is
            // not disposed here.
            var command = DbConnection.CreateCommand();
            var sb = new System.Text.StringBuilder();

            int altId = -1;
            // The -1 start value is replaced at once, so the -1 test in the loop skips stamping
            // only when the scenario manager itself reports AltID -1.
            altId = _scenarioManager.GetCurrentAlternative("msm_LIDusage").AltID;

            // The order of this column list fixes the order of every VALUES tuple: muid, altid,
            // the literal for active, then the 13 value columns the loop appends. A new column
            // must therefore go into this list and into the loop at the same position.
            string sbInsert =
                "INSERT INTO msm_LIDusage (muid,altid,active,catchmentid,lidid,includeno,replicatenumber," +
                "initsatsurface,initsatsoil,initsatstorage,width,collectingno,unitarea,unitareapercent,collectingarea,collectingareapercent";

            // The closing parenthesis of the column list is appended separately on the next line,
            // followed by the VALUES keyword.
            sb.Append(sbInsert);
            sb.Append(") VALUES ");
            // Row counter starting at 0; it becomes the suffix that keeps parameter names unique
            // across rows.
            int i = 0;
            // Each pass appends one parenthesised tuple to the SQL and adds that row's parameters
            // to the same command.
            foreach (var tmpmsm_LIDusage in mymsm_LIDusage)
            {
                // For an item of any other type the as cast yields null, and the property reads
                // below then throw a NullReferenceException before anything is executed, so every
                // item must be an msm_LIDusage.
                var variable = tmpmsm_LIDusage as msm_LIDusage;
                // Every item is stamped with the current alternative, whatever AltID it carried
                // before.
                if (altId != -1)
                    variable.AltID = altId;

                // The row number is formatted with the invariant culture, so row 12 gives the
                // suffix 12 and names such as @MUID12 and @AltID12.
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                // Opens this row's tuple with the MUID and AltID placeholders, then writes 1
                // straight into the SQL for active, which has no parameter.
                sb.Append("(@MUID" + suffix + ",@AltID" + suffix + ",1");
                // Each placeholder in the SQL is paired with a parameter built from the same base
                // name and suffix. If either side changes without the other, the statement no
                // longer lines up with its parameters.
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + suffix;
                parameter.Value = variable.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + suffix;
                // AltID was stamped just above, so this binds the current alternative rather than
                // the value the item arrived with.
                parameter.Value = variable.AltID;
                command.Parameters.Add(parameter);
                // The remaining 13 columns follow the same pattern, one placeholder and one
                // parameter each, in the column list's order.
                sb.Append(",@CatchmentID" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@CatchmentID" + suffix;
                parameter.Value = variable.CatchmentID;
                command.Parameters.Add(parameter);
                sb.Append(",@LidID" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@LidID" + suffix;
                parameter.Value = variable.LidID;
                command.Parameters.Add(parameter);
                sb.Append(",@IncludeNo" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@IncludeNo" + suffix;
                parameter.Value = variable.IncludeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@ReplicateNumber" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ReplicateNumber" + suffix;
                parameter.Value = variable.ReplicateNumber;
                command.Parameters.Add(parameter);
                // The three initial saturation values come next, matching initsatsurface,
                // initsatsoil and initsatstorage in the column list.
                sb.Append(",@InitSatSurface" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@InitSatSurface" + suffix;
                parameter.Value = variable.InitSatSurface;
                command.Parameters.Add(parameter);
                sb.Append(",@InitSatSoil" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@InitSatSoil" + suffix;
                parameter.Value = variable.InitSatSoil;
                command.Parameters.Add(parameter);
                sb.Append(",@InitSatStorage" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@InitSatStorage" + suffix;
                parameter.Value = variable.InitSatStorage;
                command.Parameters.Add(parameter);
                sb.Append(",@Width" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Width" + suffix;
                parameter.Value = variable.Width;
                command.Parameters.Add(parameter);
                sb.Append(",@CollectingNo" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@CollectingNo" + suffix;
                parameter.Value = variable.CollectingNo;
                command.Parameters.Add(parameter);
                // The unit and collecting area pairs are bound as area then percent, the same
                // order the column list uses.
                sb.Append(",@UnitArea" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@UnitArea" + suffix;
                parameter.Value = variable.UnitArea;
                command.Parameters.Add(parameter);
                sb.Append(",@UnitAreaPercent" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@UnitAreaPercent" + suffix;
                parameter.Value = variable.UnitAreaPercent;
                command.Parameters.Add(parameter);
                sb.Append(",@CollectingArea" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@CollectingArea" + suffix;
                parameter.Value = variable.CollectingArea;
                command.Parameters.Add(parameter);
                sb.Append(",@CollectingAreaPercent" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@CollectingAreaPercent" + suffix;
                parameter.Value = variable.CollectingAreaPercent;
                command.Parameters.Add(parameter);
                // Each tuple ends with a comma so the next one can follow directly; only the comma
                // after the final tuple is stripped once the loop ends.
                sb.Append("),");
                // The counter advances only after all of this row's parameters have been added, so
                // every name in one tuple shares one suffix.
                i++;
            }
            //Remove the last comma
            sb.Remove(sb.Length - 1, 1);
            // With two items the text reads "... VALUES
            // (@MUID0,@AltID0,1,@CatchmentID0,...,@CollectingAreaPercent0),(@MUID1,@AltID1,1,...,@CollectingAreaPercent1)".
            command.CommandText = sb.ToString();
            // All rows go to the database in this single call; the affected-row count it returns
            // is not used.
            command.ExecuteNonQuery();
            // The returned command still holds its text and every bound parameter.
            return command;
        }

        /// <summary>
        /// Writes one msm_LIDusage row through a command the caller keeps and passes back by ref.
        /// When the command is null, this call builds it; later calls only rebind the values and
        /// execute the same SQL text. The row is written when copy mode is on or when its AltID
        /// equals the current alternative. Otherwise no row is inserted, and SetValueOfAlternative
        /// is asked to set Active to 1 for this MUID in the item's own alternative. Unlike
        /// MultiInsert, the item's AltID is not changed. The method returns true on both paths.
        /// </summary>
        public bool Insert(msm_LIDusage mymsm_LIDusage, ref IDbCommand command)
        {
            // The current alternative is fetched on every call, so if it changes between calls,
            // the next row is checked against the new one.
            int currentAltId = _scenarioManager.GetCurrentAlternative("msm_LIDusage").AltID;
            // Copy mode bypasses the alternative check. For example, with current alternative 2
            // and an item AltID of 5, a row is inserted only when _dbCopyMode is true; otherwise
            // the else branch runs.
            if (_dbCopyMode || currentAltId == mymsm_LIDusage.AltID)
            {
                // A command built here is written back through ref, so the caller's variable holds
                // it for the next call. A command passed in must already carry parameters with the
                // exact names used by the indexers below, as the matching CreateCommand overload
                // produces.
                if (command == null)
                    command = CreateCommand(mymsm_LIDusage);
                ((IDbDataParameter)command.Parameters["@MUID"]).Value = mymsm_LIDusage.MUID;
                ((IDbDataParameter)command.Parameters["@AltID"]).Value = mymsm_LIDusage.AltID;
                ((IDbDataParameter)command.Parameters["@CatchmentID"]).Value = mymsm_LIDusage.CatchmentID;
                ((IDbDataParameter)command.Parameters["@LidID"]).Value = mymsm_LIDusage.LidID;
                ((IDbDataParameter)command.Parameters["@IncludeNo"]).Value = mymsm_LIDusage.IncludeNo;
                ((IDbDataParameter)command.Parameters["@ReplicateNumber"]).Value = mymsm_LIDusage.ReplicateNumber;
                ((IDbDataParameter)command.Parameters["@InitSatSurface"]).Value = mymsm_LIDusage.InitSatSurface;
                ((IDbDataParameter)command.Parameters["@InitSatSoil"]).Value = mymsm_LIDusage.InitSatSoil;
                ((IDbDataParameter)command.Parameters["@InitSatStorage"]).Value = mymsm_LIDusage.InitSatStorage;
                ((IDbDataParameter)command.Parameters["@Width"]).Value = mymsm_LIDusage.Width;
                ((IDbDataParameter)command.Parameters["@CollectingNo"]).Value = mymsm_LIDusage.CollectingNo;
                ((IDbDataParameter)command.Parameters["@UnitArea"]).Value = mymsm_LIDusage.UnitArea;
                ((IDbDataParameter)command.Parameters["@UnitAreaPercent"]).Value = mymsm_LIDusage.UnitAreaPercent;
                ((IDbDataParameter)command.Parameters["@CollectingArea"]).Value = mymsm_LIDusage.CollectingArea;
                ((IDbDataParameter)command.Parameters["@CollectingAreaPercent"]).Value =
                    mymsm_LIDusage.CollectingAreaPercent;
                // The command runs once per call with the values just bound and stays open for
                // reuse; its affected-row count is not used.
                command.ExecuteNonQuery();
            }
            else
            {
                // An item belonging to another alternative outside copy mode gets no new row here.
                // Only MUID, the item's AltID, the field name Active and the value 1 are passed
                // on, with null as the last argument.
                SetValueOfAlternative("msm_LIDusage", mymsm_LIDusage.MUID, "Active", 1, mymsm_LIDusage.AltID, null);
            }
            // True is returned whichever branch ran, so the result does not tell the caller
            // whether a row was inserted.
            return true;
        }

        /// <summary>
        /// Builds the single-row INSERT for msm_LIDcontrol: 37 columns against 36 named
        /// placeholders plus the literal 1 for active. Parameters are created with names only.
        /// Insert fills their values before each execution, so this method runs once per reused
        /// command rather than once per row.
        /// </summary>
        public IDbCommand CreateCommand(msm_LIDcontrol mymsm_LIDcontrol)
        {
            IDbCommand cmd = DbConnection.CreateCommand();
            // The text passes through string.Format, so any literal brace added to it later must
            // be doubled, or the call throws a FormatException.
            cmd.CommandText = string.Format(
                "INSERT INTO msm_LIDcontrol (muid,altid,active,lidtypeno,storht,vegfrac,xslope,rough,slope,sthick,por,fc,wp,sflowcalculationno,leakagecapacity,infiltrationcapacity,ksat,kcoeff,suct,pthick,pvporosity,fracimp,perm,pvclog,height,svporosity,filt,svclog,hoffset,expon,delay,draincapacitytypeno,draincapacityarea,draincapacityflow,dmthick,dmvporosity,dmrough) VALUES (@MUID,@AltID,1,@LIDTypeNo,@StorHt,@VegFrac,@Xslope,@Rough,@Slope,@SThick,@Por,@FC,@WP,@SFlowCalculationNo,@LeakageCapacity,@InfiltrationCapacity,@Ksat,@Kcoeff,@Suct,@PThick,@PVPorosity,@FracImp,@Perm,@PVclog,@Height,@SVPorosity,@Filt,@SVclog,@HOffset,@Expon,@Delay,@DrainCapacityTypeNo,@DrainCapacityArea,@DrainCapacityFlow,@DMThick,@DMVPorosity,@DMRough);",
                GetGeomFromWKBFunction(), SRID, 
                     "geometry");
            // Parameters are added in the same order as their placeholders in VALUES, which
            // matters for providers that bind by position rather than by name.
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = "@MUID";
            // No values are set here, so executing the command before Insert binds them would send
            // unset parameters.
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@AltID";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@LIDTypeNo";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@StorHt";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@VegFrac";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Xslope";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Rough";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Slope";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@SThick";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Por";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@FC";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@WP";
            cmd.Parameters.Add(parameter);
            // SFlowCalculationNo sits between WP and LeakageCapacity, matching its position in
            // both the column list and the VALUES list.
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@SFlowCalculationNo";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@LeakageCapacity";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@InfiltrationCapacity";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Ksat";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Kcoeff";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Suct";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@PThick";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@PVPorosity";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@FracImp";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Perm";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@PVclog";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Height";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@SVPorosity";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Filt";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@SVclog";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@HOffset";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Expon";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Delay";
            cmd.Parameters.Add(parameter);
            // The three drain capacity parameters keep the order type, area, flow, the same as in
            // the SQL text.
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DrainCapacityTypeNo";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DrainCapacityArea";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DrainCapacityFlow";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DMThick";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DMVPorosity";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DMRough";
            cmd.Parameters.Add(parameter);
            // The command is returned without being executed; Insert binds the values and runs it.
            return cmd;
        }

        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_LIDcontrol, msm_LIDcontrol first)
        {
            // Returns before a command exists, so the caller gets null rather than a command with
            // empty text. Any and the loop each enumerate the sequence.
            if (!mymsm_LIDcontrol.Any())
                return null;
            var command = DbConnection.CreateCommand();
            var sb = new System.Text.StringBuilder();

            int altId = -1;
            // Same lookup as in the msm_LIDusage version, but keyed by the msm_LIDcontrol table
            // name.
            altId = _scenarioManager.GetCurrentAlternative("msm_LIDcontrol").AltID;

            // 37 columns: muid, altid, active and 34 value columns. The loop appends placeholders
            // for those 34 in exactly this order, so a new column must be added here and in the
            // loop at the same position.
            string sbInsert =
                "INSERT INTO msm_LIDcontrol (muid,altid,active,lidtypeno,storht,vegfrac,xslope,rough,slope,sthick,por,fc,wp,sflowcalculationno,"+
                "leakagecapacity,infiltrationcapacity,ksat,kcoeff,suct,pthick,pvporosity,fracimp,perm,pvclog,height,svporosity,filt,svclog,hoffset,"+
                "expon,delay,draincapacitytypeno,draincapacityarea,draincapacityflow,dmthick,dmvporosity,dmrough";

            sb.Append(sbInsert);
            sb.Append(") VALUES ");
            // The row counter supplies the suffix that separates, for example, @Por0 from @Por1
            // within one command.
            int i = 0;
            foreach (var tmpmsm_LIDcontrol in mymsm_LIDcontrol)
            {
                // A non-msm_LIDcontrol item becomes null here and fails at the first property
                // read.
                var variable = tmpmsm_LIDcontrol as msm_LIDcontrol;
                // The caller's objects are overwritten with the current AltID, so they match what
                // was written.
                if (altId != -1)
                    variable.AltID = altId;

                // Same invariant-culture suffix as the msm_LIDusage version, giving names such as
                // @LIDTypeNo3 for the fourth row.
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                // Active is written into the SQL as 1, so each tuple holds one more value than it
                // has parameters.
                sb.Append("(@MUID" + suffix + ",@AltID" + suffix + ",1");
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + suffix;
                parameter.Value = variable.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + suffix;
                parameter.Value = variable.AltID;
                command.Parameters.Add(parameter);
                // From here, each column in the list gets one placeholder and one parameter with
                // the same suffixed name, in list order.
                sb.Append(",@LIDTypeNo" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@LIDTypeNo" + suffix;
                parameter.Value = variable.LIDTypeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@StorHt" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@StorHt" + suffix;
                parameter.Value = variable.StorHt;
                command.Parameters.Add(parameter);
                sb.Append(",@VegFrac" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@VegFrac" + suffix;
                parameter.Value = variable.VegFrac;
                command.Parameters.Add(parameter);
                sb.Append(",@Xslope" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Xslope" + suffix;
                parameter.Value = variable.Xslope;
                command.Parameters.Add(parameter);
                sb.Append(",@Rough" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Rough" + suffix;
                parameter.Value = variable.Rough;
                command.Parameters.Add(parameter);
                sb.Append(",@Slope" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Slope" + suffix;
                parameter.Value = variable.Slope;
                command.Parameters.Add(parameter);
                sb.Append(",@SThick" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@SThick" + suffix;
                parameter.Value = variable.SThick;
                command.Parameters.Add(parameter);
                sb.Append(",@Por" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Por" + suffix;
                parameter.Value = variable.Por;
                command.Parameters.Add(parameter);
                sb.Append(",@FC" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FC" + suffix;
                parameter.Value = variable.FC;
                command.Parameters.Add(parameter);
                sb.Append(",@WP" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@WP" + suffix;
                parameter.Value = variable.WP;
                command.Parameters.Add(parameter);
                sb.Append(",@SFlowCalculationNo" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@SFlowCalculationNo" + suffix;
                parameter.Value = variable.SFlowCalculationNo;
                command.Parameters.Add(parameter);
                sb.Append(",@LeakageCapacity" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@LeakageCapacity" + suffix;
                parameter.Value = variable.LeakageCapacity;
                command.Parameters.Add(parameter);
                sb.Append(",@InfiltrationCapacity" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@InfiltrationCapacity" + suffix;
                parameter.Value = variable.InfiltrationCapacity;
                command.Parameters.Add(parameter);
                sb.Append(",@Ksat" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Ksat" + suffix;
                parameter.Value = variable.Ksat;
                command.Parameters.Add(parameter);
                sb.Append(",@Kcoeff" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Kcoeff" + suffix;
                parameter.Value = variable.Kcoeff;
                command.Parameters.Add(parameter);
                sb.Append(",@Suct" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Suct" + suffix;
                parameter.Value = variable.Suct;
                command.Parameters.Add(parameter);
                // The pavement-style group PThick, PVPorosity, FracImp, Perm and PVclog follows
                // Suct, as in the column list.
                sb.Append(",@PThick" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@PThick" + suffix;
                parameter.Value = variable.PThick;
                command.Parameters.Add(parameter);
                sb.Append(",@PVPorosity" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@PVPorosity" + suffix;
                parameter.Value = variable.PVPorosity;
                command.Parameters.Add(parameter);
                sb.Append(",@FracImp" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@FracImp" + suffix;
                parameter.Value = variable.FracImp;
                command.Parameters.Add(parameter);
                sb.Append(",@Perm" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Perm" + suffix;
                parameter.Value = variable.Perm;
                command.Parameters.Add(parameter);
                sb.Append(",@PVclog" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@PVclog" + suffix;
                parameter.Value = variable.PVclog;
                command.Parameters.Add(parameter);
                sb.Append(",@Height" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Height" + suffix;
                parameter.Value = variable.Height;
                command.Parameters.Add(parameter);
                sb.Append(",@SVPorosity" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@SVPorosity" + suffix;
                parameter.Value = variable.SVPorosity;
                command.Parameters.Add(parameter);
                sb.Append(",@Filt" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Filt" + suffix;
                parameter.Value = variable.Filt;
                command.Parameters.Add(parameter);
                sb.Append(",@SVclog" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@SVclog" + suffix;
                parameter.Value = variable.SVclog;
                command.Parameters.Add(parameter);
                sb.Append(",@HOffset" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@HOffset" + suffix;
                parameter.Value = variable.HOffset;
                command.Parameters.Add(parameter);
                sb.Append(",@Expon" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Expon" + suffix;
                parameter.Value = variable.Expon;
                command.Parameters.Add(parameter);
                sb.Append(",@Delay" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Delay" + suffix;
                parameter.Value = variable.Delay;
                command.Parameters.Add(parameter);
                // The three drain capacity values keep the same order, type, area and flow, as the
                // column list.
                sb.Append(",@DrainCapacityTypeNo" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DrainCapacityTypeNo" + suffix;
                parameter.Value = variable.DrainCapacityTypeNo;
                command.Parameters.Add(parameter);
                sb.Append(",@DrainCapacityArea" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DrainCapacityArea" + suffix;
                parameter.Value = variable.DrainCapacityArea;
                command.Parameters.Add(parameter);
                sb.Append(",@DrainCapacityFlow" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DrainCapacityFlow" + suffix;
                parameter.Value = variable.DrainCapacityFlow;
                command.Parameters.Add(parameter);
                sb.Append(",@DMThick" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DMThick" + suffix;
                parameter.Value = variable.DMThick;
                command.Parameters.Add(parameter);
                sb.Append(",@DMVPorosity" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DMVPorosity" + suffix;
                parameter.Value = variable.DMVPorosity;
                command.Parameters.Add(parameter);
                sb.Append(",@DMRough" + suffix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DMRough" + suffix;
                parameter.Value = variable.DMRough;
                command.Parameters.Add(parameter);
                // The trailing comma lets the next tuple follow; the final one is removed after
                // the loop.
                sb.Append("),");
                // The suffix advances only once all 36 of this row's parameters are in place.
                i++;
            }
            //Remove the last comma
            sb.Remove(sb.Length - 1, 1);
            // With one item the text ends "... VALUES
            // (@MUID0,@AltID0,1,@LIDTypeNo0,...,@DMRough0)" once the last comma is gone.
            command.CommandText = sb.ToString();
            // One round trip inserts every row; the returned count is not used.
            command.ExecuteNonQuery();
            // The caller receives the executed command with all of its parameters still attached.
            return command;
        }

        /// <summary>
        /// Single-row counterpart for msm_LIDcontrol, with the same rules as the msm_LIDusage
        /// Insert. A null command is built once through CreateCommand and kept via ref. The row is
        /// inserted in copy mode or when its AltID equals the current alternative. Otherwise only
        /// SetValueOfAlternative is asked to set Active to 1 for this MUID and AltID. The item's
        /// AltID is never changed, and the result is true either way.
        /// </summary>
        public bool Insert(msm_LIDcontrol mymsm_LIDcontrol, ref IDbCommand command)
        {
            // The current alternative is read per call, keyed by this table's name.
            int currentAltId = _scenarioManager.GetCurrentAlternative("msm_LIDcontrol").AltID;
            // Either condition is enough to insert; without copy mode, an item from another
            // alternative takes the else branch.
            if (_dbCopyMode || currentAltId == mymsm_LIDcontrol.AltID)
            {
                // The indexers below need every name CreateCommand(msm_LIDcontrol) adds, so a
                // command from another source must carry the same 36 parameter names.
                if (command == null)
                    command = CreateCommand(mymsm_LIDcontrol);
                ((IDbDataParameter)command.Parameters["@MUID"]).Value = mymsm_LIDcontrol.MUID;
                ((IDbDataParameter)command.Parameters["@AltID"]).Value = mymsm_LIDcontrol.AltID;
                ((IDbDataParameter)command.Parameters["@LIDTypeNo"]).Value = mymsm_LIDcontrol.LIDTypeNo;
                ((IDbDataParameter)command.Parameters["@StorHt"]).Value = mymsm_LIDcontrol.StorHt;
                ((IDbDataParameter)command.Parameters["@VegFrac"]).Value = mymsm_LIDcontrol.VegFrac;
                ((IDbDataParameter)command.Parameters["@Xslope"]).Value = mymsm_LIDcontrol.Xslope;
                ((IDbDataParameter)command.Parameters["@Rough"]).Value = mymsm_LIDcontrol.Rough;
                ((IDbDataParameter)command.Parameters["@Slope"]).Value = mymsm_LIDcontrol.Slope;
                ((IDbDataParameter)command.Parameters["@SThick"]).Value = mymsm_LIDcontrol.SThick;
                ((IDbDataParameter)command.Parameters["@Por"]).Value = mymsm_LIDcontrol.Por;
                ((IDbDataParameter)command.Parameters["@FC"]).Value = mymsm_LIDcontrol.FC;
                ((IDbDataParameter)command.Parameters["@WP"]).Value = mymsm_LIDcontrol.WP;
                ((IDbDataParameter)command.Parameters["@SFlowCalculationNo"]).Value = mymsm_LIDcontrol.SFlowCalculationNo;
                ((IDbDataParameter)command.Parameters["@LeakageCapacity"]).Value = mymsm_LIDcontrol.LeakageCapacity;
                ((IDbDataParameter)command.Parameters["@InfiltrationCapacity"]).Value = mymsm_LIDcontrol.InfiltrationCapacity;
                ((IDbDataParameter)command.Parameters["@Ksat"]).Value = mymsm_LIDcontrol.Ksat;
                ((IDbDataParameter)command.Parameters["@Kcoeff"]).Value = mymsm_LIDcontrol.Kcoeff;
                ((IDbDataParameter)command.Parameters["@Suct"]).Value = mymsm_LIDcontrol.Suct;
                ((IDbDataParameter)command.Parameters["@PThick"]).Value = mymsm_LIDcontrol.PThick;
                ((IDbDataParameter)command.Parameters["@PVPorosity"]).Value = mymsm_LIDcontrol.PVPorosity;
                ((IDbDataParameter)command.Parameters["@FracImp"]).Value = mymsm_LIDcontrol.FracImp;
                ((IDbDataParameter)command.Parameters["@Perm"]).Value = mymsm_LIDcontrol.Perm;
                ((IDbDataParameter)command.Parameters["@PVclog"]).Value = mymsm_LIDcontrol.PVclog;
                ((IDbDataParameter)command.Parameters["@Height"]).Value = mymsm_LIDcontrol.Height;
                ((IDbDataParameter)command.Parameters["@SVPorosity"]).Value = mymsm_LIDcontrol.SVPorosity;
                ((IDbDataParameter)command.Parameters["@Filt"]).Value = mymsm_LIDcontrol.Filt;
                ((IDbDataParameter)command.Parameters["@SVclog"]).Value = mymsm_LIDcontrol.SVclog;
                ((IDbDataParameter)command.Parameters["@HOffset"]).Value = mymsm_LIDcontrol.HOffset;
                ((IDbDataParameter)command.Parameters["@Expon"]).Value = mymsm_LIDcontrol.Expon;
                ((IDbDataParameter)command.Parameters["@Delay"]).Value = mymsm_LIDcontrol.Delay;
                ((IDbDataParameter)command.Parameters["@DrainCapacityTypeNo"]).Value = mymsm_LIDcontrol.DrainCapacityTypeNo;
                ((IDbDataParameter)command.Parameters["@DrainCapacityArea"]).Value = mymsm_LIDcontrol.DrainCapacityArea;
                ((IDbDataParameter)command.Parameters["@DrainCapacityFlow"]).Value = mymsm_LIDcontrol.DrainCapacityFlow;
                ((IDbDataParameter)command.Parameters["@DMThick"]).Value = mymsm_LIDcontrol.DMThick;
                ((IDbDataParameter)command.Parameters["@DMVPorosity"]).Value = mymsm_LIDcontrol.DMVPorosity;
                ((IDbDataParameter)command.Parameters["@DMRough"]).Value = mymsm_LIDcontrol.DMRough;
                // Executes the reused command with this row's values; the parameters keep them
                // until the next call overwrites them.
                command.ExecuteNonQuery();
            }
            else
            {
                // No insert happens on this path; the call is keyed by the msm_LIDcontrol table
                // name, this MUID and the item's AltID.
                SetValueOfAlternative("msm_LIDcontrol", mymsm_LIDcontrol.MUID, "Active", 1, mymsm_LIDcontrol.AltID, null);
            }
            // The caller cannot tell from the result which path was taken.
            return true;
        }

        public IDbCommand CreateCommand(m_Station mym_Station)
        {
            IDbCommand cmd = DbConnection.CreateCommand();
            // Only {0}, {1} and {2} are format slots; any other brace added to this text must be
            // doubled.
            cmd.CommandText = string.Format(
                "INSERT INTO m_Station (muid,altid,active,locationtype,locationid,chainage,bottomlevel,datasource,assetname,submodelno,description,element_s,nettypeno,{2}) VALUES (@MUID,@AltID,1,@LocationType,@LocationID,@Chainage,@BottomLevel,@DataSource,@AssetName,@SubModelNo,@Description,@Element_S,@NetTypeNo, {0}(@wkb, {1}));",
                GetGeomFromWKBFunction(), SRID, 
                     "geometry");
            // The parameters follow the VALUES order, MUID first and @wkb last, for providers that
            // bind by position.
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = "@MUID";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@AltID";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@LocationType";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@LocationID";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Chainage";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@BottomLevel";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@DataSource";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@AssetName";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@SubModelNo";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Description";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@Element_S";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            parameter.ParameterName = "@NetTypeNo";
            cmd.Parameters.Add(parameter);
            parameter = cmd.CreateParameter();
            // @wkb is the only parameter consumed inside a function call rather than stored
            // directly in its own column.
            parameter.ParameterName = "@wkb";
            cmd.Parameters.Add(parameter);
            // Returned unexecuted; the caller binds the values, including @wkb, and runs it.
            return cmd;
        }
    }
}
