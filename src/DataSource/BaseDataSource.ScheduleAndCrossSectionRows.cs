/*
 * Writes ms_DPSchedule, ms_DPSpecDay and ms_CRS records into their same-named tables through the
 * shared DbConnection, using the same pattern for each table. MultiInsert turns a whole batch into
 * one parameterised multi-row INSERT, stamps every row with the current scenario alternative's
 * AltID, and runs it at once. Insert handles a single record and works in one of two ways. When
 * copy mode is on, or the record already belongs to the current alternative, it fills a reusable
 * command and runs it; that command is built on first use by CreateCommand and handed back through
 * the ref argument. Otherwise it only marks the record active in its own alternative through
 * SetValueOfAlternative.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    partial class BaseDataSource
    {
        #region ms_DPSchedule

        /// <summary>
        /// Do Multi insert for ms_DPSchedule.
        /// </summary>
        /// <param name="myms_DPSchedule">The objects.</param>
        /// <param name="first">One to get the command.</param>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_DPSchedule, DataTypes.ms_DPSchedule first)
        {
            // An empty batch returns null before any command is created or the database is
            // touched, so callers must handle a null result. Any() enumerates the sequence here
            // and the foreach enumerates it again, so the argument should be a sequence that can
            // be read more than once.
            if (!myms_DPSchedule.Any())
                return null;
            // One command holds every parameter of every row, so its parameter count is the batch
            // size times 55 (MUID, AltID and 53 data fields per ms_DPSchedule row). For example,
            // ten rows give 550 parameters.
            var command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            // -1 is the value the loop treats as "no override". It is replaced on the next line
            // before it is ever read.
            var altId = -1;
            
            // The current alternative for ms_DPSchedule is looked up once per batch. Every row
            // therefore receives the same AltID, unless that AltID is itself -1.
            altId = _scenarioManager.GetCurrentAlternative("ms_DPSchedule").AltID;
            // The column order fixes the order of each VALUES tuple built below: muid, altid,
            // active, then the data fields. The list is left open here and closed by the next
            // append.
            string cmd = "INSERT INTO ms_DPSchedule (muid,altid,active,daysno,datesno,monthsno,weekday1,weekday2,weekday3,weekday4,weekday5,weekday6,weekday7,monthday1,monthday2,monthday3,monthday4,monthday5,monthday6,monthday7,monthday8,monthday9,monthday10,monthday11,monthday12,monthday13,monthday14,monthday15,monthday16,monthday17,monthday18,monthday19,monthday20,monthday21,monthday22,monthday23,monthday24,monthday25,monthday26,monthday27,monthday28,monthday29,monthday30,monthday31,month1,month2,month3,month4,month5,month6,month7,month8,month9,month10,month11,month12";
            sb.Append(cmd);
            sb.Append(") VALUES ");

            // i is the zero-based row index, and its digits are appended to each parameter name of
            // that row. Row 0 binds @MUID0 and row 1 binds @MUID1.
            int i = 0;
            foreach (var mu in myms_DPSchedule)
            {
                // Every item must be an ms_DPSchedule instance. The as-cast yields null for any
                // other type, and the first property read on data would then throw.
                var data = mu as DataTypes.ms_DPSchedule;
                // When the current alternative has an AltID other than -1, it is written onto the
                // caller's own object. After the call the passed-in records carry that AltID,
                // which is also what gets bound below. With -1, each row keeps its own AltID.
                if (altId != -1)
                {
                    data.AltID = altId;
                }
                
                // InvariantCulture keeps the index as plain digits whatever the thread culture is.
                // This keeps the names in the SQL text identical to the names given to the
                // parameters.
                var x = i.ToString(CultureInfo.InvariantCulture);

                // Opens the row tuple with the MUID and AltID placeholders, followed by the
                // literal 1 for the active column. Every later placeholder in the row must follow
                // the column list's order.
                sb.Append("(@MUID" + x + ",@AltID" + x+ ",1");
            // Each placeholder appended to the text is paired with a parameter of exactly the same
            // name holding the record's value. Adding one without the other leaves an unbound
            // placeholder or a parameter the statement never uses.
            var param = command.CreateParameter();
            param.ParameterName = "@MUID" + x;
            param.Value = data.MUID;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID" + x;
            param.Value = data.AltID;
            command.Parameters.Add(param);
            // From here each field repeats the same two steps, appending the placeholder and then
            // adding its parameter, in column-list order. The order is DaysNo, DatesNo, MonthsNo,
            // seven WeekDay fields, 31 MonthDay fields and 12 Month fields.
            sb.Append(",@DaysNo"+x);
            param = command.CreateParameter();
            param.ParameterName = "@DaysNo" + x;
            param.Value = data.DaysNo;
            command.Parameters.Add(param);
            sb.Append(",@DatesNo"+x);
            param = command.CreateParameter();
            param.ParameterName = "@DatesNo" + x;
            param.Value = data.DatesNo;
            command.Parameters.Add(param);
            sb.Append(",@MonthsNo"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthsNo" + x;
            param.Value = data.MonthsNo;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay1"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay1" + x;
            param.Value = data.WeekDay1;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay2"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay2" + x;
            param.Value = data.WeekDay2;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay3"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay3" + x;
            param.Value = data.WeekDay3;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay4"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay4" + x;
            param.Value = data.WeekDay4;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay5"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay5" + x;
            param.Value = data.WeekDay5;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay6"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay6" + x;
            param.Value = data.WeekDay6;
            command.Parameters.Add(param);
            sb.Append(",@WeekDay7"+x);
            param = command.CreateParameter();
            param.ParameterName = "@WeekDay7" + x;
            param.Value = data.WeekDay7;
            command.Parameters.Add(param);
            // The 31 MonthDay placeholders follow the seven WeekDay ones, matching monthday1 to
            // monthday31 in the column list.
            sb.Append(",@MonthDay1"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay1" + x;
            param.Value = data.MonthDay1;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay2"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay2" + x;
            param.Value = data.MonthDay2;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay3"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay3" + x;
            param.Value = data.MonthDay3;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay4"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay4" + x;
            param.Value = data.MonthDay4;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay5"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay5" + x;
            param.Value = data.MonthDay5;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay6"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay6" + x;
            param.Value = data.MonthDay6;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay7"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay7" + x;
            param.Value = data.MonthDay7;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay8"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay8" + x;
            param.Value = data.MonthDay8;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay9"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay9" + x;
            param.Value = data.MonthDay9;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay10"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay10" + x;
            param.Value = data.MonthDay10;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay11"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay11" + x;
            param.Value = data.MonthDay11;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay12"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay12" + x;
            param.Value = data.MonthDay12;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay13"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay13" + x;
            param.Value = data.MonthDay13;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay14"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay14" + x;
            param.Value = data.MonthDay14;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay15"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay15" + x;
            param.Value = data.MonthDay15;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay16"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay16" + x;
            param.Value = data.MonthDay16;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay17"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay17" + x;
            param.Value = data.MonthDay17;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay18"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay18" + x;
            param.Value = data.MonthDay18;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay19"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay19" + x;
            param.Value = data.MonthDay19;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay20"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay20" + x;
            param.Value = data.MonthDay20;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay21"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay21" + x;
            param.Value = data.MonthDay21;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay22"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay22" + x;
            param.Value = data.MonthDay22;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay23"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay23" + x;
            param.Value = data.MonthDay23;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay24"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay24" + x;
            param.Value = data.MonthDay24;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay25"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay25" + x;
            param.Value = data.MonthDay25;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay26"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay26" + x;
            param.Value = data.MonthDay26;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay27"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay27" + x;
            param.Value = data.MonthDay27;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay28"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay28" + x;
            param.Value = data.MonthDay28;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay29"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay29" + x;
            param.Value = data.MonthDay29;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay30"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay30" + x;
            param.Value = data.MonthDay30;
            command.Parameters.Add(param);
            sb.Append(",@MonthDay31"+x);
            param = command.CreateParameter();
            param.ParameterName = "@MonthDay31" + x;
            param.Value = data.MonthDay31;
            command.Parameters.Add(param);
            // Month1 to Month12 are the last twelve values of the tuple, matching the last twelve
            // columns of the list.
            sb.Append(",@Month1"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month1" + x;
            param.Value = data.Month1;
            command.Parameters.Add(param);
            sb.Append(",@Month2"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month2" + x;
            param.Value = data.Month2;
            command.Parameters.Add(param);
            sb.Append(",@Month3"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month3" + x;
            param.Value = data.Month3;
            command.Parameters.Add(param);
            sb.Append(",@Month4"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month4" + x;
            param.Value = data.Month4;
            command.Parameters.Add(param);
            sb.Append(",@Month5"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month5" + x;
            param.Value = data.Month5;
            command.Parameters.Add(param);
            sb.Append(",@Month6"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month6" + x;
            param.Value = data.Month6;
            command.Parameters.Add(param);
            sb.Append(",@Month7"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month7" + x;
            param.Value = data.Month7;
            command.Parameters.Add(param);
            sb.Append(",@Month8"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month8" + x;
            param.Value = data.Month8;
            command.Parameters.Add(param);
            sb.Append(",@Month9"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month9" + x;
            param.Value = data.Month9;
            command.Parameters.Add(param);
            sb.Append(",@Month10"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month10" + x;
            param.Value = data.Month10;
            command.Parameters.Add(param);
            sb.Append(",@Month11"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month11" + x;
            param.Value = data.Month11;
            command.Parameters.Add(param);
            sb.Append(",@Month12"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Month12" + x;
            param.Value = data.Month12;
            command.Parameters.Add(param);
                // Closes the tuple with a comma that separates it from the next row. For two rows
                // the text reads "VALUES (@MUID0,@AltID0,1,...),(@MUID1,@AltID1,1,...)," before
                // the trim below.
                sb.Append("),");

                // The index advances only after all of this row's parameters are named, so each
                // row's names carry its own index.
                i++;
            }
            // Removes the comma left by the final row. This relies on the early return above,
            // which guarantees at least one tuple was appended.
            sb.Remove(sb.Length - 1, 1);
            // The text is assigned only after the loop, because the parameter set and the VALUES
            // list are built together row by row.
            command.CommandText = sb.ToString();

            // The batch runs immediately as a single statement. The method then returns the
            // already executed command with its text and parameters still attached.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Insert data into database.
        /// </summary>
        /// <param name="myms_DPSchedule">Object to insert into database.</param>
        public bool Insert(DataTypes.ms_DPSchedule myms_DPSchedule, ref IDbCommand command)
        {
            // A record belongs to the current scenario when its AltID equals the current
            // alternative's AltID for ms_DPSchedule. Unlike MultiInsert, this lookup runs on every
            // call.
            bool isAltIdCorrect = _scenarioManager.GetCurrentAlternative("ms_DPSchedule").AltID == myms_DPSchedule.AltID;

            // Copy mode skips the alternative check, so records are written with whatever AltID
            // they carry. Outside copy mode, a record from another alternative is not inserted as
            // a new row.
            if (_dbCopyMode || isAltIdCorrect)
            {
                // The command is built only when the caller passes null, and it is handed back
                // through ref. Passing the same variable to later calls reuses the command so that
                // only the values change between runs; passing null every time rebuilds it on each
                // call.
                if (command == null)
                {
                    // The assignments below look up parameters by name, so they depend on the
                    // CreateCommand overload for ms_DPSchedule supplying exactly these names. A
                    // command built for another record type has different names, so one ref
                    // variable should not be shared across the three types.
                    command = this.CreateCommand(myms_DPSchedule);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_DPSchedule.MUID;
((IDataParameter)command.Parameters["@AltID"]).Value = myms_DPSchedule.AltID;
((IDataParameter)command.Parameters["@DaysNo"]).Value = myms_DPSchedule.DaysNo;
((IDataParameter)command.Parameters["@DatesNo"]).Value = myms_DPSchedule.DatesNo;
((IDataParameter)command.Parameters["@MonthsNo"]).Value = myms_DPSchedule.MonthsNo;
((IDataParameter)command.Parameters["@WeekDay1"]).Value = myms_DPSchedule.WeekDay1;
((IDataParameter)command.Parameters["@WeekDay2"]).Value = myms_DPSchedule.WeekDay2;
((IDataParameter)command.Parameters["@WeekDay3"]).Value = myms_DPSchedule.WeekDay3;
((IDataParameter)command.Parameters["@WeekDay4"]).Value = myms_DPSchedule.WeekDay4;
((IDataParameter)command.Parameters["@WeekDay5"]).Value = myms_DPSchedule.WeekDay5;
((IDataParameter)command.Parameters["@WeekDay6"]).Value = myms_DPSchedule.WeekDay6;
((IDataParameter)command.Parameters["@WeekDay7"]).Value = myms_DPSchedule.WeekDay7;
((IDataParameter)command.Parameters["@MonthDay1"]).Value = myms_DPSchedule.MonthDay1;
((IDataParameter)command.Parameters["@MonthDay2"]).Value = myms_DPSchedule.MonthDay2;
((IDataParameter)command.Parameters["@MonthDay3"]).Value = myms_DPSchedule.MonthDay3;
((IDataParameter)command.Parameters["@MonthDay4"]).Value = myms_DPSchedule.MonthDay4;
((IDataParameter)command.Parameters["@MonthDay5"]).Value = myms_DPSchedule.MonthDay5;
((IDataParameter)command.Parameters["@MonthDay6"]).Value = myms_DPSchedule.MonthDay6;
((IDataParameter)command.Parameters["@MonthDay7"]).Value = myms_DPSchedule.MonthDay7;
((IDataParameter)command.Parameters["@MonthDay8"]).Value = myms_DPSchedule.MonthDay8;
((IDataParameter)command.Parameters["@MonthDay9"]).Value = myms_DPSchedule.MonthDay9;
((IDataParameter)command.Parameters["@MonthDay10"]).Value = myms_DPSchedule.MonthDay10;
((IDataParameter)command.Parameters["@MonthDay11"]).Value = myms_DPSchedule.MonthDay11;
((IDataParameter)command.Parameters["@MonthDay12"]).Value = myms_DPSchedule.MonthDay12;
((IDataParameter)command.Parameters["@MonthDay13"]).Value = myms_DPSchedule.MonthDay13;
((IDataParameter)command.Parameters["@MonthDay14"]).Value = myms_DPSchedule.MonthDay14;
((IDataParameter)command.Parameters["@MonthDay15"]).Value = myms_DPSchedule.MonthDay15;
((IDataParameter)command.Parameters["@MonthDay16"]).Value = myms_DPSchedule.MonthDay16;
((IDataParameter)command.Parameters["@MonthDay17"]).Value = myms_DPSchedule.MonthDay17;
((IDataParameter)command.Parameters["@MonthDay18"]).Value = myms_DPSchedule.MonthDay18;
((IDataParameter)command.Parameters["@MonthDay19"]).Value = myms_DPSchedule.MonthDay19;
((IDataParameter)command.Parameters["@MonthDay20"]).Value = myms_DPSchedule.MonthDay20;
((IDataParameter)command.Parameters["@MonthDay21"]).Value = myms_DPSchedule.MonthDay21;
((IDataParameter)command.Parameters["@MonthDay22"]).Value = myms_DPSchedule.MonthDay22;
((IDataParameter)command.Parameters["@MonthDay23"]).Value = myms_DPSchedule.MonthDay23;
((IDataParameter)command.Parameters["@MonthDay24"]).Value = myms_DPSchedule.MonthDay24;
((IDataParameter)command.Parameters["@MonthDay25"]).Value = myms_DPSchedule.MonthDay25;
((IDataParameter)command.Parameters["@MonthDay26"]).Value = myms_DPSchedule.MonthDay26;
((IDataParameter)command.Parameters["@MonthDay27"]).Value = myms_DPSchedule.MonthDay27;
((IDataParameter)command.Parameters["@MonthDay28"]).Value = myms_DPSchedule.MonthDay28;
((IDataParameter)command.Parameters["@MonthDay29"]).Value = myms_DPSchedule.MonthDay29;
((IDataParameter)command.Parameters["@MonthDay30"]).Value = myms_DPSchedule.MonthDay30;
((IDataParameter)command.Parameters["@MonthDay31"]).Value = myms_DPSchedule.MonthDay31;
((IDataParameter)command.Parameters["@Month1"]).Value = myms_DPSchedule.Month1;
((IDataParameter)command.Parameters["@Month2"]).Value = myms_DPSchedule.Month2;
((IDataParameter)command.Parameters["@Month3"]).Value = myms_DPSchedule.Month3;
((IDataParameter)command.Parameters["@Month4"]).Value = myms_DPSchedule.Month4;
((IDataParameter)command.Parameters["@Month5"]).Value = myms_DPSchedule.Month5;
((IDataParameter)command.Parameters["@Month6"]).Value = myms_DPSchedule.Month6;
((IDataParameter)command.Parameters["@Month7"]).Value = myms_DPSchedule.Month7;
((IDataParameter)command.Parameters["@Month8"]).Value = myms_DPSchedule.Month8;
((IDataParameter)command.Parameters["@Month9"]).Value = myms_DPSchedule.Month9;
((IDataParameter)command.Parameters["@Month10"]).Value = myms_DPSchedule.Month10;
((IDataParameter)command.Parameters["@Month11"]).Value = myms_DPSchedule.Month11;
((IDataParameter)command.Parameters["@Month12"]).Value = myms_DPSchedule.Month12;
                // Inserts one row with the values just assigned. Every parameter is overwritten
                // before each run, so no field carries over from the previously inserted record on
                // a reused command.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("ms_DPSchedule", myms_DPSchedule.MUID,"Active", 1,myms_DPSchedule.AltID, null);
            // In the other branch, SetValueOfAlternative sets Active to 1 for this MUID under the
            // record's own AltID instead of inserting a row. Both branches return true, so a
            // failure can only reach the caller as an exception.
            return true;
        }


        #endregion ms_DPSchedule

        #region ms_DPSpecDay

        /// <summary>
        /// Create a pre-populated command for insert.
        /// </summary>
        /// <param name="myms_DPSpecDay">Object for which to create command.</param>
        public IDbCommand CreateCommand(DataTypes.ms_DPSpecDay myms_DPSpecDay)
        {
            // Builds the reusable single-row command that the ms_DPSpecDay Insert creates on its
            // first call. The parameters get names but no values; Insert assigns the values before
            // each execution.
            var command = DbConnection.CreateCommand();

            // The active column is written as the literal 1. The other five values come from the
            // named parameters added below.
            command.CommandText = string.Format("INSERT INTO ms_DPSpecDay (muid,altid,active,typeno,dpweekdayno,dpdate) VALUES (@MUID,@AltID,1,@TypeNo,@DPWeekDayNo,@DPDate);", GetGeomFromWKBFunction(), SRID, "geometry");
            // Insert sets these parameters by name, so renaming any of them here must be matched
            // by the same rename in Insert's lookups.
            var param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TypeNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@DPWeekDayNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@DPDate";
            command.Parameters.Add(param);

            // Nothing is executed here; the command only receives its text and its unset
            // parameters.
            return command;
        }

        /// <summary>
        /// Do Multi insert for ms_DPSpecDay.
        /// </summary>
        /// <param name="myms_DPSpecDay">The objects.</param>
        /// <param name="first">One to get the command.</param>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_DPSpecDay, DataTypes.ms_DPSpecDay first)
        {
            // As with the schedule batch, an empty sequence returns null and touches nothing.
            if (!myms_DPSpecDay.Any())
                return null;
            // Each row contributes five parameters to this single command: MUID, AltID, TypeNo,
            // DPWeekDayNo and DPDate.
            var command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            var altId = -1;
            
            // One lookup per batch, so every row shares the current ms_DPSpecDay alternative's
            // AltID unless that AltID is -1.
            altId = _scenarioManager.GetCurrentAlternative("ms_DPSpecDay").AltID;
            // The column order fixes the tuple order: muid, altid, active, typeno, dpweekdayno,
            // dpdate.
            string cmd = "INSERT INTO ms_DPSpecDay (muid,altid,active,typeno,dpweekdayno,dpdate";
            sb.Append(cmd);
            sb.Append(") VALUES ");

            int i = 0;
            foreach (var mu in myms_DPSpecDay)
            {
                // Items must be ms_DPSpecDay instances; any other type becomes null here.
                var data = mu as DataTypes.ms_DPSpecDay;
                // Overwrites the AltID on the caller's object, so the passed-in records carry the
                // alternative's AltID after the call.
                if (altId != -1)
                {
                    data.AltID = altId;
                }
                
                // The row index in invariant digits becomes the suffix of every parameter name in
                // this row.
                var x = i.ToString(CultureInfo.InvariantCulture);

                // Starts the tuple with the row's MUID and AltID placeholders and the literal
                // active value 1.
                sb.Append("(@MUID" + x + ",@AltID" + x+ ",1");
            var param = command.CreateParameter();
            param.ParameterName = "@MUID" + x;
            param.Value = data.MUID;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID" + x;
            param.Value = data.AltID;
            command.Parameters.Add(param);
            // TypeNo, DPWeekDayNo and DPDate follow in column order, each appended to the text and
            // added as a parameter under the same suffixed name.
            sb.Append(",@TypeNo"+x);
            param = command.CreateParameter();
            param.ParameterName = "@TypeNo" + x;
            param.Value = data.TypeNo;
            command.Parameters.Add(param);
            sb.Append(",@DPWeekDayNo"+x);
            param = command.CreateParameter();
            param.ParameterName = "@DPWeekDayNo" + x;
            param.Value = data.DPWeekDayNo;
            command.Parameters.Add(param);
            sb.Append(",@DPDate"+x);
            param = command.CreateParameter();
            param.ParameterName = "@DPDate" + x;
            param.Value = data.DPDate;
            command.Parameters.Add(param);
                // The trailing comma joins this tuple to the next one; the comma after the last
                // tuple is trimmed after the loop.
                sb.Append("),");

                // Incremented last, so the next row's names get the next suffix.
                i++;
            }
            // Removes the final row's trailing comma, relying on the early return for at least one
            // row.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();

            // Runs the whole batch as one statement and returns the command already executed.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Insert data into database.
        /// </summary>
        /// <param name="myms_DPSpecDay">Object to insert into database.</param>
        public bool Insert(DataTypes.ms_DPSpecDay myms_DPSpecDay, ref IDbCommand command)
        {
            // Compares the record's AltID with the current ms_DPSpecDay alternative, fetched fresh
            // on each call.
            bool isAltIdCorrect = _scenarioManager.GetCurrentAlternative("ms_DPSpecDay").AltID == myms_DPSpecDay.AltID;

            // In copy mode every record is inserted as it stands. Otherwise only records of the
            // current alternative are inserted.
            if (_dbCopyMode || isAltIdCorrect)
            {
                // The cached command from an earlier call is reused when the caller passes it
                // back; only a null triggers CreateCommand.
                if (command == null)
                {
                    // The ms_DPSpecDay overload above supplies exactly the five names looked up
                    // next.
                    command = this.CreateCommand(myms_DPSpecDay);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_DPSpecDay.MUID;
((IDataParameter)command.Parameters["@AltID"]).Value = myms_DPSpecDay.AltID;
((IDataParameter)command.Parameters["@TypeNo"]).Value = myms_DPSpecDay.TypeNo;
((IDataParameter)command.Parameters["@DPWeekDayNo"]).Value = myms_DPSpecDay.DPWeekDayNo;
((IDataParameter)command.Parameters["@DPDate"]).Value = myms_DPSpecDay.DPDate;
                // Inserts one ms_DPSpecDay row with the values just copied onto the reused
                // parameters.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("ms_DPSpecDay", myms_DPSpecDay.MUID,"Active", 1,myms_DPSpecDay.AltID, null);
            // A record outside the current alternative is only reactivated through
            // SetValueOfAlternative, yet the method still returns true.
            return true;
        }


        #endregion ms_DPSpecDay

        #region ms_CRS

        /// <summary>
        /// Create a pre-populated command for insert.
        /// </summary>
        /// <param name="myms_CRS">Object for which to create command.</param>
        public IDbCommand CreateCommand(DataTypes.ms_CRS myms_CRS)
        {
            // Builds the reusable single-row insert for ms_CRS. Insert fills its values later by
            // parameter name.
            var command = DbConnection.CreateCommand();

            // The active column is written as the literal 1. TypeNo, AllowRecalculation and
            // Description are bound from parameters, so text such as quotes or commas in
            // Description is sent as a value and does not alter the SQL.
            command.CommandText = string.Format("INSERT INTO ms_CRS (muid,altid,active,typeno,allowrecalculation,description) VALUES (@MUID,@AltID,1,@TypeNo,@AllowRecalculation,@Description);", GetGeomFromWKBFunction(), SRID, "geometry");
            // The five names added here must match both the placeholders in the text above and the
            // lookups in the ms_CRS Insert.
            var param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TypeNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AllowRecalculation";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Description";
            command.Parameters.Add(param);

            // The command is returned unexecuted; its parameters hold no values until Insert sets
            // them.
            return command;
        }

        /// <summary>
        /// Do Multi insert for ms_CRS.
        /// </summary>
        /// <param name="myms_CRS">The objects.</param>
        /// <param name="first">One to get the command.</param>
        public IDbCommand MultiInsert(IEnumerable<IMUData> myms_CRS, DataTypes.ms_CRS first)
        {
            // An empty batch returns null without creating a command.
            if (!myms_CRS.Any())
                return null;
            // Every row adds five parameters to this one command: MUID, AltID, TypeNo,
            // AllowRecalculation and Description.
            var command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            var altId = -1;
            
            // The current ms_CRS alternative is read once and applied to every row unless its
            // AltID is -1.
            altId = _scenarioManager.GetCurrentAlternative("ms_CRS").AltID;
            // The tuple order must follow these columns: muid, altid, active, typeno,
            // allowrecalculation, description.
            string cmd = "INSERT INTO ms_CRS (muid,altid,active,typeno,allowrecalculation,description";
            sb.Append(cmd);
            sb.Append(") VALUES ");

            int i = 0;
            foreach (var mu in myms_CRS)
            {
                // Items must be ms_CRS instances; any other type is null after the as-cast.
                var data = mu as DataTypes.ms_CRS;
                if (altId != -1)
                {
                    // Writes the alternative's AltID back onto the caller's record as well as into
                    // the SQL.
                    data.AltID = altId;
                }
                
                // Index digits in invariant form give this row its parameter-name suffix, for
                // example @Description2 for the third row.
                var x = i.ToString(CultureInfo.InvariantCulture);

                // Opens the row with its suffixed MUID and AltID placeholders and the literal
                // active value 1.
                sb.Append("(@MUID" + x + ",@AltID" + x+ ",1");
            var param = command.CreateParameter();
            param.ParameterName = "@MUID" + x;
            param.Value = data.MUID;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID" + x;
            param.Value = data.AltID;
            command.Parameters.Add(param);
            // The three data fields follow in column order, each placeholder paired with a
            // same-named parameter.
            sb.Append(",@TypeNo"+x);
            param = command.CreateParameter();
            param.ParameterName = "@TypeNo" + x;
            param.Value = data.TypeNo;
            command.Parameters.Add(param);
            sb.Append(",@AllowRecalculation"+x);
            param = command.CreateParameter();
            param.ParameterName = "@AllowRecalculation" + x;
            param.Value = data.AllowRecalculation;
            command.Parameters.Add(param);
            sb.Append(",@Description"+x);
            param = command.CreateParameter();
            param.ParameterName = "@Description" + x;
            param.Value = data.Description;
            command.Parameters.Add(param);
                // Each tuple ends in a comma that separates it from the next row.
                sb.Append("),");

                // Advanced after the row is complete, keeping the suffixes aligned with row
                // positions.
                i++;
            }
            // Drops the last row's trailing comma so the statement ends at the closing
            // parenthesis.
            sb.Remove(sb.Length - 1, 1);
            command.CommandText = sb.ToString();

            // Sends every ms_CRS row in one statement and returns the executed command.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Insert data into database.
        /// </summary>
        /// <param name="myms_CRS">Object to insert into database.</param>
        public bool Insert(DataTypes.ms_CRS myms_CRS, ref IDbCommand command)
        {
            // The record counts as current when its AltID equals the ms_CRS alternative's AltID at
            // the time of this call.
            bool isAltIdCorrect = _scenarioManager.GetCurrentAlternative("ms_CRS").AltID == myms_CRS.AltID;

            // Copy mode inserts regardless of AltID. Otherwise, a mismatched record takes the
            // reactivation branch below instead of being inserted.
            if (_dbCopyMode || isAltIdCorrect)
            {
                // Creates the command once per ref variable; the caller keeps it for the following
                // ms_CRS records.
                if (command == null)
                {
                    // The ms_CRS CreateCommand above supplies the parameter names assigned next.
                    command = this.CreateCommand(myms_CRS);
                }

                ((IDataParameter)command.Parameters["@MUID"]).Value = myms_CRS.MUID;
((IDataParameter)command.Parameters["@AltID"]).Value = myms_CRS.AltID;
((IDataParameter)command.Parameters["@TypeNo"]).Value = myms_CRS.TypeNo;
((IDataParameter)command.Parameters["@AllowRecalculation"]).Value = myms_CRS.AllowRecalculation;
((IDataParameter)command.Parameters["@Description"]).Value = myms_CRS.Description;
                // Inserts one ms_CRS row; all five values were just overwritten, so nothing from a
                // previous row remains.
                command.ExecuteNonQuery();
            }
            else
                SetValueOfAlternative("ms_CRS", myms_CRS.MUID,"Active", 1,myms_CRS.AltID, null);
            // The return value is true on both paths; only an exception signals that the insert or
            // the reactivation did not happen.
            return true;
        }


        #endregion ms_CRS
    }
}
