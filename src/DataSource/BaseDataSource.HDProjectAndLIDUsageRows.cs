/*
 * Builds parameterized INSERT commands that write msm_HDProject and msm_LIDusage rows through the
 * shared DbConnection. msm_HDProject rows can be written in two ways. CreateCommand prepares a
 * reusable single-row command whose parameters have names but no values, and Insert fills and runs
 * it once per row, creating it on first use and handing it back through a ref argument.
 * MultiInsert instead emits one multi-row VALUES statement with index-suffixed parameter names and
 * runs it at once. Both write paths consult _scenarioManager for the current alternative of the
 * msm_HDProject table, and every statement writes the active column as the literal 1.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    #region BaseDataSource

    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Returns an unexecuted INSERT for msm_HDProject with one named parameter per value
        /// placeholder and no values set; Insert assigns every value by name before each execution,
        /// so the same command can serve many rows in turn.
        /// </summary>
        public IDbCommand CreateCommand(msm_HDProject mymsm_HDProject)
        {
            // The command is bound to DbConnection; no transaction is assigned here.
            IDbCommand command = DbConnection.CreateCommand();
            // The column list has 42 entries but VALUES only 41 placeholders, because active is
            // written as the constant 1; each placeholder must match a ParameterName added below
            // exactly, and columns and values must stay in the same order since the database pairs
            // them by position.
            command.CommandText = string.Format("INSERT INTO msm_HDProject (muid,altid,active,scenarioid,description,activeproject,crffileno,crffilename,rtccomputationno,ltsno,generatejoblistno,mjlfilename,adcomputationno,wqcomputationno,stcomputationno,gradedsedimentno,elcomputationno,elintegrationno,computationbegin,computationend,timesteptype,dtfixedsec,dtminsec,dtmaxsec,dtincreasefactor,adpnetworkfileno,adpfilename,hdhotstartno,hdhotstartfilename,hdhotstartdatetime,adhotstartno,adhotstartfilename,adhotstartdatetime,summaryid,hdoutputno,hdfolderpath,hdname,useroutputno,useroutputselectionid,dtsavehour,dtsavemin,dtsavesec) VALUES (@MUID,@AltID,1,@ScenarioID,@Description,@ActiveProject,@CRFFileNo,@CRFFileName,@RTCComputationNo,@LTSNo,@GenerateJobListNo,@MJLFileName,@ADComputationNo,@WQComputationNo,@STComputationNo,@GradedSedimentNo,@ELComputationNo,@ELIntegrationNo,@ComputationBegin,@ComputationEnd,@TimeStepType,@DtFixedSec,@DtMinSec,@DtMaxSec,@DtIncreaseFactor,@ADPNetworkFileNo,@ADPFileName,@HDHotStartNo,@HDHotStartFileName,@HDHotStartDateTime,@ADHotStartNo,@ADHotStartFileName,@ADHotStartDateTime,@SummaryID,@HDOutputNo,@HDFolderPath,@HDName,@UserOutputNo,@UserOutputSelectionID,@DtSaveHour,@DtSaveMin,@DtSaveSec);",
                                    GetGeomFromWKBFunction(),
                                    SRID,
                                "geometry");
            // Each block creates a parameter, names it and adds it to the collection; values stay
            // unset until Insert looks them up by name.
            IDbDataParameter mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@MUID";
            command.Parameters.Add(mUIDParameter);


            // The same local is reassigned for every new parameter; the collection keeps each
            // earlier one, so reusing the variable loses nothing and its name says nothing about
            // which parameter it currently holds.
            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@AltID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ScenarioID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@Description";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ActiveProject";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@CRFFileNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@CRFFileName";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@RTCComputationNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@LTSNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@GenerateJobListNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@MJLFileName";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ADComputationNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@WQComputationNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@STComputationNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@GradedSedimentNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ELComputationNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ELIntegrationNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ComputationBegin";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ComputationEnd";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@TimeStepType";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtFixedSec";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtMinSec";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtMaxSec";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtIncreaseFactor";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ADPNetworkFileNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ADPFileName";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@HDHotStartNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@HDHotStartFileName";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@HDHotStartDateTime";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ADHotStartNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ADHotStartFileName";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ADHotStartDateTime";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@SummaryID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@HDOutputNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@HDFolderPath";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@HDName";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@UserOutputNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@UserOutputSelectionID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtSaveHour";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtSaveMin";
            command.Parameters.Add(mUIDParameter);


            // DtSaveSec is the last of the 41 parameters; a column added to the INSERT text needs
            // a matching block here and a matching assignment in Insert, or its placeholder has no
            // bound parameter.
            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@DtSaveSec";
            command.Parameters.Add(mUIDParameter);
            // Returned without being executed; the caller owns the command, and Insert keeps it
            // through its ref argument across rows.
            return command;
        }

        #region msm_HDProject Insert and Rewrite to Db

        /// <summary>
        /// Inserts every element of mymsm_HDProject in a single statement and returns the executed
        /// command, or null for an empty sequence, in which case no command is created and nothing
        /// runs. Unless the scenario manager reports -1, each element's AltID is first overwritten
        /// with the current alternative, so the batch is written under that alternative rather than
        /// the rows' own.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_HDProject, msm_HDProject first)
        {
            // Checked before any SQL is built; with no rows, removing the last character below
            // would only strip the space after VALUES, leaving text that ends in "VALUES" with no
            // row tuples.
            if (!mymsm_HDProject.Any())
            {
                return null;
            }
            // Created before the SQL text exists because the loop adds parameters to it while
            // writing each placeholder; CommandText is assigned only after the loop.
            IDbCommand command = DbConnection.CreateCommand();
            var sb = new StringBuilder();
            // -1 is the marker checked inside the loop; the next line replaces it straight away,
            // so rows keep their own AltID only when GetCurrentAlternative itself reports -1.
            var currentAltId = -1;

            // Looked up once per call, so every row in the batch gets the same alternative.
            currentAltId = _scenarioManager.GetCurrentAlternative("msm_HDProject").AltID;

            // Same column list as CreateCommand, left open so the closing parenthesis and VALUES
            // can be appended next; the third value of each row tuple is the literal 1 for active.
            var sql = "INSERT INTO msm_HDProject (muid,altid,active,scenarioid,description,activeproject,crffileno,crffilename,rtccomputationno,ltsno,generatejoblistno,mjlfilename,adcomputationno,wqcomputationno,stcomputationno,gradedsedimentno,elcomputationno,elintegrationno,computationbegin,computationend,timesteptype,dtfixedsec,dtminsec,dtmaxsec,dtincreasefactor,adpnetworkfileno,adpfilename,hdhotstartno,hdhotstartfilename,hdhotstartdatetime,adhotstartno,adhotstartfilename,adhotstartdatetime,summaryid,hdoutputno,hdfolderpath,hdname,useroutputno,useroutputselectionid,dtsavehour,dtsavemin,dtsavesec";
            sb.Append(sql);
            sb.Append(") VALUES ");
            // i numbers the rows from 0 and is appended to every parameter name to keep names
            // unique within the one command; e.g. the first row binds @MUID0 and @AltID0, the
            // second @MUID1 and @AltID1.
            int i = 0;
            foreach (IMUData mydata in mymsm_HDProject)
            {
                // Each element must be an msm_HDProject; for anything else the as-cast gives null
                // and the next member access throws NullReferenceException, after earlier rows'
                // parameters were added but before anything is executed.
                var data = mydata as msm_HDProject;
                // This changes the caller's object itself, so after the call every inserted
                // msm_HDProject reports the current alternative's AltID.
                if (currentAltId != -1)
                {
                    data.AltID = currentAltId;
                }

                // InvariantCulture keeps the suffix as plain digits whatever the thread's culture,
                // so the names on the parameters always match the placeholders written into the
                // SQL text.
                string count = i.ToString(CultureInfo.InvariantCulture);
                // Opens the row tuple; the literal 1 fills the active column, which is why each
                // row has 41 parameters for 42 columns.
                sb.Append("(@MUID" + count + ",@AltID" + count + ",1");
                // Every value follows the same steps: the placeholder goes into the SQL text, then
                // a parameter with the identical suffixed name is created, given the value from
                // data and added; text and parameter must be written together or the statement
                // refers to a name that has no parameter.
                var param = command.CreateParameter();
                param.ParameterName = "@MUID" + count;
                // MUID is taken from the element unchanged, while the AltID below already holds
                // the overwritten value when currentAltId is not -1.
                param.Value = data.MUID;
                command.Parameters.Add(param);

                param = command.CreateParameter();
                param.ParameterName = "@AltID" + count;
                param.Value = data.AltID;
                command.Parameters.Add(param);
                // From here on the placeholder is appended just before its parameter is built; the
                // order of these appends decides the column each value lands in, so it must follow
                // the column list in sql exactly.
                sb.Append(",@ScenarioID" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ScenarioID" + count;
                param.Value = data.ScenarioID;
                command.Parameters.Add(param);
                sb.Append(",@Description" + count);
                param = command.CreateParameter();
                param.ParameterName = "@Description" + count;
                param.Value = data.Description;
                command.Parameters.Add(param);
                sb.Append(",@ActiveProject" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ActiveProject" + count;
                param.Value = data.ActiveProject;
                command.Parameters.Add(param);
                sb.Append(",@CRFFileNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@CRFFileNo" + count;
                param.Value = data.CRFFileNo;
                command.Parameters.Add(param);
                sb.Append(",@CRFFileName" + count);
                param = command.CreateParameter();
                param.ParameterName = "@CRFFileName" + count;
                param.Value = data.CRFFileName;
                command.Parameters.Add(param);
                sb.Append(",@RTCComputationNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@RTCComputationNo" + count;
                param.Value = data.RTCComputationNo;
                command.Parameters.Add(param);
                sb.Append(",@LTSNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@LTSNo" + count;
                param.Value = data.LTSNo;
                command.Parameters.Add(param);
                sb.Append(",@GenerateJobListNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@GenerateJobListNo" + count;
                param.Value = data.GenerateJobListNo;
                command.Parameters.Add(param);
                sb.Append(",@MJLFileName" + count);
                param = command.CreateParameter();
                param.ParameterName = "@MJLFileName" + count;
                param.Value = data.MJLFileName;
                command.Parameters.Add(param);
                sb.Append(",@ADComputationNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ADComputationNo" + count;
                param.Value = data.ADComputationNo;
                command.Parameters.Add(param);
                sb.Append(",@WQComputationNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@WQComputationNo" + count;
                param.Value = data.WQComputationNo;
                command.Parameters.Add(param);
                sb.Append(",@STComputationNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@STComputationNo" + count;
                param.Value = data.STComputationNo;
                command.Parameters.Add(param);
                sb.Append(",@GradedSedimentNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@GradedSedimentNo" + count;
                param.Value = data.GradedSedimentNo;
                command.Parameters.Add(param);
                sb.Append(",@ELComputationNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ELComputationNo" + count;
                param.Value = data.ELComputationNo;
                command.Parameters.Add(param);
                sb.Append(",@ELIntegrationNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ELIntegrationNo" + count;
                param.Value = data.ELIntegrationNo;
                command.Parameters.Add(param);
                sb.Append(",@ComputationBegin" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ComputationBegin" + count;
                param.Value = data.ComputationBegin;
                command.Parameters.Add(param);
                sb.Append(",@ComputationEnd" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ComputationEnd" + count;
                param.Value = data.ComputationEnd;
                command.Parameters.Add(param);
                sb.Append(",@TimeStepType" + count);
                param = command.CreateParameter();
                param.ParameterName = "@TimeStepType" + count;
                param.Value = data.TimeStepType;
                command.Parameters.Add(param);
                sb.Append(",@DtFixedSec" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtFixedSec" + count;
                param.Value = data.DtFixedSec;
                command.Parameters.Add(param);
                sb.Append(",@DtMinSec" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtMinSec" + count;
                param.Value = data.DtMinSec;
                command.Parameters.Add(param);
                sb.Append(",@DtMaxSec" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtMaxSec" + count;
                param.Value = data.DtMaxSec;
                command.Parameters.Add(param);
                sb.Append(",@DtIncreaseFactor" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtIncreaseFactor" + count;
                param.Value = data.DtIncreaseFactor;
                command.Parameters.Add(param);
                sb.Append(",@ADPNetworkFileNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ADPNetworkFileNo" + count;
                param.Value = data.ADPNetworkFileNo;
                command.Parameters.Add(param);
                sb.Append(",@ADPFileName" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ADPFileName" + count;
                param.Value = data.ADPFileName;
                command.Parameters.Add(param);
                sb.Append(",@HDHotStartNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@HDHotStartNo" + count;
                param.Value = data.HDHotStartNo;
                command.Parameters.Add(param);
                sb.Append(",@HDHotStartFileName" + count);
                param = command.CreateParameter();
                param.ParameterName = "@HDHotStartFileName" + count;
                param.Value = data.HDHotStartFileName;
                command.Parameters.Add(param);
                sb.Append(",@HDHotStartDateTime" + count);
                param = command.CreateParameter();
                param.ParameterName = "@HDHotStartDateTime" + count;
                param.Value = data.HDHotStartDateTime;
                command.Parameters.Add(param);
                sb.Append(",@ADHotStartNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ADHotStartNo" + count;
                param.Value = data.ADHotStartNo;
                command.Parameters.Add(param);
                sb.Append(",@ADHotStartFileName" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ADHotStartFileName" + count;
                param.Value = data.ADHotStartFileName;
                command.Parameters.Add(param);
                sb.Append(",@ADHotStartDateTime" + count);
                param = command.CreateParameter();
                param.ParameterName = "@ADHotStartDateTime" + count;
                param.Value = data.ADHotStartDateTime;
                command.Parameters.Add(param);
                sb.Append(",@SummaryID" + count);
                param = command.CreateParameter();
                param.ParameterName = "@SummaryID" + count;
                param.Value = data.SummaryID;
                command.Parameters.Add(param);
                sb.Append(",@HDOutputNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@HDOutputNo" + count;
                param.Value = data.HDOutputNo;
                command.Parameters.Add(param);
                sb.Append(",@HDFolderPath" + count);
                param = command.CreateParameter();
                param.ParameterName = "@HDFolderPath" + count;
                param.Value = data.HDFolderPath;
                command.Parameters.Add(param);
                sb.Append(",@HDName" + count);
                param = command.CreateParameter();
                param.ParameterName = "@HDName" + count;
                param.Value = data.HDName;
                command.Parameters.Add(param);
                sb.Append(",@UserOutputNo" + count);
                param = command.CreateParameter();
                param.ParameterName = "@UserOutputNo" + count;
                param.Value = data.UserOutputNo;
                command.Parameters.Add(param);
                sb.Append(",@UserOutputSelectionID" + count);
                param = command.CreateParameter();
                param.ParameterName = "@UserOutputSelectionID" + count;
                param.Value = data.UserOutputSelectionID;
                command.Parameters.Add(param);
                sb.Append(",@DtSaveHour" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtSaveHour" + count;
                param.Value = data.DtSaveHour;
                command.Parameters.Add(param);
                sb.Append(",@DtSaveMin" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtSaveMin" + count;
                param.Value = data.DtSaveMin;
                command.Parameters.Add(param);
                sb.Append(",@DtSaveSec" + count);
                param = command.CreateParameter();
                param.ParameterName = "@DtSaveSec" + count;
                param.Value = data.DtSaveSec;
                command.Parameters.Add(param);
                // Closes the row tuple and always adds a comma, even after the last row; for two
                // rows the text ends "(@MUID0,...,@DtSaveSec0),(@MUID1,...,@DtSaveSec1)," and the
                // final comma is stripped after the loop.
                sb.Append("),");

                // After n rows the command carries 41 × n parameters, e.g. 123 for three rows,
                // since each row adds its own suffixed set.
                i++;
            }
            // Removes , at the end
            sb.Remove(sb.Length - 1, 1);

            // Assigned only once the trailing comma is gone; the parameters were already attached
            // inside the loop.
            command.CommandText = sb.ToString();
            // Unlike CreateCommand, this executes at once on DbConnection and discards the
            // affected-row count; a database error propagates out of the method.
            command.ExecuteNonQuery();
            // The returned command already carries its text and all parameters; the caller owns it
            // and is responsible for disposing it.
            return command;
        }



        /// <summary>
        /// Writes one msm_HDProject row with a command shared across calls through the ref
        /// argument: pass null the first time and the method builds it, then pass the same
        /// reference back for later rows so only the values change. Both exits return true; errors
        /// from ExecuteNonQuery propagate as exceptions.
        /// </summary>
        public bool Insert(msm_HDProject mymsm_HDProject, ref IDbCommand command)
        {
            // Unlike MultiInsert, the row's own AltID is not overwritten; it is only compared with
            // the current alternative of the msm_HDProject table.
            int currentAltId = _scenarioManager.GetCurrentAlternative("msm_HDProject").AltID;
            // Outside copy mode, a row belonging to another alternative is not inserted;
            // SetValueOfAlternative is called instead with the table name, the MUID, the field
            // "Active", the value 1 and the row's AltID, and command is left as it was, possibly
            // still null. In copy mode the row is inserted as it stands.
            if (!_dbCopyMode && currentAltId != mymsm_HDProject.AltID)
            {
                SetValueOfAlternative("msm_HDProject", mymsm_HDProject.MUID, "Active", 1, mymsm_HDProject.AltID, null);
                return true;
            }

            // Built lazily on first use and stored into the caller's variable through ref, so
            // later calls skip this and reuse the same parameters. All 41 values are then
            // reassigned by name, overwriting whatever the previous row left, so no value carries
            // over from one row to the next.
            if (command == null)
            {
                // The command text is fixed, so a command built here stays valid for every later
                // row that reuses it.
                command = CreateCommand(mymsm_HDProject);
            }

            ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_HDProject.MUID;
            ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_HDProject.AltID;
            ((IDataParameter)command.Parameters["@ScenarioID"]).Value = mymsm_HDProject.ScenarioID;
            ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_HDProject.Description;
            ((IDataParameter)command.Parameters["@ActiveProject"]).Value = mymsm_HDProject.ActiveProject;
            ((IDataParameter)command.Parameters["@CRFFileNo"]).Value = mymsm_HDProject.CRFFileNo;
            ((IDataParameter)command.Parameters["@CRFFileName"]).Value = mymsm_HDProject.CRFFileName;
            ((IDataParameter)command.Parameters["@RTCComputationNo"]).Value = mymsm_HDProject.RTCComputationNo;
            ((IDataParameter)command.Parameters["@LTSNo"]).Value = mymsm_HDProject.LTSNo;
            ((IDataParameter)command.Parameters["@GenerateJobListNo"]).Value = mymsm_HDProject.GenerateJobListNo;
            ((IDataParameter)command.Parameters["@MJLFileName"]).Value = mymsm_HDProject.MJLFileName;
            ((IDataParameter)command.Parameters["@ADComputationNo"]).Value = mymsm_HDProject.ADComputationNo;
            ((IDataParameter)command.Parameters["@WQComputationNo"]).Value = mymsm_HDProject.WQComputationNo;
            ((IDataParameter)command.Parameters["@STComputationNo"]).Value = mymsm_HDProject.STComputationNo;
            ((IDataParameter)command.Parameters["@GradedSedimentNo"]).Value = mymsm_HDProject.GradedSedimentNo;
            ((IDataParameter)command.Parameters["@ELComputationNo"]).Value = mymsm_HDProject.ELComputationNo;
            ((IDataParameter)command.Parameters["@ELIntegrationNo"]).Value = mymsm_HDProject.ELIntegrationNo;
            ((IDataParameter)command.Parameters["@ComputationBegin"]).Value = mymsm_HDProject.ComputationBegin;
            ((IDataParameter)command.Parameters["@ComputationEnd"]).Value = mymsm_HDProject.ComputationEnd;
            ((IDataParameter)command.Parameters["@TimeStepType"]).Value = mymsm_HDProject.TimeStepType;
            ((IDataParameter)command.Parameters["@DtFixedSec"]).Value = mymsm_HDProject.DtFixedSec;
            ((IDataParameter)command.Parameters["@DtMinSec"]).Value = mymsm_HDProject.DtMinSec;
            ((IDataParameter)command.Parameters["@DtMaxSec"]).Value = mymsm_HDProject.DtMaxSec;
            ((IDataParameter)command.Parameters["@DtIncreaseFactor"]).Value = mymsm_HDProject.DtIncreaseFactor;
            ((IDataParameter)command.Parameters["@ADPNetworkFileNo"]).Value = mymsm_HDProject.ADPNetworkFileNo;
            ((IDataParameter)command.Parameters["@ADPFileName"]).Value = mymsm_HDProject.ADPFileName;
            ((IDataParameter)command.Parameters["@HDHotStartNo"]).Value = mymsm_HDProject.HDHotStartNo;
            ((IDataParameter)command.Parameters["@HDHotStartFileName"]).Value = mymsm_HDProject.HDHotStartFileName;
            ((IDataParameter)command.Parameters["@HDHotStartDateTime"]).Value = mymsm_HDProject.HDHotStartDateTime;
            ((IDataParameter)command.Parameters["@ADHotStartNo"]).Value = mymsm_HDProject.ADHotStartNo;
            ((IDataParameter)command.Parameters["@ADHotStartFileName"]).Value = mymsm_HDProject.ADHotStartFileName;
            ((IDataParameter)command.Parameters["@ADHotStartDateTime"]).Value = mymsm_HDProject.ADHotStartDateTime;
            ((IDataParameter)command.Parameters["@SummaryID"]).Value = mymsm_HDProject.SummaryID;
            ((IDataParameter)command.Parameters["@HDOutputNo"]).Value = mymsm_HDProject.HDOutputNo;
            ((IDataParameter)command.Parameters["@HDFolderPath"]).Value = mymsm_HDProject.HDFolderPath;
            ((IDataParameter)command.Parameters["@HDName"]).Value = mymsm_HDProject.HDName;
            ((IDataParameter)command.Parameters["@UserOutputNo"]).Value = mymsm_HDProject.UserOutputNo;
            ((IDataParameter)command.Parameters["@UserOutputSelectionID"]).Value = mymsm_HDProject.UserOutputSelectionID;
            ((IDataParameter)command.Parameters["@DtSaveHour"]).Value = mymsm_HDProject.DtSaveHour;
            ((IDataParameter)command.Parameters["@DtSaveMin"]).Value = mymsm_HDProject.DtSaveMin;
            ((IDataParameter)command.Parameters["@DtSaveSec"]).Value = mymsm_HDProject.DtSaveSec;
            // The name lookups above need a command from CreateCommand or one with identically
            // named parameters; a command lacking one of the names fails at that lookup. The
            // affected-row count is discarded and the command is kept for reuse, not disposed.
            command.ExecuteNonQuery();
            // Reached only after ExecuteNonQuery returned, so here true means the statement ran;
            // the alternative branch above also returns true without inserting.
            return true;
        }
        #endregion

        #region msm_LIDusage
        /// <summary>
        /// Same pattern for msm_LIDusage: returns an unexecuted INSERT whose 15 parameters are
        /// named but empty, so the caller must assign each by name before executing and can then
        /// reuse the command for further rows.
        /// </summary>
        public IDbCommand CreateCommand(msm_LIDusage mymsm_LIDusage)
        {
            IDbCommand command = DbConnection.CreateCommand();
            // 16 columns against 15 placeholders, with active again fixed to 1; names and order
            // must match the parameter blocks below.
            command.CommandText = string.Format("INSERT INTO msm_LIDusage (muid,altid,active,catchmentid,lidid,includeno,replicatenumber,initsatsurface,initsatsoil,initsatstorage,width,collectingno,unitarea,unitareapercent,collectingarea,collectingareapercent) VALUES (@MUID,@AltID,1,@CatchmentID,@LidID,@IncludeNo,@ReplicateNumber,@InitSatSurface,@InitSatSoil,@InitSatStorage,@Width,@CollectingNo,@UnitArea,@UnitAreaPercent,@CollectingArea,@CollectingAreaPercent);",
                                    GetGeomFromWKBFunction(),
                                    SRID,
                                "geometry");
            // Parameters are added in the same order as the placeholders, from @MUID through
            // @CollectingAreaPercent, reusing one local as in the msm_HDProject builder.
            IDbDataParameter mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@MUID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@AltID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@CatchmentID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@LidID";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@IncludeNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@ReplicateNumber";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@InitSatSurface";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@InitSatSoil";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@InitSatStorage";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@Width";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@CollectingNo";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@UnitArea";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@UnitAreaPercent";
            command.Parameters.Add(mUIDParameter);


            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@CollectingArea";
            command.Parameters.Add(mUIDParameter);


            // Last of the 15; a column added to the INSERT text needs its own block here with
            // exactly the same name.
            mUIDParameter = command.CreateParameter();
            mUIDParameter.ParameterName = "@CollectingAreaPercent";
            command.Parameters.Add(mUIDParameter);

            // Returned unexecuted; the caller owns the command and its disposal.
            return command;
        }
        #endregion
    }
    #endregion
}
