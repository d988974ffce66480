/*
 * Defines the database table of simulation project rows and handles those rows on the way into and
 * out of the data source. The constructor fixes the column schema, and GetRow uses that schema to
 * map a typed row into one reused string array. CreateRowData fills a new row from the configured
 * defaults, and DoValidateRow checks the fields that the selector values make required.
 * GetSetValueCommand keeps at most one row active at a time when ActiveProject is set to "1".
 * GetResultFilePath finds the active row and builds the result path from it, and the error-log and
 * summary names are built from that path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataMappers;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.DataModule.Services.ScenarioManagement;
using LANNOLOR.Amelia.Infrastructure;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Sewer project table
    /// </summary>
    internal class MsmHDProjectTable : BaseTable<msm_HDProject>, IMSMHDProjectTable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmHDProjectTable"/> class.
        /// </summary>
        public MsmHDProjectTable()
        {
            // The same table name is the key for every data-source call and every default-value
            // lookup below, so changing it changes which stored rows and which defaults this class
            // uses.
            _tableName = "msm_HDProject";

            #region Define columns
            // scenario specific
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.MsmHDProjectTable_Simulation_Name, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            // MUID and ScenarioID are joined with no separator to form the result file name in
            // GetResultFilePath, so an edit to either one changes where results are looked for.
            _columns.Add(new ColumnDefinition("ScenarioID", Properties.Resources.Scenario, Properties.Resources.General, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.General, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("ActiveProject", Properties.Resources.Active_Project, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("CRFFileNo", Properties.Resources.MsmHDProjectTable_CRFFileNo, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("CRFFileName", Properties.Resources.MsmHDProjectTable_CRF_File_Name, Properties.Resources.General, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("RTCComputationNo", Properties.Resources.MsmHDProjectTable_RTCComputationNo, Properties.Resources.General, DbType.Int32, true, false));

            _columns.Add(new ColumnDefinition("LTSNo", Properties.Resources.MsmHDProjectTable_LTSNo, Properties.Resources.General, DbType.Int32, true, false));
            // This column uses the shorter overload, with no display name or category.
            // DisableLTSJobListGeneration resets it to 0 across the table.
            _columns.Add(new ColumnDefinition("GenerateJobListNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("MJLFileName", Properties.Resources.MsmHDProjectTable_MJLFileName, Properties.Resources.General, DbType.String, eumItem.eumIUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("ADComputationNo", Properties.Resources.MsmHDProjectTable_AD_Computation_No, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("WQComputationNo", Properties.Resources.MsmHDProjectTable_WQ_Computation_No, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("STComputationNo", Properties.Resources.MsmHDProjectTable_ST_Computation_No, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("GradedSedimentNo", Properties.Resources.MsmHDProjectTable_Graded_Sediment_No, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("ELComputationNo", Properties.Resources.MsmHDProjectTable_EL_Computation_No, Properties.Resources.General, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("ELIntegrationNo", Properties.Resources.MsmHDProjectTable_EL_Integration_No, Properties.Resources.General, DbType.Int32, true, false));
            // DoValidateRow rejects a row only when both of these are set and the begin is later
            // than the end.
            _columns.Add(new ColumnDefinition("ComputationBegin", Properties.Resources.Computation_Begin, Properties.Resources.MsmHDProjectTable_Simulation_period, DbType.DateTime, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ComputationEnd", Properties.Resources.Computation_End, Properties.Resources.MsmHDProjectTable_Simulation_period, DbType.DateTime, eumItem.eumIUndefined, false, false, false, false));
            // TimeStepType chooses which step columns DoValidateRow requires: 1 requires
            // DtFixedSec, and 2 requires DtMinSec, DtMaxSec and DtIncreaseFactor.
            _columns.Add(new ColumnDefinition("TimeStepType", Properties.Resources.MsmHDProjectTable_TimeStep_Type, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, true, false));

            // HD parameters
            _columns.Add(new ColumnDefinition("DtFixedSec", Properties.Resources.Dt_Fixed_Sec, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, eumItem.eumIDurationInSeconds, false, false, false, false));
            _columns.Add(new ColumnDefinition("DtMinSec", Properties.Resources.MsmHDProjectTable_Dt_Min_Sec, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, eumItem.eumIDurationInSeconds, false, false, false, false));
            _columns.Add(new ColumnDefinition("DtMaxSec", Properties.Resources.MsmHDProjectTable_Dt_Max_Sec, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, eumItem.eumIDurationInSeconds, false, false, false, false));
            _columns.Add(new ColumnDefinition("DtIncreaseFactor", Properties.Resources.MsmHDProjectTable_Increase_Factor, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Double, eumItem.eumIUndefined, false, false, false, false));
            
            // When ADPNetworkFileNo is 2, ADPFileName must be non-empty for the row to validate.
            _columns.Add(new ColumnDefinition("ADPNetworkFileNo", Properties.Resources.MsmHDProjectTable_ADP_Network_File_No, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("ADPFileName", Properties.Resources.ADP_File_Name, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.String, 255, false, false));
            
            // When HDHotStartNo is 2, the file name and the date-time below are both required. The
            // AD hot-start columns follow the same rule through ADHotStartNo.
            _columns.Add(new ColumnDefinition("HDHotStartNo", Properties.Resources.MsmHDProjectTable_HD_Hot_Start_No, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("HDHotStartFileName", Properties.Resources.MsmHDProjectTable_HD_Hot_Start_File_Name, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("HDHotStartDateTime", Properties.Resources.MsmHDProjectTable_HD_Hot_Start_Date_Time, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.DateTime, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ADHotStartNo", Properties.Resources.MsmHDProjectTable_AD_Hot_Start_No, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("ADHotStartFileName", Properties.Resources.MsmHDProjectTable_AD_Hot_Start_File_Name, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("ADHotStartDateTime", Properties.Resources.MsmHDProjectTable_AD_Hot_Start_Date_Time, Properties.Resources.MsmHDProjectTable_HD_parameters, DbType.DateTime, eumItem.eumIUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("SummaryID", Properties.Resources.MsmHDProjectTable_Summary_ID, Properties.Resources.MsmHDProjectTable_HD_output, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            // HDOutputNo picks the result location in GetResultFilePath: 1 uses the project
            // folder, 2 uses HDFolderPath, and 3 returns HDName as the full path.
            _columns.Add(new ColumnDefinition("HDOutputNo", Properties.Resources.MsmHDProjectTable_HD_Output_No, Properties.Resources.MsmHDProjectTable_HD_output, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("HDFolderPath", Properties.Resources.MsmHDProjectTable_HD_Folder_Path, Properties.Resources.MsmHDProjectTable_HD_output, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("HDName", Properties.Resources.MsmHDProjectTable_HD_Name, Properties.Resources.MsmHDProjectTable_HD_output, DbType.String, 255, false, false));
            _columns.Add(new ColumnDefinition("UserOutputNo", Properties.Resources.MsmHDProjectTable_User_Output, Properties.Resources.MsmHDProjectTable_HD_output, DbType.Int32, true, false));
            _columns.Add(new ColumnDefinition("UserOutputSelectionID", Properties.Resources.MsmHDProjectTable_User_Output_Selection_ID, Properties.Resources.MsmHDProjectTable_HD_output, DbType.String, eumItem.eumIUndefined, false, false, false, false));
            // The three save-interval parts are required on every row, whatever the other
            // selectors hold. Only null fails the check, so 0 is accepted.
            _columns.Add(new ColumnDefinition("DtSaveHour", Properties.Resources.MsmHDProjectTable_Dt_Save_Hour, Properties.Resources.MsmHDProjectTable_HD_output, DbType.Int32, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DtSaveMin", Properties.Resources.MsmHDProjectTable_Dt_Save_Min, Properties.Resources.MsmHDProjectTable_HD_output, DbType.Int32, eumItem.eumIUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DtSaveSec", Properties.Resources.MsmHDProjectTable_Dt_Save_Sec, Properties.Resources.MsmHDProjectTable_HD_output, DbType.Int32, eumItem.eumIUndefined, false, false, false, false));

            // The count is taken after the last column defined here, and the shared row buffer
            // gets one slot per column. Every index GetRow gets from GetIndex for these columns
            // therefore falls inside the array.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
            #endregion
        }

        /// <summary>
        /// Gets the table description.
        /// </summary>
        public override string Description
        {
            // Description and TableDisplayName return the same resource text.
            get { return Properties.Resources.HDProjectTableDisplayName; }
        }

        /// <summary>
        /// Gets the table display name.
        /// </summary>
        public override string TableDisplayName
        {
            get { return Properties.Resources.HDProjectTableDisplayName; }
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var msm = msmData as msm_HDProject;
            // The typed row goes straight to the data source. Because the command is passed by
            // ref, the data source may assign a different command object, and the caller then sees
            // that one.
            _dataTables.DataSourceBase.Insert(msm, ref command);
        }

        /// <summary>
        /// Multis the insert specific.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item gives the data source the row type. LINQ First throws on an empty
            // sequence, so callers must pass at least one item.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_HDProject);
        }

        /// <summary>
        /// Creates a unique muid for tables with muid as primary key. It is only creating a candidate. To be sure it is unique
        /// it has to be checked in RecordSet.IsUnique().
        /// </summary>
        /// <returns>
        /// The created muid
        /// </returns>
        public override string CreateUniqueMuid()
        {
            // Candidates are built from the "Network_" prefix. This prefix also becomes the start
            // of the default result file name, because GetResultFilePath uses the MUID in that
            // name.
            return CreateUniqueMuid("Network_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">Optional parameter to specify new muid</param>
        /// <returns>The row</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation. An empty string is not null, so it would be used as
            // the MUID as it stands.
            string muid = newMuid ?? CreateUniqueMuid();
            // The first row in an empty table is always made active. For example, a row count of 0
            // gives ActiveProject = 1. Any later row takes the configured default, which may
            // differ from 1, so adding rows does not deactivate an existing active row.
            int? activeProject = _dataTables.DataSourceBase.GetNumberOfRows(_tableName) == 0 ? 1 : AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ActiveProject");
            // AltID comes from the alternative that is current for this table. Fields not set
            // here, such as Description, the file names, the folder path, HDName and SummaryID,
            // keep the default the row type gives them.
            return new msm_HDProject
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ScenarioID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "ScenarioID"),
                ActiveProject = activeProject,
                CRFFileNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "CRFFileNo"),
                RTCComputationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "RTCComputationNo"),
                LTSNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LTSNo"),
                GenerateJobListNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "GenerateJobListNo"),
                ADComputationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ADComputationNo"),
                WQComputationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "WQComputationNo"),
                STComputationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "STComputationNo"),
                GradedSedimentNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "GradedSedimentNo"),
                ELComputationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ELComputationNo"),
                ELIntegrationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ELIntegrationNo"),
                ComputationBegin = AmeliaDefaultValues.GetDefaultValueDateTime(_tableName, "ComputationBegin"),
                ComputationEnd = AmeliaDefaultValues.GetDefaultValueDateTime(_tableName, "ComputationEnd"),
                TimeStepType = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TimeStepType"),
                DtFixedSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtFixedSec"),
                DtMinSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtMinSec"),
                DtMaxSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtMaxSec"),
                DtIncreaseFactor = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "DtIncreaseFactor"),
                ADPNetworkFileNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ADPNetworkFileNo"),
                HDHotStartNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "HDHotStartNo"),
                ADHotStartNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ADHotStartNo"),
                HDOutputNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "HDOutputNo"),
                UserOutputNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "UserOutputNo"),
                DtSaveHour = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtSaveHour"),
                DtSaveMin = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtSaveMin"),
                DtSaveSec = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "DtSaveSec")
            };

        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            // GetRow always returns the same _currentRow instance and overwrites its contents. A
            // caller that keeps an earlier result will see it change on the next call. When no row
            // matches the MUID, the buffer comes back holding whatever the last successful call
            // wrote.
            var msmRow = (msm_HDProject)Get(muid);
            if(msmRow == null)
                return _currentRow;

            _currentRow.MUID = msmRow.MUID;
            var currentColumnIndex = _columns.GetIndex("MUID");
            _currentRow.Data[currentColumnIndex] = msmRow.MUID;
            currentColumnIndex = _columns.GetIndex("ScenarioID");
            _currentRow.Data[currentColumnIndex] = msmRow.ScenarioID;
            currentColumnIndex = _columns.GetIndex("Description");
            _currentRow.Data[currentColumnIndex] = msmRow.Description;
            currentColumnIndex = _columns.GetIndex("ActiveProject");
            // Convert.ToString turns a null value into an empty string. The text columns, which
            // are assigned directly, can stay null.
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ActiveProject);
            currentColumnIndex = _columns.GetIndex("CRFFileNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.CRFFileNo);
            currentColumnIndex = _columns.GetIndex("CRFFileName");
            _currentRow.Data[currentColumnIndex] = msmRow.CRFFileName;
            currentColumnIndex = _columns.GetIndex("RTCComputationNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.RTCComputationNo);

            currentColumnIndex = _columns.GetIndex("LTSNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.LTSNo);
            currentColumnIndex = _columns.GetIndex("GenerateJobListNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.GenerateJobListNo);
            currentColumnIndex = _columns.GetIndex("MJLFileName");
            _currentRow.Data[currentColumnIndex] = msmRow.MJLFileName;

            currentColumnIndex = _columns.GetIndex("ADComputationNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ADComputationNo);
            currentColumnIndex = _columns.GetIndex("WQComputationNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.WQComputationNo);
            currentColumnIndex = _columns.GetIndex("STComputationNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.STComputationNo);
            currentColumnIndex = _columns.GetIndex("GradedSedimentNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.GradedSedimentNo);
            currentColumnIndex = _columns.GetIndex("ELComputationNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ELComputationNo);
            currentColumnIndex = _columns.GetIndex("ELIntegrationNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ELIntegrationNo);
            currentColumnIndex = _columns.GetIndex("ComputationBegin");
            // Dates are formatted with the current culture, so the text depends on the machine's
            // regional settings.
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ComputationBegin);
            currentColumnIndex = _columns.GetIndex("ComputationEnd");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ComputationEnd);
            currentColumnIndex = _columns.GetIndex("TimeStepType");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.TimeStepType);
            currentColumnIndex = _columns.GetIndex("DtFixedSec");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtFixedSec);
            currentColumnIndex = _columns.GetIndex("DtMinSec");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtMinSec);
            currentColumnIndex = _columns.GetIndex("DtMaxSec");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtMaxSec);
            currentColumnIndex = _columns.GetIndex("DtIncreaseFactor");
            // The double is also formatted with the current culture. For example, 1.5 becomes
            // "1,5" under a culture that uses the comma as its decimal separator.
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtIncreaseFactor);
            currentColumnIndex = _columns.GetIndex("ADPNetworkFileNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ADPNetworkFileNo);
            currentColumnIndex = _columns.GetIndex("ADPFileName");
            _currentRow.Data[currentColumnIndex] = msmRow.ADPFileName;
            currentColumnIndex = _columns.GetIndex("HDHotStartNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.HDHotStartNo);
            // These assignments run in a different order from the column definitions, but GetIndex
            // resolves each slot by name, so the order of assignment has no effect.
            currentColumnIndex = _columns.GetIndex("HDHotStartDateTime");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.HDHotStartDateTime);
            currentColumnIndex = _columns.GetIndex("HDHotStartFileName");
            _currentRow.Data[currentColumnIndex] = msmRow.HDHotStartFileName;
            currentColumnIndex = _columns.GetIndex("ADHotStartNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ADHotStartNo);
            currentColumnIndex = _columns.GetIndex("ADHotStartDateTime");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.ADHotStartDateTime);
            currentColumnIndex = _columns.GetIndex("ADHotStartFileName");
            _currentRow.Data[currentColumnIndex] = msmRow.ADHotStartFileName;
            currentColumnIndex = _columns.GetIndex("SummaryID");
            _currentRow.Data[currentColumnIndex] = msmRow.SummaryID;
            currentColumnIndex = _columns.GetIndex("HDOutputNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.HDOutputNo);
            currentColumnIndex = _columns.GetIndex("HDFolderPath");
            _currentRow.Data[currentColumnIndex] = msmRow.HDFolderPath;
            currentColumnIndex = _columns.GetIndex("HDName");
            _currentRow.Data[currentColumnIndex] = msmRow.HDName;
            currentColumnIndex = _columns.GetIndex("UserOutputNo");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.UserOutputNo);
            currentColumnIndex = _columns.GetIndex("UserOutputSelectionID");
            _currentRow.Data[currentColumnIndex] = msmRow.UserOutputSelectionID;
            currentColumnIndex = _columns.GetIndex("DtSaveHour");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtSaveHour);
            currentColumnIndex = _columns.GetIndex("DtSaveMin");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtSaveMin);
            currentColumnIndex = _columns.GetIndex("DtSaveSec");
            _currentRow.Data[currentColumnIndex] = Convert.ToString(msmRow.DtSaveSec);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Perform the check of the specified sewer project row
        /// </summary>
        /// <param name="row">The row.</param>
        protected override bool DoValidateRow(IMUData row)
        {
            // A null row, or a row of another type, counts as valid and records no messages.
            var msmRow = row as msm_HDProject;
            if (msmRow == null)
                return true;
            // Messages are keyed by column name. Each key below is added at most once, which keeps
            // Dictionary.Add from throwing on a duplicate.
            var messages = new Dictionary<string, string>();
            // Selector value 2 requires the matching file name. Null and "" fail alike.
            if (msmRow.CRFFileNo == 2 && string.IsNullOrEmpty(msmRow.CRFFileName))
                messages.Add("CRFFileName", Properties.Resources.MsmHDProjectTable_Runoff_simulation_should_not_be_empty);
            if (msmRow.ADPNetworkFileNo == 2 && string.IsNullOrEmpty(msmRow.ADPFileName))
                messages.Add("ADPFileName", Properties.Resources.ADP_file_name_should_not_be_empty);
            if (msmRow.HDHotStartNo == 2 && string.IsNullOrEmpty(msmRow.HDHotStartFileName))
                messages.Add("HDHotStartFileName", Properties.Resources.MsmHDProjectTable_HD_hot_start_file_name_should_not_be_empty);
            // The hot-start date-time is only tested for null. Its value is not compared with the
            // computation period.
            if (msmRow.HDHotStartNo == 2 && msmRow.HDHotStartDateTime == null)
                messages.Add("HDHotStartDateTime", Properties.Resources.MsmHDProjectTable_Start_of_HD_hot_start_should_not_be_empty);
            if (msmRow.ADHotStartNo == 2 && string.IsNullOrEmpty(msmRow.ADHotStartFileName))
                messages.Add("ADHotStartFileName", Properties.Resources.MsmHDProjectTable_AD_hot_start_file_name_should_not_be_empty);
            if (msmRow.ADHotStartNo == 2 && msmRow.ADHotStartDateTime == null)
                messages.Add("ADHotStartDateTime", Properties.Resources.MsmHDProjectTable_Start_of_AD_hot_start_should_not_be_empty);
            if (msmRow.HDOutputNo == 2 && string.IsNullOrEmpty(msmRow.HDFolderPath))
                messages.Add("HDFolderPath", Properties.Resources.Result_folder_should_not_be_empty);
            // Output option 3 needs HDName because GetResultFilePath returns it as the whole
            // result path.
            if (msmRow.HDOutputNo == 3 && string.IsNullOrEmpty(msmRow.HDName))
                messages.Add("HDName", Properties.Resources.Result_name_should_not_be_empty);
            // Equal begin and end times pass. For example, a begin of 10:00 and an end of 09:00 on
            // the same day attach the message to ComputationEnd.
            if (msmRow.ComputationBegin.HasValue && msmRow.ComputationEnd.HasValue && msmRow.ComputationBegin.Value > msmRow.ComputationEnd.Value)
                messages.Add("ComputationEnd", string.Format("{0} {1} {2}.", Properties.Resources.Computation_End, Properties.Resources.Must_Be_Bigger_Than, Properties.Resources.Computation_Begin));
            // With any TimeStepType other than 1 or 2, none of the step columns are required.
            if(msmRow.TimeStepType == 1 && msmRow.DtFixedSec == null)
                messages.Add("DtFixedSec", string.Format("{0} {1}", Properties.Resources.Dt_Fixed_Sec, Properties.Resources.Should_Not_Be_Empty));
            if(msmRow.TimeStepType == 2 && msmRow.DtMaxSec == null)
                messages.Add("DtMaxSec", string.Format("{0} {1}", Properties.Resources.MsmHDProjectTable_Dt_Max_Sec, Properties.Resources.Should_Not_Be_Empty));
            if (msmRow.TimeStepType == 2 && msmRow.DtMinSec == null)
                messages.Add("DtMinSec", string.Format("{0} {1}", Properties.Resources.MsmHDProjectTable_Dt_Min_Sec, Properties.Resources.Should_Not_Be_Empty));
            if (msmRow.TimeStepType == 2 && msmRow.DtIncreaseFactor == null)
                messages.Add("DtIncreaseFactor", string.Format("{0} {1}", Properties.Resources.MsmHDProjectTable_Increase_Factor, Properties.Resources.Should_Not_Be_Empty));
            if (msmRow.DtSaveHour == null)
                messages.Add("DtSaveHour", string.Format("{0} {1}", Properties.Resources.MsmHDProjectTable_Dt_Save_Hour, Properties.Resources.Should_Not_Be_Empty));
            if (msmRow.DtSaveMin == null)
                messages.Add("DtSaveMin", string.Format("{0} {1}", Properties.Resources.MsmHDProjectTable_Dt_Save_Min, Properties.Resources.Should_Not_Be_Empty));
            if (msmRow.DtSaveSec == null)
                messages.Add("DtSaveSec", string.Format("{0} {1}", Properties.Resources.MsmHDProjectTable_Dt_Save_Sec, Properties.Resources.Should_Not_Be_Empty));
            // The messages are stored under the row's MUID only when at least one check failed.
            if (messages.Count > 0)
                validationInfo.Add(msmRow.MUID, messages);
            // The row is valid exactly when no check added a message.
            return messages.Count == 0;
        }

        /// <summary>
        /// Setting ActiveProject to the exact string "1" makes the change exclusive. For example,
        /// with A active and B inactive, activating B builds a group that sets B to 1 and A to 0.
        /// Any other column or value, including "01", goes to the base command. The coalescing
        /// value is used only on the base path.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (column == "ActiveProject" && newValue == "1")
            {
                // If a new project is activated all other are deactivated
                var activeMuids = GetMUIDs("ActiveProject", "1");
                // The target is taken out so it is not reset to 0 along with the others. If it was
                // the only active row, the list is now empty, and the base command is used.
                activeMuids.Remove(muid);
                if (activeMuids.Count > 0)
                {
                    var groupCommand = new CommandGroup(DataTables,true);
                    // The target is set first, then each other active row is set to 0, all inside
                    // one group.
                    groupCommand.Add(new SetValueInt(this, muid, column, 1));
                    foreach (var activeMuid in activeMuids)
                    {
                        groupCommand.Add(new SetValueInt(this, activeMuid, "ActiveProject", 0));

                    }
                    return groupCommand;
                }
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Gets full path to result file.
        /// </summary>
        /// <param name="projectPath">The project path</param>
        /// <returns></returns>
        public string GetResultFilePath(string projectPath)
        {
            // With no database connection, there are no rows to read, so the path is empty.
            if (_dataTables.DataSourceBase.DbConnection == null) //empty project
                return string.Empty;
            msm_HDProject hdProject = null;
            // Rows are read in GetMUIDs order until the first active one. If none is active,
            // hdProject holds the last row read, and the test below rejects it. An empty table
            // leaves hdProject null.
            var ids = GetMUIDs();
            foreach (var id in ids)//In most of cases there are only one project stored in the database, but could be more.
            {
                hdProject = (msm_HDProject)Get(id);
                if (hdProject.ActiveProject == 1)
                    break;
            }
            if (hdProject == null || hdProject.ActiveProject != 1)
                return string.Empty;

            string folderPath = "";
            string fileName = "";
            // For example, with HDOutputNo 1, projectPath "C:\p", MUID "Network_1" and ScenarioID
            // "Base", the result is "C:\p\Network_1Base.res1d". Option 3 returns HDName unchanged,
            // with no extension added.
            if (hdProject.HDOutputNo == 1)
                folderPath = projectPath + "\\";
            else if (hdProject.HDOutputNo == 2)
                folderPath = hdProject.HDFolderPath + "\\";
            else if (hdProject.HDOutputNo == 3)
                return hdProject.HDName;
            // A value outside 1 to 3 leaves the folder empty. If that value is still at most 2,
            // only the bare file name plus ".res1d" is returned.
            if (hdProject.HDOutputNo <= 2)
                fileName = hdProject.MUID + hdProject.ScenarioID;
            return folderPath + fileName + ".res1d";
        }

        /// <summary>
        /// This follows GetResultFilePath, so the same active-row and output-option rules apply.
        /// With option 3 the name is taken from HDName, with HDName's own extension dropped. For
        /// example, "D:\r\run.res1d" gives "D:\r\run_ErrorLog.html".
        /// </summary>
        public string GetErrorLogFileName(string projectPath)
        {
            var path = GetResultFilePath(projectPath);
            // The log sits next to the result file, with "_ErrorLog.html" in place of the
            // extension. For example, "C:\p\Network_1Base.res1d" gives
            // "C:\p\Network_1Base_ErrorLog.html". An empty result path gives an empty name.
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            return Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + "_ErrorLog.html";
        }

        /// <summary>
        /// This uses the same active-row and output-option rules as the error log name, because
        /// both start from GetResultFilePath.
        /// </summary>
        public string GetSummaryFileName(string projectPath)
        {
            var path = GetResultFilePath(projectPath);
            // Same naming rule as the error log, with the suffix "_Summary.html". For example,
            // "C:\p\Network_1Base.res1d" gives "C:\p\Network_1Base_Summary.html". An empty result
            // path gives an empty name.
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            return Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + "_Summary.html";
        }

        /// <summary>
        /// Every row with a nonzero GenerateJobListNo is set to 0 in one update. This goes straight
        /// through the data source, not through a command built by GetSetValueCommand.
        /// </summary>
        public void DisableLTSJobListGeneration()
        {
            const string whereconstraint = "GenerateJobListNo<> 0";
            _dataTables.DataSourceBase.UpdateIntsWhere(_tableName, "GenerateJobListNo", 0, whereconstraint);
        }
    }
}
