/*
 * Keeps project rows: the constructor fixes the column layout, CreateRowData builds a new row from
 * the current alternative and stored per-column defaults, and GetRow copies a stored row as
 * strings into the shared _currentRow buffer. DoValidateRow records every rule a row breaks, keyed
 * by column, in validationInfo under the row's MUID. Setting ActiveProject to "1" becomes one
 * command group that also resets the other active rows to 0. GetResultFilePath reads the first
 * active row to build the result location, and the error log and summary names are derived from
 * that path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using System.Data;
using System.IO;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    #region class MsmRRProjectTable

    /// <summary>
    /// Rows are msm_RRProject records; the overrides below supply the row type, default values,
    /// string rendering, validation and the active-project rule on top of the base table.
    /// </summary>
    internal class MsmRRProjectTable : BaseTable<msm_RRProject>, IMSMRRProjectTable
    {
        #region Constructor

        public MsmRRProjectTable()
        {
            // The same name keys the alternative lookup and every default-value lookup in
            // CreateRowData.
            _tableName = "msm_RRProject";
            // Each Add sets the column's position in _currentRow.Data, and GetRow finds positions
            // by name, so a new column here also needs a matching line in GetRow.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ScenarioID", Resources.Scenario, Resources.General, DbType.String, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.General, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("ActiveProject", Resources.Active_Project, Resources.General, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("SRQComputationNo", Resources.MsmRRProjectTable_Surface_Quality, Resources.General, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("ADPRunoffFileNo", Resources.MsmRRProjectTable_ADP_Runoff_File_No, Resources.General, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("ADPFileName", Resources.ADP_File_Name, Resources.General, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("RDIHotstartNo", Resources.MsmRRProjectTable_RDI_Hotstart_No, Resources.General, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("RDIHotstartFileName", Resources.MsmRRProjectTable_RDI_Hotstart_File_Name, Resources.General, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("ComputationBegin", Resources.Computation_Begin, Resources.MsmRRProjectTable_Simulation_Period, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("ComputationEnd", Resources.Computation_End, Resources.MsmRRProjectTable_Simulation_Period, DbType.DateTime, eumItem.eumIItemUndefined, false, false, false));
            _columns.Add(new ColumnDefinition("TADt", Resources.MsmRRProjectTable_TADt, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Int32, eumItem.eumITimeStep, false, false, false));
            _columns.Add(new ColumnDefinition("KWDt", Resources.MsmRRProjectTable_KWDt, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Int32, eumItem.eumITimeStep, false, false, false));
            _columns.Add(new ColumnDefinition("UHMDt", Resources.MsmRRProjectTable_UHMDt, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Int32, eumItem.eumITimeStep, false, false, false));
            _columns.Add(new ColumnDefinition("RDIIDtFRCSec", Resources.MsmRRProjectTable_RDII_DtFRC_Sec, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Int32, eumItem.eumITimeStep, false, false, false));
            // This is the only runoff time step held as a Double in hours; DoValidateRow
            // multiplies it by 3600 before comparing it with RDIIDtFRCSec, which is in seconds.
            _columns.Add(new ColumnDefinition("RDIIDtSRCHour", Resources.MsmRRProjectTable_RDII_DtSRC_Hour, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Double, eumItem.eumITimeStep, false, false, false));
            _columns.Add(new ColumnDefinition("DtWetPeriodSec", Resources.MsmRRProjectTable_Dt_Wet_Period_Sec, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Int32, eumItem.eumITimeStep, false, false, false));
            _columns.Add(new ColumnDefinition("DtDryPeriodSec", Resources.MsmRRProjectTable_Dt_Dry_Period_Sec, Resources.MsmRRProjectTable_Runoff_Parameters, DbType.Int32, eumItem.eumITimeStep, false, false, false));
            _columns.Add(new ColumnDefinition("RROutputNo", Resources.MsmRRProjectTable_RR_Output_No, Resources.MsmRRProjectTable_Runoff_Output, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("RRFolderPath", Resources.MsmRRProjectTable_RR_Folder_Path, Resources.MsmRRProjectTable_Runoff_Output, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("RRName", Resources.MsmRRProjectTable_RR_Name, Resources.MsmRRProjectTable_Runoff_Output, DbType.String, 255, false, false));

            // Although it has no label or category, it is added before DefaultColumnCount is
            // taken, so it counts as one of this table's own columns.
            _columns.Add(new ColumnDefinition("DtFixedSec", DbType.Int32, true));

            // Taken after the last Add, so the count includes every column defined above,
            // DtFixedSec among them.
            _columns.DefaultColumnCount = _columns.Count;
            // GetRow writes into this one array on every call, so a row returned earlier is
            // overwritten by the next lookup.
            _currentRow.Data = new string[_columns.Count];
        }
        #endregion Constructor

        #region methods

        /// <summary>
        /// Description
        /// </summary>
     
        public override string Description
        {
            get { return Resources.RRProjectTableDisplayName; }
        }

        /// <summary>
        /// TableDisplayName
        /// </summary>
        public override string TableDisplayName
        {
            get { return Resources.RRProjectTableDisplayName; }
        }



        /// <summary>
        /// Specific Insert
        /// </summary>
        /// <param name="msmData"></param>
        /// <param name="command"></param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast selects the msm_RRProject overload of Insert on the data source.
            var data = msmData as msm_RRProject;
            _dataTables.DataSourceBase.Insert(data, ref command);

        }
        /// <summary>
        /// Specific  multiInsert
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
       protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item's type selects the MultiInsert overload, so data must hold at least
            // one item, because First throws on an empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_RRProject);
        }


        /// <summary>
        /// CreateUniqueMuid
        /// </summary>
        /// <returns></returns>

        public override string CreateUniqueMuid()
        {
            // The base helper makes the name unique using this prefix, giving names such as
            // Simulation_1.
            return CreateUniqueMuid("Simulation_");
        }

        /// <summary>
        /// CreateRowData
        /// </summary>
        /// <param name="newMuid"></param>
        /// <returns></returns>

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given, with no uniqueness check here; only null leads to
            // a generated one.
            string newMuID = newMuid ?? CreateUniqueMuid();
            // Description, ADPFileName, RDIHotstartFileName, RRFolderPath and RRName are not set
            // here, so a new row has no file name, folder or result name until the user enters
            // one.
            return new msm_RRProject
            {
                MUID = newMuID,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ScenarioID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "ScenarioID"),
                ActiveProject = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ActiveProject"),
                SRQComputationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SRQComputationNo"),
                ADPRunoffFileNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ADPRunoffFileNo"),
                RDIHotstartNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "RDIHotstartNo"),
                ComputationBegin = AmeliaDefaultValues.GetDefaultValueDateTime(_tableName, "ComputationBegin"),
                ComputationEnd = AmeliaDefaultValues.GetDefaultValueDateTime(_tableName, "ComputationEnd"),
                TADt = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TADt"),
                KWDt = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "KWDt"),
                UHMDt = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "UHMDt"),
                RDIIDtFRCSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "RDIIDtFRCSec"),
                RDIIDtSRCHour = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "RDIIDtSRCHour"),
                DtWetPeriodSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtWetPeriodSec"),
                DtDryPeriodSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtDryPeriodSec"),
                RROutputNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "RROutputNo"),
                DtFixedSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtFixedSec")
            };
        }


        /// <summary>
        /// GetRow
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            // If no row is found, the buffer goes back unchanged, still holding whatever the
            // previous call wrote.
            msm_RRProject row = (msm_RRProject)Get(muid);
            if (row == null)
                return _currentRow;

            // Nullable numbers and dates go through Convert.ToString(object), which gives an empty
            // string for null and formats values with the current culture.
            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("ScenarioID")] = row.ScenarioID;
            _currentRow.Data[_columns.GetIndex("Description")] = row.Description;
            _currentRow.Data[_columns.GetIndex("ActiveProject")] = Convert.ToString(row.ActiveProject);
            _currentRow.Data[_columns.GetIndex("SRQComputationNo")] = Convert.ToString(row.SRQComputationNo);
            _currentRow.Data[_columns.GetIndex("ADPRunoffFileNo")] = Convert.ToString(row.ADPRunoffFileNo);
            _currentRow.Data[_columns.GetIndex("RDIHotstartNo")] = Convert.ToString(row.RDIHotstartNo);
            _currentRow.Data[_columns.GetIndex("ADPFileName")] = row.ADPFileName;
            _currentRow.Data[_columns.GetIndex("RDIHotstartFileName")] = row.RDIHotstartFileName;
            _currentRow.Data[_columns.GetIndex("ComputationBegin")] = Convert.ToString(row.ComputationBegin);
            _currentRow.Data[_columns.GetIndex("ComputationEnd")] = Convert.ToString(row.ComputationEnd);
            _currentRow.Data[_columns.GetIndex("TADt")] = Convert.ToString(row.TADt);
            _currentRow.Data[_columns.GetIndex("KWDt")] = Convert.ToString(row.KWDt);
            _currentRow.Data[_columns.GetIndex("UHMDt")] = Convert.ToString(row.UHMDt);
            _currentRow.Data[_columns.GetIndex("RDIIDtFRCSec")] = Convert.ToString(row.RDIIDtFRCSec);
            _currentRow.Data[_columns.GetIndex("DtWetPeriodSec")] = Convert.ToString(row.DtWetPeriodSec);
            _currentRow.Data[_columns.GetIndex("DtDryPeriodSec")] = Convert.ToString(row.DtDryPeriodSec);
            _currentRow.Data[_columns.GetIndex("RDIIDtSRCHour")] = Convert.ToString(row.RDIIDtSRCHour);
            _currentRow.Data[_columns.GetIndex("RROutputNo")] = Convert.ToString(row.RROutputNo);
            _currentRow.Data[_columns.GetIndex("RRFolderPath")] = row.RRFolderPath;
            _currentRow.Data[_columns.GetIndex("RRName")] = row.RRName;
            _currentRow.Data[_columns.GetIndex("DtFixedSec")] = Convert.ToString(row.DtFixedSec);

            // Runs after the built-in columns are written, so any user-defined columns are filled
            // last.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Rows of any other type pass. Every broken rule is collected before returning, so one row
        /// can report several columns at once. The row is valid only when the dictionary stays
        /// empty.
        /// </summary>
        protected override bool DoValidateRow(IMUData row)
        {
            var rrprojectRow = row as msm_RRProject;
            if (rrprojectRow == null)
                return true;

            Dictionary<string, string> validationDic = new Dictionary<string, string>();
            // A null option number already fails the == 2 test. Empty and null names are rejected,
            // but a name made only of spaces passes.
            if (rrprojectRow.ADPRunoffFileNo == 2 && rrprojectRow.ADPRunoffFileNo.HasValue)    //from file
            {
                if (rrprojectRow.ADPFileName == "" || rrprojectRow.ADPFileName == null)
                {
                    validationDic.Add("ADPFileName", Resources.ADP_file_name_should_not_be_empty);
                }
            }
            if (rrprojectRow.RDIHotstartNo == 2 && rrprojectRow.RDIHotstartNo.HasValue)    //from file
            {
                if (rrprojectRow.RDIHotstartFileName == "" || rrprojectRow.RDIHotstartFileName == null)
                {
                    validationDic.Add("RDIHotstartFileName", Resources.MsmRRProjectTable_RDI_hot_start_file_name_should_not_be_empty);
                }
            }
            if (rrprojectRow.RROutputNo == 2 && rrprojectRow.RROutputNo.HasValue)    //To file
            {
                if (rrprojectRow.RRFolderPath == "" || rrprojectRow.RRFolderPath == null)
                {
                    validationDic.Add("RRFolderPath", Resources.Result_folder_should_not_be_empty);
                }
            }
            // Option 3 requires RRName and option 2 requires RRFolderPath; any other output option
            // needs neither.
            if (rrprojectRow.RROutputNo == 3 && rrprojectRow.RROutputNo.HasValue)    //To database
            {
                if (rrprojectRow.RRName == "" || rrprojectRow.RRName == null)
                {
                    validationDic.Add("RRName", Resources.Result_name_should_not_be_empty);
                }
            }
            var frc = rrprojectRow.RDIIDtFRCSec;
            double? hour = rrprojectRow.RDIIDtSRCHour;
            // Example: RDIIDtSRCHour 0.5 gives 1800 seconds. An RDIIDtFRCSec of 1800 fails,
            // because equal values also fail, while 60 passes. If either value is null, the check
            // is skipped.
            double? sec = (hour != null) ? hour * 3600 : null; //sec = hour*3600
            if (frc >= sec && frc != null && sec != null)
            {
                validationDic.Add("RDIIDtFRCSec", Resources.MsmRRProjectTable_Time_step_SRC_must_be_bigger_than_time_step_FRC);
            }

            DateTime? begin = rrprojectRow.ComputationBegin;
            DateTime? end = rrprojectRow.ComputationEnd;
            // Only a begin strictly later than the end fails; equal times pass. The message is
            // attached to ComputationEnd, not ComputationBegin.
            if (begin != null && end != null && begin > end)
            {
                validationDic.Add("ComputationEnd", Resources.Computation_end_must_be_bigger_than_computation_start);
            }

            if (validationDic.Count > 0)
                validationInfo.Add(rrprojectRow.MUID, validationDic);

            return validationDic.Count == 0;
        }

        /// <summary>
        /// This rule applies only when newValue is exactly "1". Setting 0, or setting 1 when no
        /// other row is active, goes to the base command.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            //only 1 active project
            if (column == "ActiveProject" && newValue == "1")
            {
                // These are the rows already active; the target is removed so it is not also reset
                // to 0 in the group below.
                List<string> mUIDs = GetMUIDs(column, "1");
                mUIDs.Remove(muid);
                if (mUIDs.Count > 0)
                {
                    CommandGroup commands = new CommandGroup(DataTables, true);
                    // The target is set to 1 first, then each other active row is set to 0, all
                    // inside one group.
                    commands.Add(new SetValueInt(this, muid, column, 1));
                    foreach (string mUID in mUIDs)
                    {
                        commands.Add(new SetValueInt(this, mUID, "ActiveProject", 0));
                    }
                    return commands;
                }
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Example: option 1, MUID Simulation_1, ScenarioID Base and projectPath proj give
        /// proj\Simulation_1BaseRR.res1d. Option 2 uses RRFolderPath in place of projectPath, and
        /// option 3 returns RRName with nothing added. With no database connection, or no active
        /// row, the result is an empty string.
        /// </summary>
        public string GetResultFilePath(string projectPath)
        {
            // Without a connection, rows are never read and the result is an empty string.
            if (_dataTables.DataSourceBase.DbConnection == null)
                return "";

            msm_RRProject row = null;
            // The loop stops at the first active row. If none is active, row holds the last row
            // read, which is why it is checked again after the loop; an empty table leaves it
            // null.
            List<string> mUIDs = GetMUIDs();
            foreach (string mUID in mUIDs)
            {
                row = (msm_RRProject)Get(mUID);
                if (row.ActiveProject == 1 && row.ActiveProject.HasValue)
                    break;
            }
            if (row == null || row.ActiveProject != 1 || row.ActiveProject == null)
                return "";

            string pathDir = "";
            string fileName = "";

            if (row.RROutputNo == 1 && row.RROutputNo.HasValue)        //memory
                pathDir = projectPath + @"\";
            else if (row.RROutputNo == 2 && row.RROutputNo.HasValue)        //file
                pathDir = row.RRFolderPath + @"\";
            else if (row.RROutputNo == 3 && row.RROutputNo.HasValue)        //database
                return row.RRName;

            // The file name joins MUID and ScenarioID with no separator and adds "RR".
            if (row.RROutputNo <= 2 && row.RROutputNo.HasValue)
                fileName = row.MUID + row.ScenarioID + "RR";

            // Option 3 has already returned, so only the memory and file options get the .res1d
            // extension this way.
            return pathDir + fileName + ".res1d"; 
        }

        /// <summary>
        /// Get ErrorLogFile full name
        /// </summary>
        /// <returns></returns>
        public string GetErrorLogFileName(string projectPath)
        {
            // Uses the same active-row lookup and connection check. With option 3, RRName is split
            // as though it were a file path.
            string resultFilePath = GetResultFilePath(projectPath);
            // The log sits beside the result file, for example Simulation_1BaseRR_ErrorLog.html.
            // An empty result path gives an empty name.
            if (string.IsNullOrEmpty(resultFilePath))
                return "";
            return Path.GetDirectoryName(resultFilePath) + "\\" + Path.GetFileNameWithoutExtension(resultFilePath) + "_ErrorLog.html";
        }

        /// <summary>
        /// Get Summary file full name
        /// </summary>
        /// <returns></returns>
        public string GetSummaryFileName(string projectPath)
        {
            string resultFilePath = GetResultFilePath(projectPath);
            // This uses the same naming as the error log but with the _Summary.html suffix, and it
            // gives an empty name the same way when the result path is empty.
            if (string.IsNullOrEmpty(resultFilePath))
                return "";
            return Path.GetDirectoryName(resultFilePath) + "\\" + Path.GetFileNameWithoutExtension(resultFilePath) + "_Summary.html";
        }        

        #endregion methods
    }

    #endregion class MsmRRProjectTable

}
