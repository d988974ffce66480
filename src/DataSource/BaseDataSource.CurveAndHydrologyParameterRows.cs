/*
 * Builds and runs parameterized SQL INSERT statements on the shared DbConnection for the ms_Tab,
 * ms_TabD, msm_HParA, msm_HParRDII and msm_HParB tables. Each CreateCommand overload prepares a
 * single-row INSERT whose named parameters have no values yet. The matching Insert fills those
 * parameters and runs the command, creating it on first use and handing it back through the ref
 * argument so later rows reuse it. The MultiInsert overloads instead build one statement that
 * inserts many rows at once, using parameter names suffixed with an index. Insert writes a row
 * only in copy mode or when the row's AltID equals the scenario manager's current alternative,
 * while MultiInsert stamps every row with the current AltID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;
using LANNOLOR.Amelia.SharedComponents.Domain;
using LANNOLOR.Amelia.SharedComponents.Services;
using LANNOLOR.Flooding;
using LANNOLOR.Tracing.Interfaces;
using DataColumn = System.Data.DataColumn;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
		#region Dynamic insert

        /// <summary>
        /// Writes one msm_HParRDII row, or activates it in another alternative. The caller owns the
        /// ref command and should pass the same variable for each row, so the INSERT is prepared
        /// once and only its parameter values change per call.
        /// </summary>
        public bool Insert(msm_HParRDII mymsm_HParRDII, ref IDbCommand command)
        {
            // The current alternative is looked up per call and per table name, so each row is
            // compared against whatever alternative is active at that moment.
            int currentAltID = _scenarioManager.GetCurrentAlternative("msm_HParRDII").AltID;

            // In copy mode the row is inserted as-is, whatever its AltID. Otherwise only rows that
            // belong to the current alternative are inserted. For example, current AltID 3 and row
            // AltID 3 inserts, while row AltID 5 goes to the else branch.
            if (_dbCopyMode || currentAltID == mymsm_HParRDII.AltID)
            {
                // A non-null command passed in must have come from the msm_HParRDII CreateCommand.
                // The parameter lookups below go by name, so a command built for another table
                // would not have these parameters.
                if (command == null)
				    command = CreateCommand(mymsm_HParRDII);

				    

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_HParRDII.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_HParRDII.AltID;
				    ((IDataParameter)command.Parameters["@Umax"]).Value = mymsm_HParRDII.Umax;
				    ((IDataParameter)command.Parameters["@Lmax"]).Value = mymsm_HParRDII.Lmax;
				    ((IDataParameter)command.Parameters["@Cqof"]).Value = mymsm_HParRDII.Cqof;
				    ((IDataParameter)command.Parameters["@GwCarea"]).Value = mymsm_HParRDII.GwCarea;
				    ((IDataParameter)command.Parameters["@Ck"]).Value = mymsm_HParRDII.Ck;
				    ((IDataParameter)command.Parameters["@Ckif"]).Value = mymsm_HParRDII.Ckif;
				    ((IDataParameter)command.Parameters["@Ckbf"]).Value = mymsm_HParRDII.Ckbf;
				    ((IDataParameter)command.Parameters["@SnowmeltNo"]).Value = mymsm_HParRDII.SnowmeltNo;
				    ((IDataParameter)command.Parameters["@SnowmeltC"]).Value = mymsm_HParRDII.SnowmeltC;
				    ((IDataParameter)command.Parameters["@Tof"]).Value = mymsm_HParRDII.Tof;
				    ((IDataParameter)command.Parameters["@Tif"]).Value = mymsm_HParRDII.Tif;
				    ((IDataParameter)command.Parameters["@Tg"]).Value = mymsm_HParRDII.Tg;
				    ((IDataParameter)command.Parameters["@InitU"]).Value = mymsm_HParRDII.InitU;
				    ((IDataParameter)command.Parameters["@InitL"]).Value = mymsm_HParRDII.InitL;
				    ((IDataParameter)command.Parameters["@InitGwl"]).Value = mymsm_HParRDII.InitGwl;
				    ((IDataParameter)command.Parameters["@InitOf"]).Value = mymsm_HParRDII.InitOf;
				    ((IDataParameter)command.Parameters["@InitIf"]).Value = mymsm_HParRDII.InitIf;
				    ((IDataParameter)command.Parameters["@GwSy"]).Value = mymsm_HParRDII.GwSy;
				    ((IDataParameter)command.Parameters["@GwLmin"]).Value = mymsm_HParRDII.GwLmin;
				    ((IDataParameter)command.Parameters["@GWLbf0"]).Value = mymsm_HParRDII.GWLbf0;
				    ((IDataParameter)command.Parameters["@GWLfl1"]).Value = mymsm_HParRDII.GWLfl1;
				 // Every parameter value is overwritten before this call, so no value from a
				 // previous row can leak into this one. Provider exceptions from the execution
				 // propagate to the caller.
				 command.ExecuteNonQuery();
            }
            else
            {
                // For a row that belongs to a different alternative, nothing is inserted. Instead
                // the table name, the row's MUID, the column "Active", the value 1 and the row's
                // own AltID are passed to SetValueOfAlternative.
                SetValueOfAlternative("msm_HParRDII", mymsm_HParRDII.MUID, "Active", 1, mymsm_HParRDII.AltID, null);
            }

            // The result is true on every path that returns normally, so failures show up only as
            // exceptions, never as false.
            return true;
        }

        public IDbCommand CreateCommand(ms_Tab myms_Tab)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // The active column is written as the literal 1 rather than a parameter. The text goes
            // through string.Format, so any brace added to the SQL would be read as a format item.
            command.CommandText = string.Format("INSERT INTO ms_Tab (muid,altid,active,description,typeno) VALUES (@MUID,@AltID,1,@Description,@TypeNo);", GetGeomFromWKBFunction(), SRID, "geometry");

            // One IDataParameter variable is reused. Each CreateParameter call yields a new
            // object, and that object is added to the collection before the variable is
            // reassigned.
            IDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Description";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TypeNo";
            command.Parameters.Add(parameter);
            // The command is returned unexecuted. The caller sets the values and runs it.
            return command;
        }

        /// <summary>
        /// Inserts every ms_Tab item in one multi-row statement and runs it at once. An empty
        /// sequence returns null without touching the database. Otherwise the executed command is
        /// returned with all of its bound parameters.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_Tab, ms_Tab first)
        {
            // The empty case has to stop here: with no rows, the statement would end in "VALUES"
            // followed by a trailing-comma removal that cuts into the SQL text itself.
            if (!myms_Tab.Any())
                return null;
            var command = DbConnection.CreateCommand();
            StringBuilder sb = new StringBuilder();
            int altid = -1;
            // The -1 initial value is overwritten right away by the current alternative's AltID.
            // The check inside the loop skips re-stamping only when that lookup itself yields -1.
            altid = _scenarioManager.GetCurrentAlternative("ms_Tab").AltID;//First replace AltID
            // The column list is left open so the closing parenthesis and VALUES can be appended
            // separately. Its order (muid, altid, active, description, typeno) must match the
            // placeholder order in each row tuple.
            const string format = "INSERT INTO ms_Tab (muid,altid,active,description,typeno";
            sb.Append(format);

            sb.Append(") VALUES ");
            int i = 0;
            // Each item adds one tuple and four parameters whose names end in the item's
            // zero-based index. For two items, the text becomes "... VALUES
            // (@MUID0,@AltID0,1,@Description0,@TypeNo0),(@MUID1,@AltID1,1,@Description1,@TypeNo1),"
            // with eight parameters.
            foreach (var item in myms_Tab)
            {
                // Every item must be an ms_Tab. For any other type the "as" cast yields null, and
                // the first property access throws NullReferenceException.
                var data = item as ms_Tab;
                // The input objects are changed in place: after the call, each item carries the
                // current alternative's AltID, and that value is also what is bound to @AltID.
                // Unlike Insert, copy mode is not checked here.
                if (altid != -1)
                    data.AltID = altid;
                // The invariant culture keeps the suffix as plain digits, so parameter names such
                // as @MUID10 match the text written into the statement.
                string postfix = i.ToString(CultureInfo.InvariantCulture);
                // Each tuple opens with the MUID and AltID placeholders and the literal 1 for
                // active, the same way the single-row command does.
                sb.Append("(@MUID" + postfix + ",@AltID" + postfix + ",1");
                IDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + postfix;
                parameter.Value = data.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + postfix;
                parameter.Value = data.AltID;
                command.Parameters.Add(parameter);
                sb.Append(",@Description" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Description" + postfix;
                parameter.Value = data.Description;
                command.Parameters.Add(parameter);
                sb.Append(",@TypeNo" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TypeNo" + postfix;
                parameter.Value = data.TypeNo;
                command.Parameters.Add(parameter);
                // Every tuple ends with "),", which leaves exactly one surplus comma after the
                // last row.
                sb.Append("),");
                i++;
            }
            // Drops that final comma so the statement ends with the last tuple's closing
            // parenthesis.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // One database round trip inserts all rows. If it fails, the exception propagates, and
            // whether earlier rows stay depends on the caller's transaction.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Same flow as the msm_HParRDII Insert, for ms_Tab rows. It is paired with
        /// CreateCommand(ms_Tab), whose four parameter names are filled below.
        /// </summary>
        public bool Insert(ms_Tab myms_Tab, ref IDbCommand command)
        {
            int currentAltID = _scenarioManager.GetCurrentAlternative("ms_Tab").AltID;

            // Copy mode or a matching current AltID leads to a real insert. Any other AltID leads
            // only to activation in that alternative.
            if (_dbCopyMode || currentAltID == myms_Tab.AltID)
            {
                // The command is built on the first call only. The ref argument returns it so the
                // next row's call skips the build.
                if (command == null)
				    command = CreateCommand(myms_Tab);

				    

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_Tab.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_Tab.AltID;
				    ((IDataParameter)command.Parameters["@Description"]).Value = myms_Tab.Description;
				    ((IDataParameter)command.Parameters["@TypeNo"]).Value = myms_Tab.TypeNo;
				 command.ExecuteNonQuery();
            }
            else
            {
                // Passes the row's own AltID, not the current one, so the activation is recorded
                // for the alternative the row belongs to.
                SetValueOfAlternative("ms_Tab", myms_Tab.MUID, "Active", 1, myms_Tab.AltID, null);
            }

            // True is returned whether the row was inserted or only activated.
            return true;
        }

        public IDbCommand CreateCommand(ms_TabD myms_TabD)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // The column list and the VALUES list are matched by position, and active is fixed at
            // 1. Adding a column means adding a placeholder here, a parameter below, and an
            // assignment in Insert.
            command.CommandText = string.Format("INSERT INTO ms_TabD (muid,altid,active,tabid,sqn,value1,value2,value3,datetime) VALUES (@MUID,@AltID,1,@TabID,@Sqn,@Value1,@Value2,@Value3,@DateTime);", GetGeomFromWKBFunction(), SRID, "geometry");

            IDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TabID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Sqn";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Value1";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Value2";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@Value3";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@DateTime";
            command.Parameters.Add(parameter);
            // Returned unexecuted, with all eight parameters present but unset.
            return command;
        }

        /// <summary>
        /// Multi-row insert for ms_TabD. It follows the same scheme as the ms_Tab version but adds
        /// eight parameters per item. For example, three items give 24 parameters, with suffixes 0
        /// to 2.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_TabD, ms_TabD first)
        {
            if (!myms_TabD.Any())
                return null;
            var command = DbConnection.CreateCommand();
            StringBuilder sb = new StringBuilder();
            int altid = -1;
            // Every item's AltID is replaced with this value before binding, so rows from other
            // alternatives are written under the current one.
            altid = _scenarioManager.GetCurrentAlternative("ms_TabD").AltID;//First replace AltID
            const string format = "INSERT INTO ms_TabD (muid,altid,active,tabid,sqn,value1,value2,value3,datetime";
            sb.Append(format);

            sb.Append(") VALUES ");
            int i = 0;
            foreach (var item in myms_TabD)
            {
                // Items must be ms_TabD instances. Any other type becomes null here and throws on
                // the next property access.
                var data = item as ms_TabD;
                if (altid != -1)
                    data.AltID = altid;
                string postfix = i.ToString(CultureInfo.InvariantCulture);
                // Placeholder order after the fixed active value is TabID, Sqn, Value1, Value2,
                // Value3, DateTime, which matches the column list above.
                sb.Append("(@MUID" + postfix + ",@AltID" + postfix + ",1");
                IDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + postfix;
                parameter.Value = data.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + postfix;
                parameter.Value = data.AltID;
                command.Parameters.Add(parameter);
                sb.Append(",@TabID" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TabID" + postfix;
                parameter.Value = data.TabID;
                command.Parameters.Add(parameter);
                sb.Append(",@Sqn" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Sqn" + postfix;
                parameter.Value = data.Sqn;
                command.Parameters.Add(parameter);
                sb.Append(",@Value1" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Value1" + postfix;
                parameter.Value = data.Value1;
                command.Parameters.Add(parameter);
                sb.Append(",@Value2" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Value2" + postfix;
                parameter.Value = data.Value2;
                command.Parameters.Add(parameter);
                sb.Append(",@Value3" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@Value3" + postfix;
                parameter.Value = data.Value3;
                command.Parameters.Add(parameter);
                sb.Append(",@DateTime" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@DateTime" + postfix;
                parameter.Value = data.DateTime;
                command.Parameters.Add(parameter);
                sb.Append("),");
                i++;
            }
            // Removes the trailing comma left by the last tuple. The sequence was checked as
            // non-empty, so at least one tuple exists.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Inserts or activates one ms_TabD row, reusing the ref command built by
        /// CreateCommand(ms_TabD).
        /// </summary>
        public bool Insert(ms_TabD myms_TabD, ref IDbCommand command)
        {
            int currentAltID = _scenarioManager.GetCurrentAlternative("ms_TabD").AltID;

            // In copy mode, rows keep their own AltID. Otherwise they must match the current
            // alternative to be inserted.
            if (_dbCopyMode || currentAltID == myms_TabD.AltID)
            {
                if (command == null)
				    command = CreateCommand(myms_TabD);

				    

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_TabD.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_TabD.AltID;
				    ((IDataParameter)command.Parameters["@TabID"]).Value = myms_TabD.TabID;
				    ((IDataParameter)command.Parameters["@Sqn"]).Value = myms_TabD.Sqn;
				    ((IDataParameter)command.Parameters["@Value1"]).Value = myms_TabD.Value1;
				    ((IDataParameter)command.Parameters["@Value2"]).Value = myms_TabD.Value2;
				    ((IDataParameter)command.Parameters["@Value3"]).Value = myms_TabD.Value3;
				    ((IDataParameter)command.Parameters["@DateTime"]).Value = myms_TabD.DateTime;
				 command.ExecuteNonQuery();
            }
            else
            {
                // The row is not inserted. Only its Active value in its own alternative is set to
                // 1 through SetValueOfAlternative.
                SetValueOfAlternative("ms_TabD", myms_TabD.MUID, "Active", 1, myms_TabD.AltID, null);
            }

            return true;
        }

        public IDbCommand CreateCommand(msm_HParA mymsm_HParA)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // Columns and placeholders line up by position, and active is the literal 1. The
            // msm_HParA Insert and MultiInsert must use the same parameter names.
            command.CommandText = string.Format("INSERT INTO msm_HParA (muid,altid,active,redfactor,initloss,conctime,tamethodno,tacurveid,tacoeff) VALUES (@MUID,@AltID,1,@RedFactor,@InitLoss,@ConcTime,@TAMethodNo,@TACurveID,@TACoeff);", GetGeomFromWKBFunction(), SRID, "geometry");

            IDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@RedFactor";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InitLoss";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ConcTime";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TAMethodNo";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TACurveID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@TACoeff";
            command.Parameters.Add(parameter);
            return command;
        }

        /// <summary>
        /// Multi-row insert for msm_HParA with eight parameters per item. It returns null for an
        /// empty sequence and otherwise returns the executed command.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_HParA, msm_HParA first)
        {
            if (!mymsm_HParA.Any())
                return null;
            var command = DbConnection.CreateCommand();
            StringBuilder sb = new StringBuilder();
            int altid = -1;
            // All rows are stamped with this AltID, regardless of copy mode or the AltID they
            // arrived with.
            altid = _scenarioManager.GetCurrentAlternative("msm_HParA").AltID;//First replace AltID
            const string format = "INSERT INTO msm_HParA (muid,altid,active,redfactor,initloss,conctime,tamethodno,tacurveid,tacoeff";
            sb.Append(format);

            sb.Append(") VALUES ");
            int i = 0;
            foreach (var item in mymsm_HParA)
            {
                // Items must be msm_HParA. A different type turns into null and fails on the AltID
                // or MUID access.
                var data = item as msm_HParA;
                if (altid != -1)
                    data.AltID = altid;
                string postfix = i.ToString(CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + postfix + ",@AltID" + postfix + ",1");
                IDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MUID" + postfix;
                parameter.Value = data.MUID;
                command.Parameters.Add(parameter);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@AltID" + postfix;
                parameter.Value = data.AltID;
                command.Parameters.Add(parameter);
                sb.Append(",@RedFactor" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@RedFactor" + postfix;
                parameter.Value = data.RedFactor;
                command.Parameters.Add(parameter);
                sb.Append(",@InitLoss" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@InitLoss" + postfix;
                parameter.Value = data.InitLoss;
                command.Parameters.Add(parameter);
                sb.Append(",@ConcTime" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@ConcTime" + postfix;
                parameter.Value = data.ConcTime;
                command.Parameters.Add(parameter);
                sb.Append(",@TAMethodNo" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TAMethodNo" + postfix;
                parameter.Value = data.TAMethodNo;
                command.Parameters.Add(parameter);
                sb.Append(",@TACurveID" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TACurveID" + postfix;
                parameter.Value = data.TACurveID;
                command.Parameters.Add(parameter);
                sb.Append(",@TACoeff" + postfix);
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TACoeff" + postfix;
                parameter.Value = data.TACoeff;
                command.Parameters.Add(parameter);
                sb.Append("),");
                i++;
            }
            // Strips the single trailing comma after the final tuple so the SQL ends cleanly.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // Runs all tuples as one statement. The returned command still holds every bound
            // parameter.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Single-row path for msm_HParA. It uses the same alternative check and the same lazy,
        /// ref-returned command as the other Insert overloads.
        /// </summary>
        public bool Insert(msm_HParA mymsm_HParA, ref IDbCommand command)
        {
            int currentAltID = _scenarioManager.GetCurrentAlternative("msm_HParA").AltID;

            // For example, with _dbCopyMode false, current AltID 2 and row AltID 2, the row is
            // inserted. With row AltID 4, the row is only activated in alternative 4.
            if (_dbCopyMode || currentAltID == mymsm_HParA.AltID)
            {
                if (command == null)
				    command = CreateCommand(mymsm_HParA);

				    

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_HParA.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_HParA.AltID;
				    ((IDataParameter)command.Parameters["@RedFactor"]).Value = mymsm_HParA.RedFactor;
				    ((IDataParameter)command.Parameters["@InitLoss"]).Value = mymsm_HParA.InitLoss;
				    ((IDataParameter)command.Parameters["@ConcTime"]).Value = mymsm_HParA.ConcTime;
				    ((IDataParameter)command.Parameters["@TAMethodNo"]).Value = mymsm_HParA.TAMethodNo;
				    ((IDataParameter)command.Parameters["@TACurveID"]).Value = mymsm_HParA.TACurveID;
				    ((IDataParameter)command.Parameters["@TACoeff"]).Value = mymsm_HParA.TACoeff;
				 command.ExecuteNonQuery();
            }
            else
            {
                // Rows of another alternative are marked active there instead of being written.
                SetValueOfAlternative("msm_HParA", mymsm_HParA.MUID, "Active", 1, mymsm_HParA.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Prepares the single-row msm_HParB INSERT. It has 28 named, empty parameters: MUID, AltID
        /// and 26 value parameters for the wet, storage, infiltration and Manning columns.
        /// </summary>
        public IDbCommand CreateCommand(msm_HParB mymsm_HParB)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // There are 29 columns against 28 placeholders plus the literal 1 for active. Every
            // parameter added below must appear here, in the same position as its column.
            command.CommandText = string.Format("INSERT INTO msm_HParB (muid,altid,active,wetsteep,wetflat,wetsmall,wetmedium,wetlarge,storageflat,storagesmall,storagemedium,storagelarge,infmaxsmall,infmaxmedium,infmaxlarge,infminsmall,infminmedium,infminlarge,infexpwetsmall,infexpwetmedium,infexpwetlarge,infexpdrysmall,infexpdrymedium,infexpdrylarge,manningsteep,manningflat,manningsmall,manningmedium,manninglarge) VALUES (@MUID,@AltID,1,@WetSteep,@WetFlat,@WetSmall,@WetMedium,@WetLarge,@StorageFlat,@StorageSmall,@StorageMedium,@StorageLarge,@InfMaxSmall,@InfMaxMedium,@InfMaxLarge,@InfMinSmall,@InfMinMedium,@InfMinLarge,@InfExpWetSmall,@InfExpWetMedium,@InfExpWetLarge,@InfExpDrySmall,@InfExpDryMedium,@InfExpDryLarge,@ManningSteep,@ManningFlat,@ManningSmall,@ManningMedium,@ManningLarge);", GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameters are added in column order, although a lookup by name does not depend on
            // that order.
            IDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@MUID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@AltID";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@WetSteep";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@WetFlat";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@WetSmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@WetMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@WetLarge";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@StorageFlat";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@StorageSmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@StorageMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@StorageLarge";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfMaxSmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfMaxMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfMaxLarge";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfMinSmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfMinMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfMinLarge";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfExpWetSmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfExpWetMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfExpWetLarge";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfExpDrySmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfExpDryMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@InfExpDryLarge";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManningSteep";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManningFlat";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManningSmall";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManningMedium";
            command.Parameters.Add(parameter);
            parameter = command.CreateParameter();
            parameter.ParameterName = "@ManningLarge";
            command.Parameters.Add(parameter);
            // Returned unexecuted. Any code that fills this command must set all 28 parameters by
            // these exact names.
            return command;
        }
		#endregion

    }
}
