/*
 * Writes rows to the m_Bookmark, m_ScenarioManagementScenario and msm_RRProject tables through the
 * class's DbConnection, with three methods per table. CreateCommand builds a single-row INSERT
 * whose named parameters start without values. Insert fills those parameters from one object and
 * runs the command, creating it on first use and handing it back through its ref argument so later
 * calls can reuse it. MultiInsert builds and runs one INSERT with a VALUES group per item, adding
 * a numeric suffix to every parameter name. For m_Bookmark and msm_RRProject, both paths read
 * _scenarioManager's current alternative: MultiInsert stamps that AltID onto every item, and
 * Insert writes a new row only when the item already belongs to it or _dbCopyMode is set,
 * otherwise reactivating the existing row through SetValueOfAlternative.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using System.Data;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        #region Database

        // TEMPLATE: For base queries and simple insert queries
        public IDbCommand CreateCommand(DataTypes.m_Bookmark mym_Bookmark)
        {
            // The caller owns the new command; Insert keeps it in its ref argument and reuses it
            // for every later m_Bookmark row.
            IDbCommand command = DbConnection.CreateCommand();
            // The active column gets the literal 1 instead of a parameter, so the seven
            // placeholders match the other seven columns in order: muid, altid, modeltypeno, then
            // the four corner coordinates.
            command.CommandText = String.Format(@"INSERT INTO m_Bookmark (muid,altid,active,modeltypeno,bottomleftxcoor,bottomleftycoor,toprightxcoor,toprightycoor) VALUES (@MUID,@AltID,1,@ModelTypeNo,@BottomLeftXCoor,@BottomLeftYCoor,@TopRightXCoor,@TopRightYCoor);", GetGeomFromWKBFunction(), SRID, "geometry");
            // Every parameter is added without a value. Insert looks each one up by name and
            // assigns it before every run, so these names must match the keys Insert uses exactly.
            IDbDataParameter param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ModelTypeNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@BottomLeftXCoor";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@BottomLeftYCoor";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TopRightXCoor";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TopRightYCoor";
            command.Parameters.Add(param);
            // The command is returned without being run; nothing is written until Insert executes
            // it.
            return command;
        }

        /// <summary>
        /// Builds and runs one INSERT with a VALUES group per item, so a batch of N bookmarks takes
        /// one round trip and 7 × N parameters. Returns null without touching the database when the
        /// sequence is empty; otherwise returns the command that has already been executed.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_Bookmark, DataTypes.m_Bookmark first)
        {
            // Besides skipping the database call, this check guarantees that at least one group is
            // appended, so the trailing-comma removal below always cuts a comma.
            if (!mym_Bookmark.Any())
            {
                return null;
            }
            IDbCommand command = DbConnection.CreateCommand();

            StringBuilder sql = new StringBuilder();
            // Immediately replaced by the current m_Bookmark alternative, so the -1 guard in the
            // loop only skips stamping if that alternative itself reports an AltID of -1.
            int altId = -1;
            altId = _scenarioManager.GetCurrentAlternative("m_Bookmark").AltID;
            // The closing parenthesis is appended next. The active column is in this list but gets
            // a literal in each VALUES group.
            string baseSql = "INSERT INTO m_Bookmark (muid,altid,active,modeltypeno,bottomleftxcoor,bottomleftycoor,toprightxcoor,toprightycoor";
            sql.Append(baseSql);
            sql.Append(") VALUES ");
            int i = 0;
            // Each item becomes one parenthesised group whose placeholders use the item's position
            // as suffix. With two items the text becomes VALUES
            // (@MUID0,@AltID0,1,@ModelTypeNo0,...,@TopRightYCoor0),(@MUID1,@AltID1,1,...,@TopRightYCoor1),
            // before the last comma is cut.
            foreach (IMUData data in mym_Bookmark)
            {
                // Every item must be a DataTypes.m_Bookmark. Any other IMUData makes the cast
                // return null, the next member access throws, and the partly built command is
                // never executed.
                var dat = data as DataTypes.m_Bookmark;
                if (altId != -1)
                {
                    // This writes to the caller's object itself, so after the call every item
                    // carries the current alternative, not just the inserted row.
                    dat.AltID = altId;
                }
                // Invariant culture keeps the suffix as plain digits, so the placeholder text and
                // the parameter names always agree.
                string iString = i.ToString(CultureInfo.InvariantCulture);
                // Opens the group. The literal 1 sits where active falls in baseSql, between altid
                // and modeltypeno.
                sql.Append("(@MUID" + iString + ",@AltID" + iString + ",1");
                // Each parameter name repeats its placeholder's text exactly, suffix included; a
                // mismatch would leave a placeholder unbound when the statement runs.
                IDataParameter param = command.CreateParameter();
                param.ParameterName = "@MUID" + iString;
                param.Value = dat.MUID;
                command.Parameters.Add(param);
            
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + iString;
                param.Value = dat.AltID;
                command.Parameters.Add(param);
            
                // Each remaining field appends its placeholder and then adds a parameter of the
                // same name. The append order must follow the column list, or values land in the
                // wrong columns.
                sql.Append(",@ModelTypeNo" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ModelTypeNo" + iString;
                param.Value = dat.ModelTypeNo;
                command.Parameters.Add(param);
            
                sql.Append(",@BottomLeftXCoor" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@BottomLeftXCoor" + iString;
                param.Value = dat.BottomLeftXCoor;
                command.Parameters.Add(param);
            
                sql.Append(",@BottomLeftYCoor" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@BottomLeftYCoor" + iString;
                param.Value = dat.BottomLeftYCoor;
                command.Parameters.Add(param);
            
                sql.Append(",@TopRightXCoor" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@TopRightXCoor" + iString;
                param.Value = dat.TopRightXCoor;
                command.Parameters.Add(param);
            
                sql.Append(",@TopRightYCoor" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@TopRightYCoor" + iString;
                param.Value = dat.TopRightYCoor;
                command.Parameters.Add(param);
            
                // Every group ends with a comma, including the last one, which is removed after
                // the loop.
                sql.Append("),");
                i++;
            }
            // Removes the single trailing comma left by the final group, which completes the
            // statement.
            sql.Remove(sql.Length - 1, 1);
            command.CommandText = sql.ToString();
            // Runs here, so running the returned command again would insert the same rows a second
            // time.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Writes one bookmark using a command cached by the caller: pass null the first time and
        /// keep the returned command for the rows that follow. Returns true on every path; failures
        /// show up only as exceptions.
        /// </summary>
        public bool Insert(DataTypes.m_Bookmark mym_Bookmark, ref IDbCommand command)
        {
            // Looked up on every call, so if the current alternative changes between calls, the
            // change applies from the next row.
            var currentAlt = _scenarioManager.GetCurrentAlternative("m_Bookmark").AltID;
            // A new row is inserted only in copy mode or when the bookmark belongs to the current
            // alternative. Example: with current alternative 3, a bookmark with AltID 3 is
            // inserted; with AltID 5 and copy mode off, Active is set to 1 on that MUID in
            // alternative 5 instead.
            if (_dbCopyMode || currentAlt == mym_Bookmark.AltID)
            {
                // The bookmark passed to CreateCommand only selects the overload. Values are
                // assigned below on every call, including the first.
                if (command == null)
                    command = CreateCommand(mym_Bookmark);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mym_Bookmark.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mym_Bookmark.AltID;
                ((IDataParameter)command.Parameters["@ModelTypeNo"]).Value = mym_Bookmark.ModelTypeNo;
                ((IDataParameter)command.Parameters["@BottomLeftXCoor"]).Value = mym_Bookmark.BottomLeftXCoor;
                ((IDataParameter)command.Parameters["@BottomLeftYCoor"]).Value = mym_Bookmark.BottomLeftYCoor;
                ((IDataParameter)command.Parameters["@TopRightXCoor"]).Value = mym_Bookmark.TopRightXCoor;
                ((IDataParameter)command.Parameters["@TopRightYCoor"]).Value = mym_Bookmark.TopRightYCoor;
                // The same parameter objects are reused on each run. All seven are reassigned just
                // above, so no value is carried over from the previous row.
                command.ExecuteNonQuery();

            }
            else
            {
                // No INSERT is run here: the existing row for this MUID in the bookmark's own
                // alternative is marked active. The ref command is left as it was, which may still
                // be null.
                SetValueOfAlternative("m_Bookmark", mym_Bookmark.MUID, "Active", 1, mym_Bookmark.AltID, null);
            }
            return true;
        }
        // TEMPLATE: For base queries and simple insert queries
        public IDbCommand CreateCommand(DataTypes.m_ScenarioManagementScenario mym_ScenarioManagementScenario)
        {
            // Follows the bookmark pattern: six named parameters with no values, filled later by
            // the scenario overload of Insert.
            IDbCommand command = DbConnection.CreateCommand();
            // The six placeholders map to muid, altid, name, parent, alternatives and comment in
            // order, with active fixed at 1.
            command.CommandText = String.Format(@"INSERT INTO m_ScenarioManagementScenario (muid,altid,active,name,parent,alternatives,comment) VALUES (@MUID,@AltID,1,@Name,@Parent,@Alternatives,@Comment);", GetGeomFromWKBFunction(), SRID, "geometry");
            // These names are the keys Insert uses to assign values, so both lists must stay
            // identical.
            IDbDataParameter param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Name";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Parent";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Alternatives";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Comment";
            command.Parameters.Add(param);
            return command;
        }

        /// <summary>
        /// Batch insert for scenarios: one statement and 6 × N parameters, or null for an empty
        /// sequence. Unlike the bookmark and RR project versions, altId is never loaded from the
        /// scenario manager, so each item's own AltID is written and the input objects are not
        /// changed.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mym_ScenarioManagementScenario, DataTypes.m_ScenarioManagementScenario first)
        {
            if (!mym_ScenarioManagementScenario.Any())
            {
                return null;
            }
            IDbCommand command = DbConnection.CreateCommand();

            StringBuilder sql = new StringBuilder();
            // Stays -1 for the whole method, so the stamping branch in the loop is skipped for
            // every item.
            int altId = -1;
            string baseSql = "INSERT INTO m_ScenarioManagementScenario (muid,altid,active,name,parent,alternatives,comment";
            sql.Append(baseSql);
            sql.Append(") VALUES ");
            int i = 0;
            foreach (IMUData data in mym_ScenarioManagementScenario)
            {
                // Items must be DataTypes.m_ScenarioManagementScenario; any other type becomes
                // null and the next member access throws.
                var dat = data as DataTypes.m_ScenarioManagementScenario;
                if (altId != -1)
                {
                    dat.AltID = altId;
                }
                string iString = i.ToString(CultureInfo.InvariantCulture);
                // Opens the group with the item's suffix; the literal 1 again sits in the active
                // position.
                sql.Append("(@MUID" + iString + ",@AltID" + iString + ",1");
                IDataParameter param = command.CreateParameter();
                param.ParameterName = "@MUID" + iString;
                param.Value = dat.MUID;
                command.Parameters.Add(param);
            
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + iString;
                param.Value = dat.AltID;
                command.Parameters.Add(param);
            
                sql.Append(",@Name" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@Name" + iString;
                param.Value = dat.Name;
                command.Parameters.Add(param);
            
                sql.Append(",@Parent" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@Parent" + iString;
                param.Value = dat.Parent;
                command.Parameters.Add(param);
            
                sql.Append(",@Alternatives" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@Alternatives" + iString;
                param.Value = dat.Alternatives;
                command.Parameters.Add(param);
            
                sql.Append(",@Comment" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@Comment" + iString;
                param.Value = dat.Comment;
                command.Parameters.Add(param);
            
                sql.Append("),");
                i++;
            }
            // Cuts the trailing comma from the last group; the empty check above guarantees there
            // is one.
            sql.Remove(sql.Length - 1, 1);
            command.CommandText = sql.ToString();
            // Executed immediately; the command is returned already run.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Unlike the other two Insert overloads, this one makes no alternative check: every call
        /// runs an INSERT with the item's own AltID, whatever the current alternative or
        /// _dbCopyMode is.
        /// </summary>
        public bool Insert(DataTypes.m_ScenarioManagementScenario mym_ScenarioManagementScenario, ref IDbCommand command)
        {
            // Created on first use and handed back through the ref argument, so the caller should
            // keep it for the next scenario.
            if (command == null)
                command = CreateCommand(mym_ScenarioManagementScenario);

            ((IDataParameter)command.Parameters["@MUID"]).Value = mym_ScenarioManagementScenario.MUID;
            ((IDataParameter)command.Parameters["@AltID"]).Value = mym_ScenarioManagementScenario.AltID;
            ((IDataParameter)command.Parameters["@Name"]).Value = mym_ScenarioManagementScenario.Name;
            ((IDataParameter)command.Parameters["@Parent"]).Value = mym_ScenarioManagementScenario.Parent;
            ((IDataParameter)command.Parameters["@Alternatives"]).Value = mym_ScenarioManagementScenario.Alternatives;
            ((IDataParameter)command.Parameters["@Comment"]).Value = mym_ScenarioManagementScenario.Comment;
            // Runs the reused command with this scenario's six values.
            command.ExecuteNonQuery();

            return true;
        }
        // TEMPLATE: For base queries and simple insert queries
        public IDbCommand CreateCommand(DataTypes.msm_RRProject mymsm_RRProject)
        {
            // Twenty-three named parameters are created empty, one for each column except active.
            IDbCommand command = DbConnection.CreateCommand();
            // The placeholder order must match the 24-column list, whose third entry, active, gets
            // the literal 1. Adding a column means changing this text, the parameters below,
            // Insert's assignments and MultiInsert's loop together.
            command.CommandText = String.Format(@"INSERT INTO msm_RRProject (muid,altid,active,scenarioid,description,activeproject,srqcomputationno,adprunofffileno,adpfilename,rdihotstartno,rdihotstartfilename,computationbegin,computationend,tadt,kwdt,uhmdt,rdiidtfrcsec,rdiidtsrchour,dtwetperiodsec,dtdryperiodsec,rroutputno,rrfolderpath,rrname,dtfixedsec) VALUES (@MUID,@AltID,1,@ScenarioID,@Description,@ActiveProject,@SRQComputationNo,@ADPRunoffFileNo,@ADPFileName,@RDIHotstartNo,@RDIHotstartFileName,@ComputationBegin,@ComputationEnd,@TADt,@KWDt,@UHMDt,@RDIIDtFRCSec,@RDIIDtSRCHour,@DtWetPeriodSec,@DtDryPeriodSec,@RROutputNo,@RRFolderPath,@RRName,@DtFixedSec);", GetGeomFromWKBFunction(), SRID, "geometry");
            // Insert finds each parameter by its name, so the spelling here must match Insert's
            // lookups exactly.
            IDbDataParameter param = command.CreateParameter();
            param.ParameterName = "@MUID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@AltID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ScenarioID";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@Description";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ActiveProject";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@SRQComputationNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ADPRunoffFileNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ADPFileName";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RDIHotstartNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RDIHotstartFileName";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ComputationBegin";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@ComputationEnd";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@TADt";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@KWDt";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@UHMDt";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RDIIDtFRCSec";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RDIIDtSRCHour";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@DtWetPeriodSec";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@DtDryPeriodSec";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RROutputNo";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RRFolderPath";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@RRName";
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.ParameterName = "@DtFixedSec";
            command.Parameters.Add(param);
            return command;
        }

        /// <summary>
        /// Batch insert for RR projects: 23 parameters per item, so 10 projects produce 230
        /// parameters in one statement; returns null for an empty sequence. As with bookmarks, the
        /// current alternative is stamped onto every item before its parameters are read.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_RRProject, DataTypes.msm_RRProject first)
        {
            if (!mymsm_RRProject.Any())
            {
                return null;
            }
            IDbCommand command = DbConnection.CreateCommand();

            StringBuilder sql = new StringBuilder();
            int altId = -1;
            // Taken from the msm_RRProject alternative, which is looked up separately from the
            // bookmark table's alternative.
            altId = _scenarioManager.GetCurrentAlternative("msm_RRProject").AltID;
            // As in the other tables, the closing parenthesis follows and active gets a literal in
            // each group.
            string baseSql = "INSERT INTO msm_RRProject (muid,altid,active,scenarioid,description,activeproject,srqcomputationno,adprunofffileno,adpfilename,rdihotstartno,rdihotstartfilename,computationbegin,computationend,tadt,kwdt,uhmdt,rdiidtfrcsec,rdiidtsrchour,dtwetperiodsec,dtdryperiodsec,rroutputno,rrfolderpath,rrname,dtfixedsec";
            sql.Append(baseSql);
            sql.Append(") VALUES ");
            int i = 0;
            foreach (IMUData data in mymsm_RRProject)
            {
                // Items must be DataTypes.msm_RRProject; any other type becomes null and the next
                // member access throws.
                var dat = data as DataTypes.msm_RRProject;
                if (altId != -1)
                {
                    // Changes the caller's project objects as well as the written value.
                    dat.AltID = altId;
                }
                string iString = i.ToString(CultureInfo.InvariantCulture);
                // With suffix 0 the group opens as (@MUID0,@AltID0,1 and then continues with
                // ,@ScenarioID0 and the other fields.
                sql.Append("(@MUID" + iString + ",@AltID" + iString + ",1");
                IDataParameter param = command.CreateParameter();
                param.ParameterName = "@MUID" + iString;
                param.Value = dat.MUID;
                command.Parameters.Add(param);
            
                param = command.CreateParameter();
                param.ParameterName = "@AltID" + iString;
                param.Value = dat.AltID;
                command.Parameters.Add(param);
            
                // From here on, each field is appended in the same order as the column list, from
                // scenarioid to dtfixedsec; reordering any block moves its value into another
                // column.
                sql.Append(",@ScenarioID" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ScenarioID" + iString;
                param.Value = dat.ScenarioID;
                command.Parameters.Add(param);
            
                sql.Append(",@Description" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@Description" + iString;
                param.Value = dat.Description;
                command.Parameters.Add(param);
            
                sql.Append(",@ActiveProject" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ActiveProject" + iString;
                param.Value = dat.ActiveProject;
                command.Parameters.Add(param);
            
                sql.Append(",@SRQComputationNo" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@SRQComputationNo" + iString;
                param.Value = dat.SRQComputationNo;
                command.Parameters.Add(param);
            
                sql.Append(",@ADPRunoffFileNo" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ADPRunoffFileNo" + iString;
                param.Value = dat.ADPRunoffFileNo;
                command.Parameters.Add(param);
            
                sql.Append(",@ADPFileName" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ADPFileName" + iString;
                param.Value = dat.ADPFileName;
                command.Parameters.Add(param);
            
                sql.Append(",@RDIHotstartNo" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RDIHotstartNo" + iString;
                param.Value = dat.RDIHotstartNo;
                command.Parameters.Add(param);
            
                sql.Append(",@RDIHotstartFileName" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RDIHotstartFileName" + iString;
                param.Value = dat.RDIHotstartFileName;
                command.Parameters.Add(param);
            
                // Each value is passed exactly as the object holds it; any conversion is left to
                // the data provider.
                sql.Append(",@ComputationBegin" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ComputationBegin" + iString;
                param.Value = dat.ComputationBegin;
                command.Parameters.Add(param);
            
                sql.Append(",@ComputationEnd" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@ComputationEnd" + iString;
                param.Value = dat.ComputationEnd;
                command.Parameters.Add(param);
            
                sql.Append(",@TADt" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@TADt" + iString;
                param.Value = dat.TADt;
                command.Parameters.Add(param);
            
                sql.Append(",@KWDt" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@KWDt" + iString;
                param.Value = dat.KWDt;
                command.Parameters.Add(param);
            
                sql.Append(",@UHMDt" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@UHMDt" + iString;
                param.Value = dat.UHMDt;
                command.Parameters.Add(param);
            
                sql.Append(",@RDIIDtFRCSec" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RDIIDtFRCSec" + iString;
                param.Value = dat.RDIIDtFRCSec;
                command.Parameters.Add(param);
            
                sql.Append(",@RDIIDtSRCHour" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RDIIDtSRCHour" + iString;
                param.Value = dat.RDIIDtSRCHour;
                command.Parameters.Add(param);
            
                sql.Append(",@DtWetPeriodSec" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@DtWetPeriodSec" + iString;
                param.Value = dat.DtWetPeriodSec;
                command.Parameters.Add(param);
            
                sql.Append(",@DtDryPeriodSec" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@DtDryPeriodSec" + iString;
                param.Value = dat.DtDryPeriodSec;
                command.Parameters.Add(param);
            
                sql.Append(",@RROutputNo" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RROutputNo" + iString;
                param.Value = dat.RROutputNo;
                command.Parameters.Add(param);
            
                sql.Append(",@RRFolderPath" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RRFolderPath" + iString;
                param.Value = dat.RRFolderPath;
                command.Parameters.Add(param);
            
                sql.Append(",@RRName" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@RRName" + iString;
                param.Value = dat.RRName;
                command.Parameters.Add(param);
            
                sql.Append(",@DtFixedSec" + iString);
                param = command.CreateParameter();
                param.ParameterName = "@DtFixedSec" + iString;
                param.Value = dat.DtFixedSec;
                command.Parameters.Add(param);
            
                // Closes this item's group; the comma after the last group is removed below.
                sql.Append("),");
                i++;
            }
            // Leaves a complete statement with one group per item.
            sql.Remove(sql.Length - 1, 1);
            command.CommandText = sql.ToString();
            // Executed immediately; running the returned command again would insert the projects
            // again.
            command.ExecuteNonQuery();
            return command;
        }

        /// <summary>
        /// Same flow as the bookmark Insert: lazily created and reused command, a
        /// current-alternative check, and true on every return path.
        /// </summary>
        public bool Insert(DataTypes.msm_RRProject mymsm_RRProject, ref IDbCommand command)
        {
            // Read on every call from the msm_RRProject alternative.
            var currentAlt = _scenarioManager.GetCurrentAlternative("msm_RRProject").AltID;
            // Inserts only in copy mode or when the project already belongs to the current
            // alternative; otherwise the existing row is reactivated below.
            if (_dbCopyMode || currentAlt == mymsm_RRProject.AltID)
            {
                // Created only on the first inserting call. If earlier calls took the reactivation
                // branch, the command is still null at this point.
                if (command == null)
                    command = CreateCommand(mymsm_RRProject);

                ((IDataParameter)command.Parameters["@MUID"]).Value = mymsm_RRProject.MUID;
                ((IDataParameter)command.Parameters["@AltID"]).Value = mymsm_RRProject.AltID;
                ((IDataParameter)command.Parameters["@ScenarioID"]).Value = mymsm_RRProject.ScenarioID;
                ((IDataParameter)command.Parameters["@Description"]).Value = mymsm_RRProject.Description;
                ((IDataParameter)command.Parameters["@ActiveProject"]).Value = mymsm_RRProject.ActiveProject;
                ((IDataParameter)command.Parameters["@SRQComputationNo"]).Value = mymsm_RRProject.SRQComputationNo;
                ((IDataParameter)command.Parameters["@ADPRunoffFileNo"]).Value = mymsm_RRProject.ADPRunoffFileNo;
                ((IDataParameter)command.Parameters["@ADPFileName"]).Value = mymsm_RRProject.ADPFileName;
                ((IDataParameter)command.Parameters["@RDIHotstartNo"]).Value = mymsm_RRProject.RDIHotstartNo;
                ((IDataParameter)command.Parameters["@RDIHotstartFileName"]).Value = mymsm_RRProject.RDIHotstartFileName;
                ((IDataParameter)command.Parameters["@ComputationBegin"]).Value = mymsm_RRProject.ComputationBegin;
                ((IDataParameter)command.Parameters["@ComputationEnd"]).Value = mymsm_RRProject.ComputationEnd;
                ((IDataParameter)command.Parameters["@TADt"]).Value = mymsm_RRProject.TADt;
                ((IDataParameter)command.Parameters["@KWDt"]).Value = mymsm_RRProject.KWDt;
                ((IDataParameter)command.Parameters["@UHMDt"]).Value = mymsm_RRProject.UHMDt;
                ((IDataParameter)command.Parameters["@RDIIDtFRCSec"]).Value = mymsm_RRProject.RDIIDtFRCSec;
                ((IDataParameter)command.Parameters["@RDIIDtSRCHour"]).Value = mymsm_RRProject.RDIIDtSRCHour;
                ((IDataParameter)command.Parameters["@DtWetPeriodSec"]).Value = mymsm_RRProject.DtWetPeriodSec;
                ((IDataParameter)command.Parameters["@DtDryPeriodSec"]).Value = mymsm_RRProject.DtDryPeriodSec;
                ((IDataParameter)command.Parameters["@RROutputNo"]).Value = mymsm_RRProject.RROutputNo;
                ((IDataParameter)command.Parameters["@RRFolderPath"]).Value = mymsm_RRProject.RRFolderPath;
                ((IDataParameter)command.Parameters["@RRName"]).Value = mymsm_RRProject.RRName;
                ((IDataParameter)command.Parameters["@DtFixedSec"]).Value = mymsm_RRProject.DtFixedSec;
                // All 23 parameters are reassigned above, so every run writes only this project's
                // values.
                command.ExecuteNonQuery();

            }
            else
            {
                // Sets Active to 1 on this MUID in the project's own alternative instead of
                // inserting, and leaves the ref command untouched.
                SetValueOfAlternative("msm_RRProject", mymsm_RRProject.MUID, "Active", 1, mymsm_RRProject.AltID, null);
            }
            return true;
        }
        #endregion Database
    }

}
