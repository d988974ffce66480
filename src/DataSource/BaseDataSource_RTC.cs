/*
 * Writes msm_RTCSensor, msm_RTC, msm_RTCRule, msm_RTCPID and msm_ResultSelectionQuantity records
 * into their tables, one table per record type. A type can have up to three paths: CreateCommand
 * prepares a parameterised single-row INSERT with empty parameters, Insert binds one record's
 * values into that command and runs it, and MultiInsert builds and runs one multi-row INSERT for a
 * whole batch. Insert and MultiInsert both ask _scenarioManager for the table's current
 * alternative. Insert writes only when _dbCopyMode is set or the record belongs to that
 * alternative, and otherwise marks the row active through SetValueOfAlternative. MultiInsert
 * writes every record and stamps each one with the current AltID.
 */
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource
    {
        // msm_RTCSensor
        public bool Insert(msm_RTCSensor mymsm_RTCSensor, ref IDbCommand command)
        {
            // The alternative currently selected for this table decides the branch below, by
            // comparison with the record's own AltID.
            var altId = _scenarioManager.GetCurrentAlternative("msm_RTCSensor").AltID;
            // In copy mode every record is written as it is. Otherwise only a record of the
            // current alternative gets a new row: with current AltID 3, a record with AltID 3 is
            // inserted and a record with AltID 5 takes the else branch.
            if (_dbCopyMode || altId == mymsm_RTCSensor.AltID)
            {
                // The command is passed by ref so that a caller looping over many sensors builds
                // it once. The first call, made with null, creates it, and later calls only rebind
                // values. One variable should not be shared across record types, because each
                // table's command declares different parameter names.
                if (command == null)
                {
                    // The msm_RTCSensor overload of CreateCommand declares the parameters. Every
                    // name assigned below must be one it added, since the assignments look
                    // parameters up by name.
                    command = CreateCommand(mymsm_RTCSensor);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_RTCSensor.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_RTCSensor.AltID;
                ((IDataParameter)command.Parameters["@TypeNo"]).Value = mymsm_RTCSensor.TypeNo;
                ((IDataParameter)command.Parameters["@LocationNo"]).Value = mymsm_RTCSensor.LocationNo;
                ((IDataParameter)command.Parameters["@NodeLocationID"]).Value = mymsm_RTCSensor.NodeLocationID;
                ((IDataParameter)command.Parameters["@LinkLocationID"]).Value = mymsm_RTCSensor.LinkLocationID;
                ((IDataParameter)command.Parameters["@WeirLocationID"]).Value = mymsm_RTCSensor.WeirLocationID;
                ((IDataParameter)command.Parameters["@OrificeLocationID"]).Value = mymsm_RTCSensor.OrificeLocationID;
                ((IDataParameter)command.Parameters["@ValveLocationID"]).Value = mymsm_RTCSensor.ValveLocationID;
                ((IDataParameter)command.Parameters["@PumpLocationID"]).Value = mymsm_RTCSensor.PumpLocationID;
                ((IDataParameter)command.Parameters["@ComponentID"]).Value = mymsm_RTCSensor.ComponentID;
                ((IDataParameter)command.Parameters["@RuleID"]).Value = mymsm_RTCSensor.RuleID;
                ((IDataParameter)command.Parameters["@TSFileName"]).Value = mymsm_RTCSensor.TSFileName;
                ((IDataParameter)command.Parameters["@TSItemName"]).Value = mymsm_RTCSensor.TSItemName;
                ((IDataParameter)command.Parameters["@Chainage"]).Value = mymsm_RTCSensor.Chainage;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_RTCSensor.Description;
                // Runs the INSERT with the values just bound. A database error comes back as an
                // exception, not as a false return value.
                command.ExecuteNonQuery();
            }
            else
            {
                // A record from another alternative is not inserted. Instead,
                // SetValueOfAlternative is asked to set the Active column to 1 for this MUID under
                // the record's AltID.
                SetValueOfAlternative("msm_RTCSensor", mymsm_RTCSensor.MUID, "Active", 1, mymsm_RTCSensor.AltID, null);
            }

            // Returns true on both branches, so the result carries no success information.
            return true;
        }

        /// <summary>
        /// Builds a single-row INSERT for msm_RTC with nine named parameters that have no values
        /// yet; Insert(msm_RTC, ref command) fills them for each record. The active column is
        /// written as the literal 1, so it has no parameter.
        /// </summary>
        public IDbCommand CreateCommand(msm_RTC mymsm_RTC)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // The column list and the VALUES list pair up by position: muid with @MUID, altid with
            // @AltID, active with 1, and so on. Adding a column means editing both lists and
            // adding a matching parameter below.
            command.CommandText = string.Format(
                "INSERT INTO msm_RTC (muid,altid,active,pumpid,structuretypeno,weirid,valveid,orifricegateid,orificeweirid,description) VALUES (@MUID,@AltID,1,@PumpID,@StructureTypeNo,@WeirID,@ValveID,@OrifriceGateID,@OrificeWeirID,@Description);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            // Each parameter is added with only its name, so one prepared command can serve many
            // rows, with Insert assigning values before each execution.
            IDbDataParameter p = command.CreateParameter();
            p.ParameterName = "@MUID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@AltID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@PumpID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@StructureTypeNo";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@WeirID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@ValveID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@OrifriceGateID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@OrificeWeirID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@Description";
            command.Parameters.Add(p);

            // The command is returned without being executed. Insert keeps it in the caller's ref
            // variable.
            return command;
        }

        /// <summary>
        /// Inserts a whole batch of msm_RTC records with one statement and returns the command
        /// after running it. Every element must be an msm_RTC, because each is cast to that type
        /// and its fields are read. Unlike Insert, this method applies no alternative filter.
        /// </summary>
        public IDbCommand MultiInsert(System.Collections.Generic.IEnumerable<Interface.Services.IMUData> mymsm_RTC, msm_RTC first)
        {
            // An empty batch returns null without touching the database, so callers must be ready
            // for a null result.
            if (!mymsm_RTC.Any())
            {
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();

            var builder = new StringBuilder();

            int altId = -1;
            // Before any row is written, this AltID replaces the AltID on every record object in
            // the batch. The initial -1 matters only if the scenario manager itself returns -1.
            altId = _scenarioManager.GetCurrentAlternative("msm_RTC").AltID;

            // The column list is the same as in CreateCommand(msm_RTC). The closing parenthesis is
            // appended separately, followed by the start of the VALUES tuples.
            string q = "INSERT INTO msm_RTC (muid,altid,active,pumpid,structuretypeno,weirid,valveid,orifricegateid,orificeweirid,description";
            builder.Append(q);
            builder.Append(") VALUES ");

            int i = 0;
            foreach (var m in mymsm_RTC)
            {
                msm_RTC d = m as msm_RTC;
                // When the current alternative is -1, each record keeps its own AltID. In every
                // other case the caller's objects are modified in place.
                if (altId != -1)
                {
                    d.AltID = altId;
                }

                // The zero-based position makes every parameter name unique within the statement,
                // for example @MUID0 and @MUID1. Invariant culture keeps the suffix as plain
                // digits.
                var index = i.ToString(CultureInfo.InvariantCulture);

                // Each tuple opens with its MUID and AltID parameters and the literal active value
                // 1. The remaining parameters are appended in the same order as the column list.
                builder.Append("(@MUID" + index + ",@AltID" + index + ",1");
                IDbDataParameter p = command.CreateParameter();
                p.ParameterName = "@MUID" + index;
                p.Value = d.MUID;
                command.Parameters.Add(p);

                p = command.CreateParameter();
                p.ParameterName = "@AltID" + index;
                p.Value = d.AltID;
                command.Parameters.Add(p);
                builder.Append(",@PumpID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@PumpID" + index;
                p.Value = d.PumpID;
                command.Parameters.Add(p);
                builder.Append(",@StructureTypeNo" + index);
                p = command.CreateParameter();
                p.ParameterName = "@StructureTypeNo" + index;
                p.Value = d.StructureTypeNo;
                command.Parameters.Add(p);
                builder.Append(",@WeirID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@WeirID" + index;
                p.Value = d.WeirID;
                command.Parameters.Add(p);
                builder.Append(",@ValveID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@ValveID" + index;
                p.Value = d.ValveID;
                command.Parameters.Add(p);
                builder.Append(",@OrifriceGateID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@OrifriceGateID" + index;
                p.Value = d.OrifriceGateID;
                command.Parameters.Add(p);
                builder.Append(",@OrificeWeirID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@OrificeWeirID" + index;
                p.Value = d.OrificeWeirID;
                command.Parameters.Add(p);
                builder.Append(",@Description" + index);
                p = command.CreateParameter();
                p.ParameterName = "@Description" + index;
                p.Value = d.Description;
                command.Parameters.Add(p);
                // Every tuple ends with a comma. For two records the text reads "... VALUES
                // (@MUID0,...,@Description0),(@MUID1,...,@Description1)," before the trim.
                builder.Append("),");

                i++;
            }

            // Drops the comma after the last tuple. Because the empty case returned earlier, at
            // least one tuple exists and the last character is always that comma.
            builder.Remove(builder.Length - 1, 1);

            // The parameter count is the number of records times nine. For example, 50 records
            // bind 450 parameters in this one statement.
            command.CommandText = builder.ToString();
            // All rows go to the database in this single statement. An error raised for it
            // surfaces as an exception from this call.
            command.ExecuteNonQuery();

            // The command has already run, so the caller gets it back only to inspect or dispose
            // of it.
            return command;
        }

        /// <summary>
        /// Follows the same rule as the sensor overload, checked against the current msm_RTC
        /// alternative. A row is written in copy mode or for a matching AltID; otherwise the record
        /// is flagged active.
        /// </summary>
        public bool Insert(msm_RTC mymsm_RTC, ref IDbCommand command)
        {
            var altId = _scenarioManager.GetCurrentAlternative("msm_RTC").AltID;
            if (_dbCopyMode || altId == mymsm_RTC.AltID)
            {
                if (command == null)
                {
                    // The first call builds the nine-parameter msm_RTC command. A command built
                    // for another table would not have the names assigned below.
                    command = CreateCommand(mymsm_RTC);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_RTC.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_RTC.AltID;
                ((IDataParameter)command.Parameters["@PumpID"]).Value = mymsm_RTC.PumpID;
                ((IDataParameter)command.Parameters["@StructureTypeNo"]).Value = mymsm_RTC.StructureTypeNo;
                ((IDataParameter)command.Parameters["@WeirID"]).Value = mymsm_RTC.WeirID;
                ((IDataParameter)command.Parameters["@ValveID"]).Value = mymsm_RTC.ValveID;
                ((IDataParameter)command.Parameters["@OrifriceGateID"]).Value = mymsm_RTC.OrifriceGateID;
                ((IDataParameter)command.Parameters["@OrificeWeirID"]).Value = mymsm_RTC.OrificeWeirID;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_RTC.Description;
                // Executes once per call, so inserting n records this way takes n round trips,
                // where MultiInsert takes one.
                command.ExecuteNonQuery();
            }
            else
            {
                // The non-matching branch flags the msm_RTC row for this MUID as active under the
                // record's AltID instead of inserting it.
                SetValueOfAlternative("msm_RTC", mymsm_RTC.MUID, "Active", 1, mymsm_RTC.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Builds a single-row INSERT for msm_RTCRule with sixteen named parameters. It writes
        /// seventeen columns, the extra one being active, which is fixed at 1.
        /// </summary>
        public IDbCommand CreateCommand(msm_RTCRule mymsm_RTCRule)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // Columns pair with values by position: rtcmuid with @RTCMUID, sequenceno with
            // @SequenceNo, and so on through valveopening with @ValveOpening. The parameters added
            // below must use exactly these names.
            command.CommandText = string.Format(
                "INSERT INTO msm_RTCRule (muid,altid,active,rtcmuid,sequenceno,description,condition,blocktime,controltypeno,startlevel,stoplevel,pid,pidinput,pidsetpoint,weirlevel,gateposition,valveopening) VALUES (@MUID,@AltID,1,@RTCMUID,@SequenceNo,@Description,@Condition,@BlockTime,@ControlTypeNo,@StartLevel,@StopLevel,@PID,@PIDInput,@PIDSetPoint,@WeirLevel,@GatePosition,@ValveOpening);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            IDbDataParameter p = command.CreateParameter();
            p.ParameterName = "@MUID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@AltID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@RTCMUID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@SequenceNo";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@Description";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@Condition";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@BlockTime";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@ControlTypeNo";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@StartLevel";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@StopLevel";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@PID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@PIDInput";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@PIDSetPoint";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@WeirLevel";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@GatePosition";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@ValveOpening";
            command.Parameters.Add(p);

            // Returned without being executed; Insert(msm_RTCRule, ref command) binds values to it
            // and runs it.
            return command;
        }

        /// <summary>
        /// Batch form of the msm_RTCRule insert, with the same steps as the msm_RTC batch. Each
        /// record contributes sixteen parameters, so 10 rules bind 160 parameters plus ten literal
        /// active values.
        /// </summary>
        public IDbCommand MultiInsert(System.Collections.Generic.IEnumerable<Interface.Services.IMUData> mymsm_RTCRule, msm_RTCRule first)
        {
            if (!mymsm_RTCRule.Any())
            {
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();

            var builder = new StringBuilder();

            int altId = -1;
            // Current alternative of msm_RTCRule; every rule in the batch is stamped with it
            // unless it is -1.
            altId = _scenarioManager.GetCurrentAlternative("msm_RTCRule").AltID;

            string q = "INSERT INTO msm_RTCRule (muid,altid,active,rtcmuid,sequenceno,description,condition,blocktime,controltypeno,startlevel,stoplevel,pid,pidinput,pidsetpoint,weirlevel,gateposition,valveopening";
            builder.Append(q);
            builder.Append(") VALUES ");

            int i = 0;
            foreach (var m in mymsm_RTCRule)
            {
                // Elements are read as msm_RTCRule, so the batch must contain only rules.
                msm_RTCRule d = m as msm_RTCRule;
                if (altId != -1)
                {
                    d.AltID = altId;
                }

                // Suffix digits keep the sixteen parameter names of each row distinct from those
                // of the other rows, for example @PID0 and @PID1.
                var index = i.ToString(CultureInfo.InvariantCulture);

                builder.Append("(@MUID" + index + ",@AltID" + index + ",1");
                IDbDataParameter p = command.CreateParameter();
                p.ParameterName = "@MUID" + index;
                p.Value = d.MUID;
                command.Parameters.Add(p);

                p = command.CreateParameter();
                p.ParameterName = "@AltID" + index;
                p.Value = d.AltID;
                command.Parameters.Add(p);
                builder.Append(",@RTCMUID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@RTCMUID" + index;
                p.Value = d.RTCMUID;
                command.Parameters.Add(p);
                builder.Append(",@SequenceNo" + index);
                p = command.CreateParameter();
                p.ParameterName = "@SequenceNo" + index;
                p.Value = d.SequenceNo;
                command.Parameters.Add(p);
                builder.Append(",@Description" + index);
                p = command.CreateParameter();
                p.ParameterName = "@Description" + index;
                p.Value = d.Description;
                command.Parameters.Add(p);
                builder.Append(",@Condition" + index);
                p = command.CreateParameter();
                p.ParameterName = "@Condition" + index;
                p.Value = d.Condition;
                command.Parameters.Add(p);
                builder.Append(",@BlockTime" + index);
                p = command.CreateParameter();
                p.ParameterName = "@BlockTime" + index;
                p.Value = d.BlockTime;
                command.Parameters.Add(p);
                builder.Append(",@ControlTypeNo" + index);
                p = command.CreateParameter();
                p.ParameterName = "@ControlTypeNo" + index;
                p.Value = d.ControlTypeNo;
                command.Parameters.Add(p);
                builder.Append(",@StartLevel" + index);
                p = command.CreateParameter();
                p.ParameterName = "@StartLevel" + index;
                p.Value = d.StartLevel;
                command.Parameters.Add(p);
                builder.Append(",@StopLevel" + index);
                p = command.CreateParameter();
                p.ParameterName = "@StopLevel" + index;
                p.Value = d.StopLevel;
                command.Parameters.Add(p);
                builder.Append(",@PID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@PID" + index;
                p.Value = d.PID;
                command.Parameters.Add(p);
                builder.Append(",@PIDInput" + index);
                p = command.CreateParameter();
                p.ParameterName = "@PIDInput" + index;
                p.Value = d.PIDInput;
                command.Parameters.Add(p);
                builder.Append(",@PIDSetPoint" + index);
                p = command.CreateParameter();
                p.ParameterName = "@PIDSetPoint" + index;
                p.Value = d.PIDSetPoint;
                command.Parameters.Add(p);
                builder.Append(",@WeirLevel" + index);
                p = command.CreateParameter();
                p.ParameterName = "@WeirLevel" + index;
                p.Value = d.WeirLevel;
                command.Parameters.Add(p);
                builder.Append(",@GatePosition" + index);
                p = command.CreateParameter();
                p.ParameterName = "@GatePosition" + index;
                p.Value = d.GatePosition;
                command.Parameters.Add(p);
                builder.Append(",@ValveOpening" + index);
                p = command.CreateParameter();
                p.ParameterName = "@ValveOpening" + index;
                p.Value = d.ValveOpening;
                command.Parameters.Add(p);
                // Closes this rule's tuple. The trailing comma after the last one is removed after
                // the loop.
                builder.Append("),");

                i++;
            }

            // At least one tuple exists here, so the last character is that trailing comma.
            builder.Remove(builder.Length - 1, 1);

            command.CommandText = builder.ToString();
            // One statement inserts every rule in the batch.
            command.ExecuteNonQuery();

            return command;
        }

        /// <summary>
        /// Writes one rule when copying or when its AltID equals the current msm_RTCRule
        /// alternative, and otherwise flags it active. The ref command is created on the first call
        /// and reused on later ones.
        /// </summary>
        public bool Insert(msm_RTCRule mymsm_RTCRule, ref IDbCommand command)
        {
            var altId = _scenarioManager.GetCurrentAlternative("msm_RTCRule").AltID;
            if (_dbCopyMode || altId == mymsm_RTCRule.AltID)
            {
                if (command == null)
                {
                    // Built on the first call with all sixteen names looked up below.
                    command = CreateCommand(mymsm_RTCRule);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_RTCRule.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_RTCRule.AltID;
                ((IDataParameter)command.Parameters["@RTCMUID"]).Value = mymsm_RTCRule.RTCMUID;
                ((IDataParameter)command.Parameters["@SequenceNo"]).Value = mymsm_RTCRule.SequenceNo;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_RTCRule.Description;
                ((IDataParameter)command.Parameters["@Condition"]).Value = mymsm_RTCRule.Condition;
                ((IDataParameter)command.Parameters["@BlockTime"]).Value = mymsm_RTCRule.BlockTime;
                ((IDataParameter)command.Parameters["@ControlTypeNo"]).Value = mymsm_RTCRule.ControlTypeNo;
                ((IDataParameter)command.Parameters["@StartLevel"]).Value = mymsm_RTCRule.StartLevel;
                ((IDataParameter)command.Parameters["@StopLevel"]).Value = mymsm_RTCRule.StopLevel;
                ((IDataParameter)command.Parameters["@PID"]).Value = mymsm_RTCRule.PID;
                ((IDataParameter)command.Parameters["@PIDInput"]).Value = mymsm_RTCRule.PIDInput;
                ((IDataParameter)command.Parameters["@PIDSetPoint"]).Value = mymsm_RTCRule.PIDSetPoint;
                ((IDataParameter)command.Parameters["@WeirLevel"]).Value = mymsm_RTCRule.WeirLevel;
                ((IDataParameter)command.Parameters["@GatePosition"]).Value = mymsm_RTCRule.GatePosition;
                ((IDataParameter)command.Parameters["@ValveOpening"]).Value = mymsm_RTCRule.ValveOpening;
                command.ExecuteNonQuery();
            }
            else
            {
                // A rule from another alternative only has its Active value set to 1 for its MUID
                // and AltID.
                SetValueOfAlternative("msm_RTCRule", mymsm_RTCRule.MUID, "Active", 1, mymsm_RTCRule.AltID, null);
            }

            return true;
        }

        public IDbCommand CreateCommand(msm_RTCPID mymsm_RTCPID)
        {
            IDbCommand command = DbConnection.CreateCommand();
            command.CommandText = string.Format(
                "INSERT INTO msm_RTCPID (muid,altid,active,pfactor,itime,dtime,alpha1,alpha2,alpha3) VALUES (@MUID,@AltID,1,@PFactor,@ITime,@DTime,@Alpha1,@Alpha2,@Alpha3);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            IDbDataParameter p = command.CreateParameter();
            p.ParameterName = "@MUID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@AltID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@PFactor";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@ITime";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@DTime";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@Alpha1";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@Alpha2";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@Alpha3";
            command.Parameters.Add(p);

            // Returned without being executed; Insert(msm_RTCPID, ref command) fills in the
            // values.
            return command;
        }

        /// <summary>
        /// Batch form of the msm_RTCPID insert: one tuple of eight parameters and the literal 1 per
        /// record. For example, 3 records bind 24 parameters.
        /// </summary>
        public IDbCommand MultiInsert(System.Collections.Generic.IEnumerable<Interface.Services.IMUData> mymsm_RTCPID, msm_RTCPID first)
        {
            if (!mymsm_RTCPID.Any())
            {
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();

            var builder = new StringBuilder();

            int altId = -1;
            // Every PID record in the batch receives this AltID unless the scenario manager
            // returns -1.
            altId = _scenarioManager.GetCurrentAlternative("msm_RTCPID").AltID;

            string q = "INSERT INTO msm_RTCPID (muid,altid,active,pfactor,itime,dtime,alpha1,alpha2,alpha3";
            builder.Append(q);
            builder.Append(") VALUES ");

            int i = 0;
            foreach (var m in mymsm_RTCPID)
            {
                // The batch must contain only msm_RTCPID objects, because their fields are read
                // directly.
                msm_RTCPID d = m as msm_RTCPID;
                if (altId != -1)
                {
                    d.AltID = altId;
                }

                var index = i.ToString(CultureInfo.InvariantCulture);

                builder.Append("(@MUID" + index + ",@AltID" + index + ",1");
                IDbDataParameter p = command.CreateParameter();
                p.ParameterName = "@MUID" + index;
                p.Value = d.MUID;
                command.Parameters.Add(p);

                p = command.CreateParameter();
                p.ParameterName = "@AltID" + index;
                p.Value = d.AltID;
                command.Parameters.Add(p);
                builder.Append(",@PFactor" + index);
                p = command.CreateParameter();
                p.ParameterName = "@PFactor" + index;
                p.Value = d.PFactor;
                command.Parameters.Add(p);
                builder.Append(",@ITime" + index);
                p = command.CreateParameter();
                p.ParameterName = "@ITime" + index;
                p.Value = d.ITime;
                command.Parameters.Add(p);
                builder.Append(",@DTime" + index);
                p = command.CreateParameter();
                p.ParameterName = "@DTime" + index;
                p.Value = d.DTime;
                command.Parameters.Add(p);
                builder.Append(",@Alpha1" + index);
                p = command.CreateParameter();
                p.ParameterName = "@Alpha1" + index;
                p.Value = d.Alpha1;
                command.Parameters.Add(p);
                builder.Append(",@Alpha2" + index);
                p = command.CreateParameter();
                p.ParameterName = "@Alpha2" + index;
                p.Value = d.Alpha2;
                command.Parameters.Add(p);
                builder.Append(",@Alpha3" + index);
                p = command.CreateParameter();
                p.ParameterName = "@Alpha3" + index;
                p.Value = d.Alpha3;
                command.Parameters.Add(p);
                builder.Append("),");

                i++;
            }

            // Removes the comma that follows the final tuple.
            builder.Remove(builder.Length - 1, 1);

            command.CommandText = builder.ToString();
            // Every PID record is inserted by this single execution.
            command.ExecuteNonQuery();

            return command;
        }

        /// <summary>
        /// Same alternative rule as the other Insert overloads, checked against the current
        /// msm_RTCPID alternative. The ref command is built once and then reused.
        /// </summary>
        public bool Insert(msm_RTCPID mymsm_RTCPID, ref IDbCommand command)
        {
            var altId = _scenarioManager.GetCurrentAlternative("msm_RTCPID").AltID;
            if (_dbCopyMode || altId == mymsm_RTCPID.AltID)
            {
                if (command == null)
                {
                    // Creates the eight-parameter command on first use. Later calls reuse it.
                    command = CreateCommand(mymsm_RTCPID);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_RTCPID.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_RTCPID.AltID;
                ((IDataParameter)command.Parameters["@PFactor"]).Value = mymsm_RTCPID.PFactor;
                ((IDataParameter)command.Parameters["@ITime"]).Value = mymsm_RTCPID.ITime;
                ((IDataParameter)command.Parameters["@DTime"]).Value = mymsm_RTCPID.DTime;
                ((IDataParameter)command.Parameters["@Alpha1"]).Value = mymsm_RTCPID.Alpha1;
                ((IDataParameter)command.Parameters["@Alpha2"]).Value = mymsm_RTCPID.Alpha2;
                ((IDataParameter)command.Parameters["@Alpha3"]).Value = mymsm_RTCPID.Alpha3;
                command.ExecuteNonQuery();
            }
            else
            {
                // A PID record from another alternative is flagged active rather than inserted.
                SetValueOfAlternative("msm_RTCPID", mymsm_RTCPID.MUID, "Active", 1, mymsm_RTCPID.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Builds a single-row INSERT for msm_ResultSelectionQuantity with five named parameters.
        /// The active column is fixed at 1.
        /// </summary>
        public IDbCommand CreateCommand(msm_ResultSelectionQuantity mymsm_ResultSelectionQuantity)
        {
            IDbCommand command = DbConnection.CreateCommand();
            command.CommandText = string.Format(
                "INSERT INTO msm_ResultSelectionQuantity (muid,altid,active,resultselectionid,quantityid,featuretypeno) VALUES (@MUID,@AltID,1,@ResultSelectionID,@QuantityID,@FeatureTypeNo);",
                GetGeomFromWKBFunction(), SRID, "geometry");

            IDbDataParameter p = command.CreateParameter();
            p.ParameterName = "@MUID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@AltID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@ResultSelectionID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@QuantityID";
            command.Parameters.Add(p);

            p = command.CreateParameter();
            p.ParameterName = "@FeatureTypeNo";
            command.Parameters.Add(p);

            // Returned without being executed, with no parameter values assigned.
            return command;
        }

        /// <summary>
        /// Batch insert for msm_ResultSelectionQuantity, built the same way as the other
        /// MultiInsert methods. Each record adds five parameters and the literal 1, so 4 records
        /// bind 20 parameters.
        /// </summary>
        public IDbCommand MultiInsert(System.Collections.Generic.IEnumerable<Interface.Services.IMUData> mymsm_ResultSelectionQuantity, msm_ResultSelectionQuantity first)
        {
            if (!mymsm_ResultSelectionQuantity.Any())
            {
                return null;
            }

            IDbCommand command = DbConnection.CreateCommand();

            var builder = new StringBuilder();

            int altId = -1;
            // Every record in the batch is stamped with the current alternative of
            // msm_ResultSelectionQuantity.
            altId = _scenarioManager.GetCurrentAlternative("msm_ResultSelectionQuantity").AltID;

            string q = "INSERT INTO msm_ResultSelectionQuantity (muid,altid,active,resultselectionid,quantityid,featuretypeno";
            builder.Append(q);
            builder.Append(") VALUES ");

            int i = 0;
            foreach (var m in mymsm_ResultSelectionQuantity)
            {
                // The batch must contain only msm_ResultSelectionQuantity objects, because their
                // fields are read directly.
                msm_ResultSelectionQuantity d = m as msm_ResultSelectionQuantity;
                if (altId != -1)
                {
                    d.AltID = altId;
                }

                var index = i.ToString(CultureInfo.InvariantCulture);

                builder.Append("(@MUID" + index + ",@AltID" + index + ",1");
                IDbDataParameter p = command.CreateParameter();
                p.ParameterName = "@MUID" + index;
                p.Value = d.MUID;
                command.Parameters.Add(p);

                p = command.CreateParameter();
                p.ParameterName = "@AltID" + index;
                p.Value = d.AltID;
                command.Parameters.Add(p);
                builder.Append(",@ResultSelectionID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@ResultSelectionID" + index;
                p.Value = d.ResultSelectionID;
                command.Parameters.Add(p);
                builder.Append(",@QuantityID" + index);
                p = command.CreateParameter();
                p.ParameterName = "@QuantityID" + index;
                p.Value = d.QuantityID;
                command.Parameters.Add(p);
                builder.Append(",@FeatureTypeNo" + index);
                p = command.CreateParameter();
                p.ParameterName = "@FeatureTypeNo" + index;
                p.Value = d.FeatureTypeNo;
                command.Parameters.Add(p);
                // The trailing comma lets the next tuple follow directly; the comma after the last
                // tuple is trimmed after the loop.
                builder.Append("),");

                i++;
            }

            // The earlier empty check guarantees that the character removed here is the final
            // comma.
            builder.Remove(builder.Length - 1, 1);

            command.CommandText = builder.ToString();
            // Writes all rows in one statement and returns the executed command to the caller.
            command.ExecuteNonQuery();

            return command;
        }
    }
}
