/*
 * Writes demand-pattern records (profile details, patterns, pattern values) into database tables
 * and builds a reusable parameterised insert for schedules. Each single-row Insert first checks
 * the row's AltID against the table's current alternative from _scenarioManager. When they match,
 * or _dbCopyMode is set, it fills a cached command that CreateCommand built once with value-less
 * parameters. Otherwise it only marks that MUID active in the row's own alternative. Each
 * MultiInsert instead builds one INSERT with a numbered VALUES tuple per row, runs it at once and
 * returns the executed command.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents.DataAccess;
using LANNOLOR.Amelia.SharedComponents.GeometryService;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Generic.MikeZero.DFS;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Services.ExportLegacyDataSet;
using System.Windows.Forms;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    partial class BaseDataSource
    {

        #region Pattern

        #region ms_DPProfileD

        /// <summary>
        /// Inserts a ms_DPProfileD row by calling CreateCommand.
        /// Use this method when inserting multiple ms_DPProfileD rows, as it provide better performance by caching the command object.
        /// </summary>
        /// <param name="myms_DPProfileD">ms_DPProfileD type object containing data to insert.</param>
        /// <param name="command">Command object that can be reused for subsequent inserts.</param>
        /// <returns>True if successful</returns>
        public bool Insert(ms_DPProfileD myms_DPProfileD, ref IDbCommand command)
        {
            // The current alternative is looked up on every call, keyed by this table's name, so a
            // switch of alternative between calls takes effect for the next row.
            var currentAltID = _scenarioManager.GetCurrentAlternative("ms_DPProfileD").AltID;
            // A row is inserted only when copy mode is on or it already belongs to the current
            // alternative; any other AltID goes to the else branch, and nothing is inserted.
            if (_dbCopyMode || currentAltID == myms_DPProfileD.AltID)
            {
                // The command is built lazily on the first call and handed back through ref, so
                // the caller must pass the same variable to every call in a batch to reuse it.
                if (command == null)
                {
                    // The parameters are then looked up by name, so the names created for this
                    // type must match the names set below exactly.
                    command = CreateCommand(myms_DPProfileD);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_DPProfileD.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_DPProfileD.AltID;
                ((IDataParameter)command.Parameters["@ProfileID"]).Value = myms_DPProfileD.ProfileID;
                ((IDataParameter)command.Parameters["@Sqn"]).Value = myms_DPProfileD.Sqn;
                ((IDataParameter)command.Parameters["@PatternID"]).Value = myms_DPProfileD.PatternID;
                ((IDataParameter)command.Parameters["@ScheduleID"]).Value = myms_DPProfileD.ScheduleID;
                // Runs one single-row insert with the values just assigned; the parameter objects
                // keep these values until the next call overwrites them.
                command.ExecuteNonQuery();
            }
            else
            {
                // For a row from another alternative, the MUID's Active value is set to 1 in the
                // row's own AltID instead of adding a row.
                SetValueOfAlternative("ms_DPProfileD", myms_DPProfileD.MUID, "Active", 1,
                    myms_DPProfileD.AltID, null);
            }
            // Returns true on both branches, so the result never signals failure; a database error
            // surfaces as an exception from ExecuteNonQuery or SetValueOfAlternative.
            return true;
        }

        #endregion ms_DPProfileD --------------------------------------------------------------------------------------------

        #region ms_DPProfileD

        /// <summary>
        /// Inserts all given profile-detail rows with a single statement and returns the executed
        /// command. It returns null when the sequence is empty. Each element must really be an
        /// ms_DPProfileD.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_DPProfileD, ms_DPProfileD first)
        {
            #region check null
            // Any() and the foreach below each enumerate the sequence, so a lazily evaluated
            // sequence runs twice. An empty one returns null before any command is created, and
            // callers must handle that.
            if (!myms_DPProfileD.Any())
                return null;
            #endregion

            #region set altid
            // A single command collects every row's parameters; its text is assigned only after
            // the loop, once the full VALUES list is known.
            var dbCommand = DbConnection.CreateCommand();
            var strSql = new StringBuilder();
            var altid = -1;
            // The -1 set above is overwritten at once, so the check inside the loop only keeps
            // each row's own AltID if the current alternative reports -1.
            altid = _scenarioManager.GetCurrentAlternative("ms_DPProfileD").AltID;
            #endregion

                #region dml
                // The active column gets the literal 1 in each tuple rather than a parameter, so
                // every inserted row starts active.
                var sqlHead = "INSERT INTO ms_DPProfileD (muid,altid,active,profileid,sqn,patternid,scheduleid";
                strSql.Append(sqlHead);
                strSql.Append(") VALUES ");

                var i = 0;
                foreach (var mspm in myms_DPProfileD)
                {
                    // The as-cast yields null for an element of another IMUData type, and the next
                    // member access then throws, so the sequence must hold only this type.
                    var ms = mspm as ms_DPProfileD;
                    // This writes the current AltID into the caller's own objects, so after the
                    // call they report the alternative they were stored under, not the one they
                    // arrived with.
                    if (altid != -1)
                        ms.AltID = altid;
                    // The row index becomes a suffix for every parameter name, so rows 0 and 1 get
                    // @MUID0 and @MUID1. Invariant culture keeps the suffix as plain digits.
                    var number = i.ToString(CultureInfo.InvariantCulture);
                    // Each tuple starts with MUID, AltID and the literal 1 in the same order as
                    // the column list; the appends that follow must keep that column order too.
                    strSql.Append("(@MUID" + number + ",@AltID" + number + ",1");
                    IDbDataParameter dataParameter;
                        #region MUID
                        dataParameter = dbCommand.CreateParameter();
                        dataParameter.ParameterName = "@MUID" + number;
                        dataParameter.Value = ms.MUID;
                        dbCommand.Parameters.Add(dataParameter);
                        #endregion MUID
                        #region AltID
                        dataParameter = dbCommand.CreateParameter();
                        dataParameter.ParameterName = "@AltID" + number;
                        dataParameter.Value = ms.AltID;
                        dbCommand.Parameters.Add(dataParameter);
                        #endregion AltID
                        #region ProfileID
     
                        // The placeholder text and the parameter created for it use the same name.
                        // Dropping either half leaves the statement with an unbound or an extra
                        // parameter.
                        strSql.Append(",@ProfileID" + number);
                        dataParameter = dbCommand.CreateParameter();
                        dataParameter.ParameterName = "@ProfileID" + number;
                        dataParameter.Value = ms.ProfileID;
                        dbCommand.Parameters.Add(dataParameter);
                        #endregion ProfileID
                        #region Sqn
     
                        strSql.Append(",@Sqn" + number);
                        dataParameter = dbCommand.CreateParameter();
                        dataParameter.ParameterName = "@Sqn" + number;
                        dataParameter.Value = ms.Sqn;
                        dbCommand.Parameters.Add(dataParameter);
                        #endregion Sqn
                        #region PatternID
     
                        strSql.Append(",@PatternID" + number);
                        dataParameter = dbCommand.CreateParameter();
                        dataParameter.ParameterName = "@PatternID" + number;
                        dataParameter.Value = ms.PatternID;
                        dbCommand.Parameters.Add(dataParameter);
                        #endregion PatternID
                        #region ScheduleID
     
                        strSql.Append(",@ScheduleID" + number);
                        dataParameter = dbCommand.CreateParameter();
                        dataParameter.ParameterName = "@ScheduleID" + number;
                        dataParameter.Value = ms.ScheduleID;
                        dbCommand.Parameters.Add(dataParameter);
                        #endregion ScheduleID
                    // Every tuple ends with a comma, including the last; that comma is trimmed
                    // after the loop.
                    strSql.Append("),");
                    i++;
                }
            
                // Removes the final comma. For two rows the text ends
                // ...,@ScheduleID0),(@MUID1,...,@ScheduleID1), and this trims it to
                // ...,@ScheduleID1). Six parameters per row gives 12 parameters here.
                strSql.Remove(strSql.Length - 1, 1);
                dbCommand.CommandText = strSql.ToString();
                // All rows go to the database in one ExecuteNonQuery call, after the whole
                // statement is built.
                dbCommand.ExecuteNonQuery();
                // The command is returned already executed, still holding its multi-row text and
                // every numbered parameter.
                return dbCommand;
                #endregion dml
            }
        #endregion ms_DPProfileD -------------------------------------------------------------------------------------------

        #region ms_DPPattern

        /// <summary>
        /// Inserts a ms_DPPattern row by calling CreateCommand.
        /// Use this method when inserting multiple ms_DPPattern rows, as it provide better performance by caching the command object.
        /// </summary>
        /// <param name="myms_DPPattern">ms_DPPattern type object containing data to insert.</param>
        /// <param name="command">Command object that can be reused for subsequent inserts.</param>
        /// <returns>True if successful</returns>
        public bool Insert(ms_DPPattern myms_DPPattern, ref IDbCommand command)
        {
            // Same flow as the profile-detail Insert, keyed on the ms_DPPattern table's current
            // alternative.
            var currentAltID = _scenarioManager.GetCurrentAlternative("ms_DPPattern").AltID;
            if (_dbCopyMode || currentAltID == myms_DPPattern.AltID)
            {
                // The first call creates the command and later calls with the same ref variable
                // only refill its four parameter values.
                if (command == null)
                {
                    command = CreateCommand(myms_DPPattern);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_DPPattern.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_DPPattern.AltID;
                ((IDataParameter)command.Parameters["@DeltaT"]).Value = myms_DPPattern.DeltaT;
                ((IDataParameter)command.Parameters["@Description"]).Value = myms_DPPattern.Description;
                // Executes the single-row insert built by CreateCommand(ms_DPPattern) with the
                // MUID, AltID, DeltaT and Description just assigned.
                command.ExecuteNonQuery();
            }
            else
            {
                // A pattern from a non-current alternative is not inserted; its MUID is switched
                // to Active 1 in that alternative instead.
                SetValueOfAlternative("ms_DPPattern", myms_DPPattern.MUID, "Active", 1,
                    myms_DPPattern.AltID, null);
            }
            // True is returned regardless of which branch ran.
            return true;
        }

        /// <summary>
        /// Creates a new command object and adds parameters to it but does not set their values.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand(ms_DPPattern myms_DPPattern)
        {
            // The command is created on the shared DbConnection, so it runs on whatever connection
            // and transaction state that connection has when executed.
            IDbCommand dbCommand = DbConnection.CreateCommand();

            // Active is written as the literal 1. Only the four remaining values are parameters,
            // matching the four names Insert(ms_DPPattern) assigns.
            dbCommand.CommandText =
                 string.Format(
                    "INSERT INTO ms_DPPattern (muid,altid,active,deltat,description) VALUES (@MUID,@AltID,1,@DeltaT,@Description);", GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameters are added with names but no values; the Insert method fills them by name
            // before each execution.
            IDbDataParameter dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MUID";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@AltID";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@DeltaT";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Description";
            dbCommand.Parameters.Add(dataParameter);

            // The returned command has no values yet and must not be executed before Insert
            // assigns them.
            return dbCommand;
        }

        #endregion ms_DPPattern --------------------------------------------------------------------------------------------

        #region ms_DPPattern

        /// <summary>
        /// Writes every given ms_DPPattern as one tuple of a single INSERT statement. It uses the
        /// same numbering and AltID override as the profile-detail MultiInsert and returns null for
        /// an empty sequence.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_DPPattern, ms_DPPattern first)
        {
            #region check null
            if (!myms_DPPattern.Any())
                return null;
            #endregion

            #region set altid
            var dbCommand = DbConnection.CreateCommand();
            var strSql = new StringBuilder();
            var altid = -1;
            // Current alternative for ms_DPPattern; unless it is -1, it replaces each row's AltID
            // before binding.
            altid = _scenarioManager.GetCurrentAlternative("ms_DPPattern").AltID;
            #endregion

            #region dml
            // Five columns per row, of which active is the constant 1, so each row contributes
            // four parameters.
            var sqlHead = "INSERT INTO ms_DPPattern (muid,altid,active,deltat,description";
            strSql.Append(sqlHead);
            strSql.Append(") VALUES ");

            var i = 0;
            foreach (var mspm in myms_DPPattern)
            {
                // Elements that are not ms_DPPattern become null here and fail on the AltID access
                // that follows.
                var ms = mspm as ms_DPPattern;
                // The assignment changes the caller's objects as well as the stored rows.
                if (altid != -1)
                    ms.AltID = altid;
                var number = i.ToString(CultureInfo.InvariantCulture);
                strSql.Append("(@MUID" + number + ",@AltID" + number + ",1");
                IDbDataParameter dataParameter;
                #region MUID
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@MUID" + number;
                dataParameter.Value = ms.MUID;
                dbCommand.Parameters.Add(dataParameter);
                #endregion MUID
                #region AltID
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@AltID" + number;
                dataParameter.Value = ms.AltID;
                dbCommand.Parameters.Add(dataParameter);
                #endregion AltID
                #region DeltaT

                // DeltaT and Description follow MUID and AltID, in the order of the column list in
                // sqlHead.
                strSql.Append(",@DeltaT" + number);
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@DeltaT" + number;
                dataParameter.Value = ms.DeltaT;
                dbCommand.Parameters.Add(dataParameter);
                #endregion DeltaT
                #region Description

                strSql.Append(",@Description" + number);
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@Description" + number;
                dataParameter.Value = ms.Description;
                dbCommand.Parameters.Add(dataParameter);
                #endregion Description
                strSql.Append("),");
                i++;
            }

            // Trims the trailing comma; with three rows the statement ends in
            // (@MUID2,@AltID2,1,@DeltaT2,@Description2) and carries 12 parameters.
            strSql.Remove(strSql.Length - 1, 1);
            dbCommand.CommandText = strSql.ToString();
            dbCommand.ExecuteNonQuery();
            // The command is returned after execution with all numbered parameters attached.
            return dbCommand;
            #endregion dml
        }
        #endregion ms_DPPattern -------------------------------------------------------------------------------------------

        #region ms_DPPatternD

        /// <summary>
        /// Inserts a ms_DPPatternD row by calling CreateCommand.
        /// Use this method when inserting multiple ms_DPPatternD rows, as it provide better performance by caching the command object.
        /// </summary>
        /// <param name="myms_DPPatternD">ms_DPPatternD type object containing data to insert.</param>
        /// <param name="command">Command object that can be reused for subsequent inserts.</param>
        /// <returns>True if successful</returns>
        public bool Insert(ms_DPPatternD myms_DPPatternD, ref IDbCommand command)
        {
            // Current alternative of the pattern-value table, fetched on each call.
            var currentAltID = _scenarioManager.GetCurrentAlternative("ms_DPPatternD").AltID;
            if (_dbCopyMode || currentAltID == myms_DPPatternD.AltID)
            {
                // Lazy creation: only a null command causes CreateCommand(ms_DPPatternD), so a
                // command built for another table must not be passed in here.
                if (command == null)
                {
                    command = CreateCommand(myms_DPPatternD);
                }
                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_DPPatternD.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = myms_DPPatternD.AltID;
                ((IDataParameter)command.Parameters["@PatternId"]).Value = myms_DPPatternD.PatternId;
                ((IDataParameter)command.Parameters["@Sqn"]).Value = myms_DPPatternD.Sqn;
                ((IDataParameter)command.Parameters["@Time"]).Value = myms_DPPatternD.Time;
                ((IDataParameter)command.Parameters["@DPValue"]).Value = myms_DPPatternD.DPValue;
                // Inserts one pattern value with its PatternId, Sqn, Time and DPValue.
                command.ExecuteNonQuery();
            }
            else
            {
                // Rows of other alternatives only get their Active value set to 1 under their own
                // AltID.
                SetValueOfAlternative("ms_DPPatternD", myms_DPPatternD.MUID, "Active", 1,
                    myms_DPPatternD.AltID, null);
            }
            // Always true; errors propagate as exceptions.
            return true;
        }

        /// <summary>
        /// Creates a new command object and adds parameters to it but does not set their values.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand(ms_DPPatternD myms_DPPatternD)
        {
            IDbCommand dbCommand = DbConnection.CreateCommand();

            // Seven columns with active fixed at 1. The remaining six placeholders match the
            // parameter names added below and set by Insert(ms_DPPatternD).
            dbCommand.CommandText =
                 string.Format(
                    "INSERT INTO ms_DPPatternD (muid,altid,active,patternid,sqn,time,dpvalue) VALUES (@MUID,@AltID,1,@PatternId,@Sqn,@Time,@DPValue);", GetGeomFromWKBFunction(), SRID, "geometry");

            IDbDataParameter dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MUID";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@AltID";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            // This name is spelled @PatternId, and the lookup in Insert(ms_DPPatternD) uses the
            // same spelling, so the two must change together.
            dataParameter.ParameterName = "@PatternId";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Sqn";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Time";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@DPValue";
            dbCommand.Parameters.Add(dataParameter);

            // Returned with six unset parameters for the caller to fill and execute.
            return dbCommand;
        }

        #endregion ms_DPPatternD --------------------------------------------------------------------------------------------

        #region ms_DPPatternD

        /// <summary>
        /// Batch insert of pattern values as a single multi-row statement; it returns null without
        /// touching the database for an empty sequence.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_DPPatternD, ms_DPPatternD first)
        {
            #region check null
            if (!myms_DPPatternD.Any())
                return null;
            #endregion

            #region set altid
            var dbCommand = DbConnection.CreateCommand();
            var strSql = new StringBuilder();
            var altid = -1;
            // Unless this reports -1, every row is stored under the current pattern-value
            // alternative, whatever AltID it carried.
            altid = _scenarioManager.GetCurrentAlternative("ms_DPPatternD").AltID;
            #endregion

            #region dml
            // Each row binds six parameters plus the constant active 1. Two rows give
            // @MUID0..@DPValue0 and @MUID1..@DPValue1, twelve parameters in all.
            var sqlHead = "INSERT INTO ms_DPPatternD (muid,altid,active,patternid,sqn,time,dpvalue";
            strSql.Append(sqlHead);
            strSql.Append(") VALUES ");

            var i = 0;
            foreach (var mspm in myms_DPPatternD)
            {
                // The cast requires ms_DPPatternD elements; any other type makes ms null.
                var ms = mspm as ms_DPPatternD;
                if (altid != -1)
                    ms.AltID = altid;
                var number = i.ToString(CultureInfo.InvariantCulture);
                strSql.Append("(@MUID" + number + ",@AltID" + number + ",1");
                IDbDataParameter dataParameter;
                #region MUID
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@MUID" + number;
                dataParameter.Value = ms.MUID;
                dbCommand.Parameters.Add(dataParameter);
                #endregion MUID
                #region AltID
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@AltID" + number;
                dataParameter.Value = ms.AltID;
                dbCommand.Parameters.Add(dataParameter);
                #endregion AltID
                #region PatternId

                // PatternId, Sqn, Time and DPValue are appended in column order, each with the
                // same row suffix as its parameter.
                strSql.Append(",@PatternId" + number);
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@PatternId" + number;
                dataParameter.Value = ms.PatternId;
                dbCommand.Parameters.Add(dataParameter);
                #endregion PatternId
                #region Sqn

                strSql.Append(",@Sqn" + number);
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@Sqn" + number;
                dataParameter.Value = ms.Sqn;
                dbCommand.Parameters.Add(dataParameter);
                #endregion Sqn
                #region Time

                strSql.Append(",@Time" + number);
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@Time" + number;
                dataParameter.Value = ms.Time;
                dbCommand.Parameters.Add(dataParameter);
                #endregion Time
                #region DPValue

                strSql.Append(",@DPValue" + number);
                dataParameter = dbCommand.CreateParameter();
                dataParameter.ParameterName = "@DPValue" + number;
                dataParameter.Value = ms.DPValue;
                dbCommand.Parameters.Add(dataParameter);
                #endregion DPValue
                // The trailing comma after each tuple is left for the removal after the loop.
                strSql.Append("),");
                i++;
            }

            // Drops the comma left after the last tuple so the statement ends with a closing
            // parenthesis.
            strSql.Remove(strSql.Length - 1, 1);
            dbCommand.CommandText = strSql.ToString();
            // One execution inserts every row at once.
            dbCommand.ExecuteNonQuery();
            return dbCommand;
            #endregion dml
        }
        #endregion ms_DPPatternD -------------------------------------------------------------------------------------------

        #region ms_DPSchedule

        /// <summary>
        /// Creates a new command object and adds parameters to it but does not set their values.
        /// </summary>
        /// <returns></returns>
        public IDbCommand CreateCommand(ms_DPSchedule myms_DPSchedule)
        {
            // Builds the schedule insert on the shared connection; parameters are added without
            // values for a caller to fill by name.
            IDbCommand dbCommand = DbConnection.CreateCommand();

            // Fifty-six columns: MUID, AltID, the literal active 1, three count fields, seven
            // weekday, thirty-one month-day and twelve month columns. That leaves fifty-five named
            // parameters, each placeholder matching one added below.
            dbCommand.CommandText =
                 string.Format(
                    "INSERT INTO ms_DPSchedule (muid,altid,active,daysno,datesno,monthsno,weekday1,weekday2,weekday3,weekday4,weekday5,weekday6,weekday7,monthday1,monthday2,monthday3,monthday4,monthday5,monthday6,monthday7,monthday8,monthday9,monthday10,monthday11,monthday12,monthday13,monthday14,monthday15,monthday16,monthday17,monthday18,monthday19,monthday20,monthday21,monthday22,monthday23,monthday24,monthday25,monthday26,monthday27,monthday28,monthday29,monthday30,monthday31,month1,month2,month3,month4,month5,month6,month7,month8,month9,month10,month11,month12) VALUES (@MUID,@AltID,1,@DaysNo,@DatesNo,@MonthsNo,@WeekDay1,@WeekDay2,@WeekDay3,@WeekDay4,@WeekDay5,@WeekDay6,@WeekDay7,@MonthDay1,@MonthDay2,@MonthDay3,@MonthDay4,@MonthDay5,@MonthDay6,@MonthDay7,@MonthDay8,@MonthDay9,@MonthDay10,@MonthDay11,@MonthDay12,@MonthDay13,@MonthDay14,@MonthDay15,@MonthDay16,@MonthDay17,@MonthDay18,@MonthDay19,@MonthDay20,@MonthDay21,@MonthDay22,@MonthDay23,@MonthDay24,@MonthDay25,@MonthDay26,@MonthDay27,@MonthDay28,@MonthDay29,@MonthDay30,@MonthDay31,@Month1,@Month2,@Month3,@Month4,@Month5,@Month6,@Month7,@Month8,@Month9,@Month10,@Month11,@Month12);", GetGeomFromWKBFunction(), SRID, "geometry");

            // Parameters are added in the same order as the placeholders, MUID and AltID first.
            IDbDataParameter dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MUID";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@AltID";
            dbCommand.Parameters.Add(dataParameter);

            // DaysNo, DatesNo and MonthsNo come before the weekday, month-day and month groups, as
            // in the column list.
            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@DaysNo";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@DatesNo";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthsNo";
            dbCommand.Parameters.Add(dataParameter);

            // WeekDay1 to WeekDay7 map to weekday1..weekday7.
            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay1";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay2";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay3";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay4";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay5";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay6";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@WeekDay7";
            dbCommand.Parameters.Add(dataParameter);

            // MonthDay1 to MonthDay31 map to monthday1..monthday31, one parameter per calendar day
            // number.
            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay1";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay2";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay3";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay4";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay5";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay6";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay7";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay8";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay9";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay10";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay11";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay12";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay13";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay14";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay15";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay16";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay17";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay18";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay19";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay20";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay21";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay22";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay23";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay24";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay25";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay26";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay27";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay28";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay29";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay30";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@MonthDay31";
            dbCommand.Parameters.Add(dataParameter);

            // Month1 to Month12 complete the list and map to month1..month12.
            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month1";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month2";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month3";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month4";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month5";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month6";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month7";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month8";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month9";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month10";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month11";
            dbCommand.Parameters.Add(dataParameter);

            dataParameter = dbCommand.CreateParameter();
            dataParameter.ParameterName = "@Month12";
            dbCommand.Parameters.Add(dataParameter);

            // The command goes back with all fifty-five parameters unset; every one needs a value
            // before execution.
            return dbCommand;
        }

        #endregion  ms_DPSchedule

        #endregion Pattern
    }
}
