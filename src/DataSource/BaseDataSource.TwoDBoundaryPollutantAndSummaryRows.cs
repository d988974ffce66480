/*
 * Writes ms_2DBoundary, msm_SWQPollutant and msm_HtmlSummary records into their tables using
 * parameterized INSERT statements, with the active column written as the literal 1 in every
 * statement. For a type, CreateCommand prepares a single-row command whose parameters have names
 * but no values. The matching Insert fills those parameters from one record and runs the command.
 * When the record belongs to another alternative and copy mode is off, Insert instead marks the
 * record active in that alternative. MultiInsert builds and runs one multi-row statement for a
 * whole batch, with parameter names suffixed by row index, after first stamping each record with
 * the table's current alternative.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Gets the create command.
        /// </summary>
        /// <param name="myms_2DBoundary">The myms_2DBoundary.</param>
        /// <returns>
        /// DbCommand with the open connection, and query ready to execute
        /// </returns>
        public IDbCommand CreateCommand(ms_2DBoundary myms_2DBoundary)
        {
            // Each call makes a new command on the shared connection. Insert calls this only when
            // its ref argument is null, so a caller that passes the same variable back reuses one
            // command for many rows.
            IDbCommand cn = this.DbConnection.CreateCommand();
            // The VALUES list writes the literal 1 into active, so active has no parameter. The
            // list has 19 columns against 18 placeholders plus that literal, and both lists must
            // stay in the same order.
            cn.CommandText = string.Format(@"INSERT INTO ms_2DBoundary (muid,altid,active,applyboundaryno,typeno,bcstartx,bcstarty,bcendx,bcendy,variationno,constantvalue,bridgetypeno,tsconnection,timeseriesname,datatypename,bcstartx_c,bcstarty_c,bcendx_c,bcendy_c) VALUES (@MUID,@AltID,1,@ApplyBoundaryNo,@TypeNo,@BCStartX,@BCStartY,@BCEndX,@BCEndY,@VariationNo,@ConstantValue,@BridgeTypeNo,@TSConnection,@TimeSeriesName,@DataTypeName,@BCStartX_C,@BCStartY_C,@BCEndX_C,@BCEndY_C);", this.GetGeomFromWKBFunction(), this.SRID, "geometry");

            // Parameters are created here without values. Insert finds each one by exactly these
            // names, so renaming one here requires the same change to Insert's indexer strings.
            IDbDataParameter MUID = cn.CreateParameter();
            MUID.ParameterName = "@MUID";
            cn.Parameters.Add(MUID);
            IDbDataParameter AltID = cn.CreateParameter();
            AltID.ParameterName = "@AltID";
            cn.Parameters.Add(AltID);
            IDbDataParameter ApplyBoundaryNo = cn.CreateParameter();
            ApplyBoundaryNo.ParameterName = "@ApplyBoundaryNo";
            cn.Parameters.Add(ApplyBoundaryNo);
            IDbDataParameter TypeNo = cn.CreateParameter();
            TypeNo.ParameterName = "@TypeNo";
            cn.Parameters.Add(TypeNo);
            IDbDataParameter BCStartX = cn.CreateParameter();
            BCStartX.ParameterName = "@BCStartX";
            cn.Parameters.Add(BCStartX);
            IDbDataParameter BCStartY = cn.CreateParameter();
            BCStartY.ParameterName = "@BCStartY";
            cn.Parameters.Add(BCStartY);
            IDbDataParameter BCEndX = cn.CreateParameter();
            BCEndX.ParameterName = "@BCEndX";
            cn.Parameters.Add(BCEndX);
            IDbDataParameter BCEndY = cn.CreateParameter();
            BCEndY.ParameterName = "@BCEndY";
            cn.Parameters.Add(BCEndY);
            IDbDataParameter VariationNo = cn.CreateParameter();
            VariationNo.ParameterName = "@VariationNo";
            cn.Parameters.Add(VariationNo);
            IDbDataParameter ConstantValue = cn.CreateParameter();
            ConstantValue.ParameterName = "@ConstantValue";
            cn.Parameters.Add(ConstantValue);
            IDbDataParameter BridgeTypeNo = cn.CreateParameter();
            BridgeTypeNo.ParameterName = "@BridgeTypeNo";
            cn.Parameters.Add(BridgeTypeNo);
            IDbDataParameter TSConnection = cn.CreateParameter();
            TSConnection.ParameterName = "@TSConnection";
            cn.Parameters.Add(TSConnection);
            IDbDataParameter TimeSeriesName = cn.CreateParameter();
            TimeSeriesName.ParameterName = "@TimeSeriesName";
            cn.Parameters.Add(TimeSeriesName);
            IDbDataParameter DataTypeName = cn.CreateParameter();
            DataTypeName.ParameterName = "@DataTypeName";
            cn.Parameters.Add(DataTypeName);
            IDbDataParameter BCStartX_C = cn.CreateParameter();
            BCStartX_C.ParameterName = "@BCStartX_C";
            cn.Parameters.Add(BCStartX_C);
            IDbDataParameter BCStartY_C = cn.CreateParameter();
            BCStartY_C.ParameterName = "@BCStartY_C";
            cn.Parameters.Add(BCStartY_C);
            IDbDataParameter BCEndX_C = cn.CreateParameter();
            BCEndX_C.ParameterName = "@BCEndX_C";
            cn.Parameters.Add(BCEndX_C);
            IDbDataParameter BCEndY_C = cn.CreateParameter();
            BCEndY_C.ParameterName = "@BCEndY_C";
            cn.Parameters.Add(BCEndY_C);

            // The returned command holds all 18 named parameters with no values set; Insert
            // assigns every one before calling ExecuteNonQuery.
            return cn;
        }

        /// <summary>
        /// Multi insert.
        /// </summary>
        /// <param name="myms_2DBoundary">The myms_2DBoundary records.</param>
        /// <param name="first">Selects the record type of this overload.</param>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_2DBoundary, ms_2DBoundary first)
        {
            // An empty sequence returns null and nothing runs. This guard also means the loop
            // appends at least one tuple, so there is always a trailing comma for the removal
            // after the loop. The sequence is enumerated here and again by the foreach.
            if (!myms_2DBoundary.Any()) return null;

            // One command carries the parameters of every row, so the parameter count grows with
            // the batch at 18 per record. For example, 3 records give 54 parameters, named @MUID0
            // through @BCEndY_C2.
            var command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            var altid = -1;
            // The current alternative of the ms_2DBoundary table is fetched once for the whole
            // batch. This lookup replaces the -1 start value, so the -1 check inside the loop only
            // tests what the lookup returned.
            altid = _scenarioManager.GetCurrentAlternative("ms_2DBoundary").AltID;
            // This column list fixes the order of the placeholders appended for each row: muid,
            // altid, the active literal, then the 16 field placeholders from applyboundaryno to
            // bcendy_c.
            var insertSql = @"INSERT INTO ms_2DBoundary (muid,altid,active,applyboundaryno,typeno,bcstartx,bcstarty,bcendx,bcendy,variationno,constantvalue,bridgetypeno,tsconnection,timeseriesname,datatypename,bcstartx_c,bcstarty_c,bcendx_c,bcendy_c";
            sb.Append(insertSql);
            // One parenthesized tuple per record follows VALUES, and commas separate the tuples.
            sb.Append(") VALUES ");
            var i = 0;
            foreach (var item in myms_2DBoundary)
            {
                // Every item must be a ms_2DBoundary. For any other IMUData the as-cast yields
                // null, and the next member access throws NullReferenceException.
                var v = item as ms_2DBoundary;
                // Unless the lookup returned -1, this changes the caller's record object to carry
                // the current alternative, so callers see the new AltID after the call. Insert, by
                // contrast, writes the record's own AltID.
                if (altid != -1) { v.AltID = altid; }
                // The row index becomes the suffix of each parameter name, so every name is unique
                // within the single statement; row 12, for example, gets @MUID12. Invariant
                // culture keeps the suffix as plain digits.
                var num = i.ToString(CultureInfo.InvariantCulture);
                // This opens the tuple with the muid and altid placeholders and the active literal
                // 1. The matching two parameters are added just below.
                sb.Append("(@MUID" + num + ",@AltID" + num + ",1");

                var MUID = command.CreateParameter();
                MUID.ParameterName = "@MUID" + num;
                MUID.Value = v.MUID;
                command.Parameters.Add(MUID);

                var AltID = command.CreateParameter();
                AltID.ParameterName = "@AltID" + num;
                // AltID is read after the stamping step, so it holds the current alternative
                // unless the lookup returned -1.
                AltID.Value = v.AltID;
                command.Parameters.Add(AltID);

                // Each block from here follows the same pattern: append ",@Name" plus the row
                // suffix to the SQL, then add a parameter with that exact name. Dropping either
                // half breaks the pairing between placeholders and parameters.
                sb.Append(",@ApplyBoundaryNo" + num);
                var ApplyBoundaryNo = command.CreateParameter();
                ApplyBoundaryNo.ParameterName = "@ApplyBoundaryNo" + num;
                ApplyBoundaryNo.Value = v.ApplyBoundaryNo;
                command.Parameters.Add(ApplyBoundaryNo);

                sb.Append(",@TypeNo" + num);
                var TypeNo = command.CreateParameter();
                TypeNo.ParameterName = "@TypeNo" + num;
                TypeNo.Value = v.TypeNo;
                command.Parameters.Add(TypeNo);

                sb.Append(",@BCStartX" + num);
                var BCStartX = command.CreateParameter();
                BCStartX.ParameterName = "@BCStartX" + num;
                BCStartX.Value = v.BCStartX;
                command.Parameters.Add(BCStartX);

                sb.Append(",@BCStartY" + num);
                var BCStartY = command.CreateParameter();
                BCStartY.ParameterName = "@BCStartY" + num;
                BCStartY.Value = v.BCStartY;
                command.Parameters.Add(BCStartY);

                sb.Append(",@BCEndX" + num);
                var BCEndX = command.CreateParameter();
                BCEndX.ParameterName = "@BCEndX" + num;
                BCEndX.Value = v.BCEndX;
                command.Parameters.Add(BCEndX);

                sb.Append(",@BCEndY" + num);
                var BCEndY = command.CreateParameter();
                BCEndY.ParameterName = "@BCEndY" + num;
                BCEndY.Value = v.BCEndY;
                command.Parameters.Add(BCEndY);

                sb.Append(",@VariationNo" + num);
                var VariationNo = command.CreateParameter();
                VariationNo.ParameterName = "@VariationNo" + num;
                VariationNo.Value = v.VariationNo;
                command.Parameters.Add(VariationNo);

                sb.Append(",@ConstantValue" + num);
                var ConstantValue = command.CreateParameter();
                ConstantValue.ParameterName = "@ConstantValue" + num;
                ConstantValue.Value = v.ConstantValue;
                command.Parameters.Add(ConstantValue);

                sb.Append(",@BridgeTypeNo" + num);
                var BridgeTypeNo = command.CreateParameter();
                BridgeTypeNo.ParameterName = "@BridgeTypeNo" + num;
                BridgeTypeNo.Value = v.BridgeTypeNo;
                command.Parameters.Add(BridgeTypeNo);

                // Values are taken straight from the record properties, with no conversion or
                // validation in this method.
                sb.Append(",@TSConnection" + num);
                var TSConnection = command.CreateParameter();
                TSConnection.ParameterName = "@TSConnection" + num;
                TSConnection.Value = v.TSConnection;
                command.Parameters.Add(TSConnection);

                sb.Append(",@TimeSeriesName" + num);
                var TimeSeriesName = command.CreateParameter();
                TimeSeriesName.ParameterName = "@TimeSeriesName" + num;
                TimeSeriesName.Value = v.TimeSeriesName;
                command.Parameters.Add(TimeSeriesName);

                sb.Append(",@DataTypeName" + num);
                var DataTypeName = command.CreateParameter();
                DataTypeName.ParameterName = "@DataTypeName" + num;
                DataTypeName.Value = v.DataTypeName;
                command.Parameters.Add(DataTypeName);

                // The four _C coordinate fields come last, matching the tail of the column list
                // from bcstartx_c to bcendy_c.
                sb.Append(",@BCStartX_C" + num);
                var BCStartX_C = command.CreateParameter();
                BCStartX_C.ParameterName = "@BCStartX_C" + num;
                BCStartX_C.Value = v.BCStartX_C;
                command.Parameters.Add(BCStartX_C);

                sb.Append(",@BCStartY_C" + num);
                var BCStartY_C = command.CreateParameter();
                BCStartY_C.ParameterName = "@BCStartY_C" + num;
                BCStartY_C.Value = v.BCStartY_C;
                command.Parameters.Add(BCStartY_C);

                sb.Append(",@BCEndX_C" + num);
                var BCEndX_C = command.CreateParameter();
                BCEndX_C.ParameterName = "@BCEndX_C" + num;
                BCEndX_C.Value = v.BCEndX_C;
                command.Parameters.Add(BCEndX_C);

                sb.Append(",@BCEndY_C" + num);
                var BCEndY_C = command.CreateParameter();
                BCEndY_C.ParameterName = "@BCEndY_C" + num;
                BCEndY_C.Value = v.BCEndY_C;
                command.Parameters.Add(BCEndY_C);

                // Every tuple is closed and followed by a comma, including the last one. After two
                // rows, for example, the text ends with "@BCEndY_C1),".
                sb.Append("),");
                i++;
            }

            // This strips that final comma. The empty-input guard at the top ensures the loop ran
            // at least once, so a comma is always there to strip.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The statement runs immediately, inserting the whole batch in one call. The returned
            // command has therefore already executed, and running it again would send the same
            // INSERT a second time.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Inserts a ms_2DBoundary record when copying the database or when it belongs to the current alternative;
        /// otherwise sets the record active in its own alternative.
        /// </summary>
        /// <param name="myms_2DBoundary">The myms_2DBoundary.</param>
        /// <param name="command">The command.</param>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public bool Insert(ms_2DBoundary myms_2DBoundary, ref IDbCommand command)
        {
            // The current alternative is read on every call, so once per record when called in a
            // loop. The lookup is keyed by the table name.
            var currentAlt = this._scenarioManager.GetCurrentAlternative("ms_2DBoundary").AltID;

            // In copy mode every record is inserted as given, with its own AltID. Otherwise only a
            // record that already belongs to the current alternative gets a new row.
            if ((this._dbCopyMode) || (currentAlt == myms_2DBoundary.AltID))
            {
                // The command is created on first use and handed back through ref. A command
                // passed in must come from the ms_2DBoundary CreateCommand, because the parameters
                // below are found by those exact names; a MultiInsert command, with its suffixed
                // names, would not match.
                if (command == null) command = this.CreateCommand(myms_2DBoundary);

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_2DBoundary.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_2DBoundary.AltID;
                ((IDataParameter)command.Parameters["@ApplyBoundaryNo"]).Value = myms_2DBoundary.ApplyBoundaryNo;
                ((IDataParameter)command.Parameters["@TypeNo"]).Value = myms_2DBoundary.TypeNo;
                ((IDataParameter)command.Parameters["@BCStartX"]).Value = myms_2DBoundary.BCStartX;
                ((IDataParameter)command.Parameters["@BCStartY"]).Value = myms_2DBoundary.BCStartY;
                ((IDataParameter)command.Parameters["@BCEndX"]).Value = myms_2DBoundary.BCEndX;
                ((IDataParameter)command.Parameters["@BCEndY"]).Value = myms_2DBoundary.BCEndY;
                ((IDataParameter)command.Parameters["@VariationNo"]).Value = myms_2DBoundary.VariationNo;
                ((IDataParameter)command.Parameters["@ConstantValue"]).Value = myms_2DBoundary.ConstantValue;
                ((IDataParameter)command.Parameters["@BridgeTypeNo"]).Value = myms_2DBoundary.BridgeTypeNo;
                ((IDataParameter)command.Parameters["@TSConnection"]).Value = myms_2DBoundary.TSConnection;
                ((IDataParameter)command.Parameters["@TimeSeriesName"]).Value = myms_2DBoundary.TimeSeriesName;
                ((IDataParameter)command.Parameters["@DataTypeName"]).Value = myms_2DBoundary.DataTypeName;
                ((IDataParameter)command.Parameters["@BCStartX_C"]).Value = myms_2DBoundary.BCStartX_C;
                ((IDataParameter)command.Parameters["@BCStartY_C"]).Value = myms_2DBoundary.BCStartY_C;
                ((IDataParameter)command.Parameters["@BCEndX_C"]).Value = myms_2DBoundary.BCEndX_C;
                ((IDataParameter)command.Parameters["@BCEndY_C"]).Value = myms_2DBoundary.BCEndY_C;

                // All 18 parameters are overwritten before each run, so no value from the previous
                // record carries over. Each call inserts one row.
                command.ExecuteNonQuery();
            }
            else // The record belongs to another alternative, so mark it active there
            {
                // On this path the command is neither created nor used, so it may still be null
                // after the call. The record's MUID and AltID select where Active is set to 1.
                this.SetValueOfAlternative("ms_2DBoundary", myms_2DBoundary.MUID, "Active", 1, myms_2DBoundary.AltID, null);
            }

            // Errors are not reported through the return value. An exception from ExecuteNonQuery
            // or SetValueOfAlternative propagates to the caller.
            return true;
        }

        /// <summary>
        /// Gets the create command.
        /// </summary>
        /// <param name="mymsm_SWQPollutant">The mymsm_SWQPollutant.</param>
        /// <returns>
        /// DbCommand with the open connection, and query ready to execute
        /// </returns>
        public IDbCommand CreateCommand(msm_SWQPollutant mymsm_SWQPollutant)
        {
            // This follows the same pattern as the ms_2DBoundary builder: a new command with named
            // parameters that have no values, for Insert to fill.
            IDbCommand cn = this.DbConnection.CreateCommand();
            // The statement has 17 columns against 16 placeholders plus the literal 1 for active,
            // and the placeholder order must match the column list.
            cn.CommandText = string.Format(@"INSERT INTO msm_SWQPollutant (muid,altid,active,methodno,catchmentid,componentid,srcconc,frcconc,totconc,srcdatasetid,frcdatasetid,totdatasetid,k,adwpini,adwpmin,exponent,eventthreshold) VALUES (@MUID,@AltID,1,@MethodNo,@CatchmentID,@ComponentID,@SRCConc,@FRCConc,@TOTConc,@SRCDataSetID,@FRCDataSetID,@TOTDataSetID,@K,@ADWPini,@ADWPmin,@Exponent,@EventThreshold);", this.GetGeomFromWKBFunction(), this.SRID, "geometry");

            // These names must match the indexer strings in the msm_SWQPollutant Insert exactly as
            // spelled, including @ADWPini and @ADWPmin.
            IDbDataParameter MUID = cn.CreateParameter();
            MUID.ParameterName = "@MUID";
            cn.Parameters.Add(MUID);
            IDbDataParameter AltID = cn.CreateParameter();
            AltID.ParameterName = "@AltID";
            cn.Parameters.Add(AltID);
            IDbDataParameter MethodNo = cn.CreateParameter();
            MethodNo.ParameterName = "@MethodNo";
            cn.Parameters.Add(MethodNo);
            IDbDataParameter CatchmentID = cn.CreateParameter();
            CatchmentID.ParameterName = "@CatchmentID";
            cn.Parameters.Add(CatchmentID);
            IDbDataParameter ComponentID = cn.CreateParameter();
            ComponentID.ParameterName = "@ComponentID";
            cn.Parameters.Add(ComponentID);
            IDbDataParameter SRCConc = cn.CreateParameter();
            SRCConc.ParameterName = "@SRCConc";
            cn.Parameters.Add(SRCConc);
            IDbDataParameter FRCConc = cn.CreateParameter();
            FRCConc.ParameterName = "@FRCConc";
            cn.Parameters.Add(FRCConc);
            IDbDataParameter TOTConc = cn.CreateParameter();
            TOTConc.ParameterName = "@TOTConc";
            cn.Parameters.Add(TOTConc);
            IDbDataParameter SRCDataSetID = cn.CreateParameter();
            SRCDataSetID.ParameterName = "@SRCDataSetID";
            cn.Parameters.Add(SRCDataSetID);
            IDbDataParameter FRCDataSetID = cn.CreateParameter();
            FRCDataSetID.ParameterName = "@FRCDataSetID";
            cn.Parameters.Add(FRCDataSetID);
            IDbDataParameter TOTDataSetID = cn.CreateParameter();
            TOTDataSetID.ParameterName = "@TOTDataSetID";
            cn.Parameters.Add(TOTDataSetID);
            IDbDataParameter K = cn.CreateParameter();
            K.ParameterName = "@K";
            cn.Parameters.Add(K);
            IDbDataParameter ADWPini = cn.CreateParameter();
            ADWPini.ParameterName = "@ADWPini";
            cn.Parameters.Add(ADWPini);
            IDbDataParameter ADWPmin = cn.CreateParameter();
            ADWPmin.ParameterName = "@ADWPmin";
            cn.Parameters.Add(ADWPmin);
            IDbDataParameter Exponent = cn.CreateParameter();
            Exponent.ParameterName = "@Exponent";
            cn.Parameters.Add(Exponent);
            IDbDataParameter EventThreshold = cn.CreateParameter();
            EventThreshold.ParameterName = "@EventThreshold";
            cn.Parameters.Add(EventThreshold);

            // The command is returned with its 16 parameters still unset.
            return cn;
        }

        /// <summary>
        /// Multi insert.
        /// </summary>
        /// <param name="mymsm_SWQPollutant">The mymsm_SWQPollutant records.</param>
        /// <param name="first">Selects the record type of this overload.</param>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_SWQPollutant, msm_SWQPollutant first)
        {
            // Empty input returns null and executes nothing. Non-empty input ensures the loop
            // appends at least one tuple, so the later comma removal has a comma to strip.
            if (!mymsm_SWQPollutant.Any()) return null;

            var command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            var altid = -1;
            // The current alternative of the msm_SWQPollutant table applies to the whole batch. It
            // replaces each record's AltID unless the lookup gives -1.
            altid = _scenarioManager.GetCurrentAlternative("msm_SWQPollutant").AltID;
            // The column order fixes the placeholder order appended per row: muid, altid, the
            // active literal, then methodno through eventthreshold.
            var insertSql = @"INSERT INTO msm_SWQPollutant (muid,altid,active,methodno,catchmentid,componentid,srcconc,frcconc,totconc,srcdatasetid,frcdatasetid,totdatasetid,k,adwpini,adwpmin,exponent,eventthreshold";
            sb.Append(insertSql);
            sb.Append(") VALUES ");
            var i = 0;
            foreach (var item in mymsm_SWQPollutant)
            {
                // An item that is not a msm_SWQPollutant becomes null here, and the following
                // member access throws NullReferenceException.
                var v = item as msm_SWQPollutant;
                // This changes the caller's record objects in place, not copies of them.
                if (altid != -1) { v.AltID = altid; }
                // For example, the third record gets suffix 2, so its parameters run from @MUID2
                // to @EventThreshold2, 16 per record.
                var num = i.ToString(CultureInfo.InvariantCulture);
                sb.Append("(@MUID" + num + ",@AltID" + num + ",1");

                var MUID = command.CreateParameter();
                MUID.ParameterName = "@MUID" + num;
                MUID.Value = v.MUID;
                command.Parameters.Add(MUID);

                var AltID = command.CreateParameter();
                AltID.ParameterName = "@AltID" + num;
                AltID.Value = v.AltID;
                command.Parameters.Add(AltID);

                // From here each field appends its suffixed placeholder and adds the parameter of
                // the same name as a pair.
                sb.Append(",@MethodNo" + num);
                var MethodNo = command.CreateParameter();
                MethodNo.ParameterName = "@MethodNo" + num;
                MethodNo.Value = v.MethodNo;
                command.Parameters.Add(MethodNo);

                sb.Append(",@CatchmentID" + num);
                var CatchmentID = command.CreateParameter();
                CatchmentID.ParameterName = "@CatchmentID" + num;
                CatchmentID.Value = v.CatchmentID;
                command.Parameters.Add(CatchmentID);

                sb.Append(",@ComponentID" + num);
                var ComponentID = command.CreateParameter();
                ComponentID.ParameterName = "@ComponentID" + num;
                ComponentID.Value = v.ComponentID;
                command.Parameters.Add(ComponentID);

                sb.Append(",@SRCConc" + num);
                var SRCConc = command.CreateParameter();
                SRCConc.ParameterName = "@SRCConc" + num;
                SRCConc.Value = v.SRCConc;
                command.Parameters.Add(SRCConc);

                sb.Append(",@FRCConc" + num);
                var FRCConc = command.CreateParameter();
                FRCConc.ParameterName = "@FRCConc" + num;
                FRCConc.Value = v.FRCConc;
                command.Parameters.Add(FRCConc);

                sb.Append(",@TOTConc" + num);
                var TOTConc = command.CreateParameter();
                TOTConc.ParameterName = "@TOTConc" + num;
                TOTConc.Value = v.TOTConc;
                command.Parameters.Add(TOTConc);

                // The three data set IDs follow the three concentrations in the same SRC, FRC, TOT
                // order used by the column list.
                sb.Append(",@SRCDataSetID" + num);
                var SRCDataSetID = command.CreateParameter();
                SRCDataSetID.ParameterName = "@SRCDataSetID" + num;
                SRCDataSetID.Value = v.SRCDataSetID;
                command.Parameters.Add(SRCDataSetID);

                sb.Append(",@FRCDataSetID" + num);
                var FRCDataSetID = command.CreateParameter();
                FRCDataSetID.ParameterName = "@FRCDataSetID" + num;
                FRCDataSetID.Value = v.FRCDataSetID;
                command.Parameters.Add(FRCDataSetID);

                sb.Append(",@TOTDataSetID" + num);
                var TOTDataSetID = command.CreateParameter();
                TOTDataSetID.ParameterName = "@TOTDataSetID" + num;
                TOTDataSetID.Value = v.TOTDataSetID;
                command.Parameters.Add(TOTDataSetID);

                // The name K is used unchanged for both the column and the parameter.
                sb.Append(",@K" + num);
                var K = command.CreateParameter();
                K.ParameterName = "@K" + num;
                K.Value = v.K;
                command.Parameters.Add(K);

                sb.Append(",@ADWPini" + num);
                var ADWPini = command.CreateParameter();
                ADWPini.ParameterName = "@ADWPini" + num;
                ADWPini.Value = v.ADWPini;
                command.Parameters.Add(ADWPini);

                sb.Append(",@ADWPmin" + num);
                var ADWPmin = command.CreateParameter();
                ADWPmin.ParameterName = "@ADWPmin" + num;
                ADWPmin.Value = v.ADWPmin;
                command.Parameters.Add(ADWPmin);

                sb.Append(",@Exponent" + num);
                var Exponent = command.CreateParameter();
                Exponent.ParameterName = "@Exponent" + num;
                Exponent.Value = v.Exponent;
                command.Parameters.Add(Exponent);

                sb.Append(",@EventThreshold" + num);
                var EventThreshold = command.CreateParameter();
                EventThreshold.ParameterName = "@EventThreshold" + num;
                EventThreshold.Value = v.EventThreshold;
                command.Parameters.Add(EventThreshold);

                // A closing parenthesis and a comma follow every row, including the last.
                sb.Append("),");
                i++;
            }

            // This removes the comma after the final tuple, leaving valid multi-row VALUES syntax.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The statement runs at once, and the returned command has already executed with its
            // parameters still attached.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Inserts a msm_SWQPollutant record when copying the database or when it belongs to the current alternative;
        /// otherwise sets the record active in its own alternative.
        /// </summary>
        /// <param name="mymsm_SWQPollutant">The mymsm_SWQPollutant.</param>
        /// <param name="command">The command.</param>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public bool Insert(msm_SWQPollutant mymsm_SWQPollutant, ref IDbCommand command)
        {
            // The current alternative is looked up on each call, keyed by the table name.
            var currentAlt = this._scenarioManager.GetCurrentAlternative("msm_SWQPollutant").AltID;

            // Outside copy mode, a record from another alternative is never inserted as a new row.
            if ((this._dbCopyMode) || (currentAlt == mymsm_SWQPollutant.AltID))
            {
                // The command is created only when null. A command passed in must come from the
                // msm_SWQPollutant CreateCommand, because the parameters are found by those names.
                if (command == null) command = this.CreateCommand(mymsm_SWQPollutant);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_SWQPollutant.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_SWQPollutant.AltID;
                ((IDataParameter)command.Parameters["@MethodNo"]).Value = mymsm_SWQPollutant.MethodNo;
                ((IDataParameter)command.Parameters["@CatchmentID"]).Value = mymsm_SWQPollutant.CatchmentID;
                ((IDataParameter)command.Parameters["@ComponentID"]).Value = mymsm_SWQPollutant.ComponentID;
                ((IDataParameter)command.Parameters["@SRCConc"]).Value = mymsm_SWQPollutant.SRCConc;
                ((IDataParameter)command.Parameters["@FRCConc"]).Value = mymsm_SWQPollutant.FRCConc;
                ((IDataParameter)command.Parameters["@TOTConc"]).Value = mymsm_SWQPollutant.TOTConc;
                ((IDataParameter)command.Parameters["@SRCDataSetID"]).Value = mymsm_SWQPollutant.SRCDataSetID;
                ((IDataParameter)command.Parameters["@FRCDataSetID"]).Value = mymsm_SWQPollutant.FRCDataSetID;
                ((IDataParameter)command.Parameters["@TOTDataSetID"]).Value = mymsm_SWQPollutant.TOTDataSetID;
                ((IDataParameter)command.Parameters["@K"]).Value = mymsm_SWQPollutant.K;
                ((IDataParameter)command.Parameters["@ADWPini"]).Value = mymsm_SWQPollutant.ADWPini;
                ((IDataParameter)command.Parameters["@ADWPmin"]).Value = mymsm_SWQPollutant.ADWPmin;
                ((IDataParameter)command.Parameters["@Exponent"]).Value = mymsm_SWQPollutant.Exponent;
                ((IDataParameter)command.Parameters["@EventThreshold"]).Value = mymsm_SWQPollutant.EventThreshold;

                // This inserts exactly one row with the values just set, and the next call
                // overwrites them all.
                command.ExecuteNonQuery();
            }
            else // The record belongs to another alternative, so mark it active there
            {
                // No row is inserted on this path, and the command is left as it was passed in.
                this.SetValueOfAlternative("msm_SWQPollutant", mymsm_SWQPollutant.MUID, "Active", 1, mymsm_SWQPollutant.AltID, null);
            }

            return true;
        }

        /// <summary>
        /// Gets the create command.
        /// </summary>
        /// <param name="mymsm_HtmlSummary">The mymsm_HtmlSummary.</param>
        /// <returns>
        /// DbCommand with the open connection, and query ready to execute
        /// </returns>
        public IDbCommand CreateCommand(msm_HtmlSummary mymsm_HtmlSummary)
        {
            // This makes a new command for a single msm_HtmlSummary row, with parameters named but
            // left empty.
            IDbCommand cn = this.DbConnection.CreateCommand();
            // The statement has 15 columns: 14 placeholders plus the active literal 1, in matching
            // order.
            cn.CommandText = string.Format(@"INSERT INTO msm_HtmlSummary (muid,altid,active,summarynodeno,summaryweirno,summarypumpno,summarylinkno,summarylinklevelno,summarylinkdischargeno,summarylinkvelocityno,summarylinkinputno,nodeselectionno,nodeselectionname,linkselectionno,linkselectionname) VALUES (@MUID,@AltID,1,@SummaryNodeNo,@SummaryWeirNo,@SummaryPumpNo,@SummaryLinkNo,@SummaryLinkLevelNo,@SummaryLinkDischargeNo,@SummaryLinkVelocityNo,@SummaryLinkInputNo,@NodeSelectionNo,@NodeSelectionName,@LinkSelectionNo,@LinkSelectionName);", this.GetGeomFromWKBFunction(), this.SRID, "geometry");

            // Parameter names match the placeholders one-to-one, so a caller can set values
            // through the collection's name indexer using these exact strings.
            IDbDataParameter MUID = cn.CreateParameter();
            MUID.ParameterName = "@MUID";
            cn.Parameters.Add(MUID);
            IDbDataParameter AltID = cn.CreateParameter();
            AltID.ParameterName = "@AltID";
            cn.Parameters.Add(AltID);
            IDbDataParameter SummaryNodeNo = cn.CreateParameter();
            SummaryNodeNo.ParameterName = "@SummaryNodeNo";
            cn.Parameters.Add(SummaryNodeNo);
            IDbDataParameter SummaryWeirNo = cn.CreateParameter();
            SummaryWeirNo.ParameterName = "@SummaryWeirNo";
            cn.Parameters.Add(SummaryWeirNo);
            IDbDataParameter SummaryPumpNo = cn.CreateParameter();
            SummaryPumpNo.ParameterName = "@SummaryPumpNo";
            cn.Parameters.Add(SummaryPumpNo);
            IDbDataParameter SummaryLinkNo = cn.CreateParameter();
            SummaryLinkNo.ParameterName = "@SummaryLinkNo";
            cn.Parameters.Add(SummaryLinkNo);
            IDbDataParameter SummaryLinkLevelNo = cn.CreateParameter();
            SummaryLinkLevelNo.ParameterName = "@SummaryLinkLevelNo";
            cn.Parameters.Add(SummaryLinkLevelNo);
            IDbDataParameter SummaryLinkDischargeNo = cn.CreateParameter();
            SummaryLinkDischargeNo.ParameterName = "@SummaryLinkDischargeNo";
            cn.Parameters.Add(SummaryLinkDischargeNo);
            IDbDataParameter SummaryLinkVelocityNo = cn.CreateParameter();
            SummaryLinkVelocityNo.ParameterName = "@SummaryLinkVelocityNo";
            cn.Parameters.Add(SummaryLinkVelocityNo);
            IDbDataParameter SummaryLinkInputNo = cn.CreateParameter();
            SummaryLinkInputNo.ParameterName = "@SummaryLinkInputNo";
            cn.Parameters.Add(SummaryLinkInputNo);
            IDbDataParameter NodeSelectionNo = cn.CreateParameter();
            NodeSelectionNo.ParameterName = "@NodeSelectionNo";
            cn.Parameters.Add(NodeSelectionNo);
            IDbDataParameter NodeSelectionName = cn.CreateParameter();
            NodeSelectionName.ParameterName = "@NodeSelectionName";
            cn.Parameters.Add(NodeSelectionName);
            IDbDataParameter LinkSelectionNo = cn.CreateParameter();
            LinkSelectionNo.ParameterName = "@LinkSelectionNo";
            cn.Parameters.Add(LinkSelectionNo);
            IDbDataParameter LinkSelectionName = cn.CreateParameter();
            LinkSelectionName.ParameterName = "@LinkSelectionName";
            cn.Parameters.Add(LinkSelectionName);

            // All 14 parameters are returned without values.
            return cn;
        }

        /// <summary>
        /// Multi insert.
        /// </summary>
        /// <param name="mymsm_HtmlSummary">The mymsm_HtmlSummary records.</param>
        /// <param name="first">Selects the record type of this overload.</param>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_HtmlSummary, msm_HtmlSummary first)
        {
            // An empty batch returns null. The guard also ensures a trailing comma exists for the
            // removal after the loop.
            if (!mymsm_HtmlSummary.Any()) return null;

            var command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            var altid = -1;
            // There is one alternative lookup per batch, for the msm_HtmlSummary table.
            altid = _scenarioManager.GetCurrentAlternative("msm_HtmlSummary").AltID;
            // The placeholder order in the loop follows this list, from summarynodeno to
            // linkselectionname.
            var insertSql = @"INSERT INTO msm_HtmlSummary (muid,altid,active,summarynodeno,summaryweirno,summarypumpno,summarylinkno,summarylinklevelno,summarylinkdischargeno,summarylinkvelocityno,summarylinkinputno,nodeselectionno,nodeselectionname,linkselectionno,linkselectionname";
            sb.Append(insertSql);
            sb.Append(") VALUES ");
            var i = 0;
            foreach (var item in mymsm_HtmlSummary)
            {
                // Items of any other type become null and throw at the first member access below.
                var v = item as msm_HtmlSummary;
                // This overwrites the record's AltID in place unless the lookup returned -1.
                if (altid != -1) { v.AltID = altid; }
                var num = i.ToString(CultureInfo.InvariantCulture);
                // With 2 records the statement becomes INSERT ... VALUES
                // (@MUID0,@AltID0,1,...,@LinkSelectionName0),(@MUID1,@AltID1,1,...,@LinkSelectionName1),
                // carrying 28 parameters.
                sb.Append("(@MUID" + num + ",@AltID" + num + ",1");

                var MUID = command.CreateParameter();
                MUID.ParameterName = "@MUID" + num;
                MUID.Value = v.MUID;
                command.Parameters.Add(MUID);

                var AltID = command.CreateParameter();
                AltID.ParameterName = "@AltID" + num;
                AltID.Value = v.AltID;
                command.Parameters.Add(AltID);

                // Each following block appends a suffixed placeholder and adds the parameter with
                // the same name.
                sb.Append(",@SummaryNodeNo" + num);
                var SummaryNodeNo = command.CreateParameter();
                SummaryNodeNo.ParameterName = "@SummaryNodeNo" + num;
                SummaryNodeNo.Value = v.SummaryNodeNo;
                command.Parameters.Add(SummaryNodeNo);

                sb.Append(",@SummaryWeirNo" + num);
                var SummaryWeirNo = command.CreateParameter();
                SummaryWeirNo.ParameterName = "@SummaryWeirNo" + num;
                SummaryWeirNo.Value = v.SummaryWeirNo;
                command.Parameters.Add(SummaryWeirNo);

                sb.Append(",@SummaryPumpNo" + num);
                var SummaryPumpNo = command.CreateParameter();
                SummaryPumpNo.ParameterName = "@SummaryPumpNo" + num;
                SummaryPumpNo.Value = v.SummaryPumpNo;
                command.Parameters.Add(SummaryPumpNo);

                sb.Append(",@SummaryLinkNo" + num);
                var SummaryLinkNo = command.CreateParameter();
                SummaryLinkNo.ParameterName = "@SummaryLinkNo" + num;
                SummaryLinkNo.Value = v.SummaryLinkNo;
                command.Parameters.Add(SummaryLinkNo);

                sb.Append(",@SummaryLinkLevelNo" + num);
                var SummaryLinkLevelNo = command.CreateParameter();
                SummaryLinkLevelNo.ParameterName = "@SummaryLinkLevelNo" + num;
                SummaryLinkLevelNo.Value = v.SummaryLinkLevelNo;
                command.Parameters.Add(SummaryLinkLevelNo);

                sb.Append(",@SummaryLinkDischargeNo" + num);
                var SummaryLinkDischargeNo = command.CreateParameter();
                SummaryLinkDischargeNo.ParameterName = "@SummaryLinkDischargeNo" + num;
                SummaryLinkDischargeNo.Value = v.SummaryLinkDischargeNo;
                command.Parameters.Add(SummaryLinkDischargeNo);

                sb.Append(",@SummaryLinkVelocityNo" + num);
                var SummaryLinkVelocityNo = command.CreateParameter();
                SummaryLinkVelocityNo.ParameterName = "@SummaryLinkVelocityNo" + num;
                SummaryLinkVelocityNo.Value = v.SummaryLinkVelocityNo;
                command.Parameters.Add(SummaryLinkVelocityNo);

                sb.Append(",@SummaryLinkInputNo" + num);
                var SummaryLinkInputNo = command.CreateParameter();
                SummaryLinkInputNo.ParameterName = "@SummaryLinkInputNo" + num;
                SummaryLinkInputNo.Value = v.SummaryLinkInputNo;
                command.Parameters.Add(SummaryLinkInputNo);

                sb.Append(",@NodeSelectionNo" + num);
                var NodeSelectionNo = command.CreateParameter();
                NodeSelectionNo.ParameterName = "@NodeSelectionNo" + num;
                NodeSelectionNo.Value = v.NodeSelectionNo;
                command.Parameters.Add(NodeSelectionNo);

                // The two name fields are sent as parameters like the numeric ones, so their text
                // never becomes part of the SQL string.
                sb.Append(",@NodeSelectionName" + num);
                var NodeSelectionName = command.CreateParameter();
                NodeSelectionName.ParameterName = "@NodeSelectionName" + num;
                NodeSelectionName.Value = v.NodeSelectionName;
                command.Parameters.Add(NodeSelectionName);

                sb.Append(",@LinkSelectionNo" + num);
                var LinkSelectionNo = command.CreateParameter();
                LinkSelectionNo.ParameterName = "@LinkSelectionNo" + num;
                LinkSelectionNo.Value = v.LinkSelectionNo;
                command.Parameters.Add(LinkSelectionNo);

                sb.Append(",@LinkSelectionName" + num);
                var LinkSelectionName = command.CreateParameter();
                LinkSelectionName.ParameterName = "@LinkSelectionName" + num;
                LinkSelectionName.Value = v.LinkSelectionName;
                command.Parameters.Add(LinkSelectionName);

                // Every tuple ends with a comma, and the last one is removed once after the loop.
                sb.Append("),");
                i++;
            }

            // This trims the final comma left by the last tuple.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();
            // The statement runs once for the whole batch, and the command is returned after it
            // has executed.
            command.ExecuteNonQuery();
            return command;
        }
    }
}
