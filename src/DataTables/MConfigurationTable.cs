/*
 * Manages the m_Configuration table of named settings, where each row holds an integer, double or
 * text value plus a section and a comment. The constructor defines the six columns and fills a
 * private dictionary of typed defaults. CreateDefaultRecords deletes every sectioned row and
 * writes those defaults back through Insert, and GetDefaultValueConfig and IsDefaultValue compare
 * against the same dictionary. RunHD, RunRR and RunHDRR replace one RunEngineMode row that has no
 * section, and GetRunSimOption reads that row back as a simulation option. GetRow copies one
 * stored record into a shared row buffer, and boolFields with IsBoolRecord mark which setting
 * names count as boolean flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>These are called COnfigurations.</summary>
    public class MConfigurationTable : BaseTable<m_Configuration>, IMConfigurationTable
    {
        #region Fields

        /// <summary>
        /// Maps each setting MUID to its default value, value type, section and comment resource
        /// id. It is filled once by the constructor and read by CreateDefaultRecords,
        /// GetDefaultValueConfig and IsDefaultValue; keys are compared case-sensitively, so
        /// "summaryoutput" does not find "SummaryOutput".
        /// </summary>
        private readonly Dictionary<string, DefaultRecord> _defaultValues = new Dictionary<string, DefaultRecord>();

        /// <summary>
        /// Setting MUIDs that IsBoolRecord reports as boolean flags. Every name listed here has an
        /// integer default of 0 or 1 in the defaults dictionary, so the flag value lives in
        /// ValueInt. Adding a name here without a matching default only affects IsBoolRecord.
        /// </summary>
        public string[] boolFields = { "ENHANCED_UNIT_PRECISION", // General
                                            "CALCULATE_BC_SUMMARY_FROM_TS", // General
                                            "THREADOPTION", // MOUSESimLaunch
                                            "SummaryOutput", // MouseRunoff
                                            "RUNOFF_B_ExtraOutput", // MouseRunoff
                                            "RUNOFF_B_NEW1",// MouseRunoff
                                            "RUNOFF_B_NEW2",// MouseRunoff
                                            "RUNOFF_B_EVAPORATION",// MouseRunoff
                                            "RUNOFF_B_Variable_dT",// MouseRunoff
                                            "RUNOFF_A_TimeJump",//MouseRunoff
                                            "SRQ_USE_REDAREA",// MouseRunoff
                                            "NL_CATCHMENT_GROUPING",//MouseRunoff_C
                                            "NAM_HOTSTART_VER", //MouseNam
                                            "Use_ModelA_RedFactor", //MouseNam
                                            "RDIBSNOWRESULTDETAILED", //MouseNam
                                            "WRITE_NOF_FILE", //MouseNam
                                            "HDSummaryGeneratedWaterReport", //MouseHD
                                            "AllowPMlinksConnectToValves", //MouseHD
                                            "AllowPMlinksConnectToPumps", //MouseHD
                                            "PUMP_CURVE_RANGE_CHECK", //MouseHD
                                            "IMP_FRICTION", //MouseHD
                                            "WRITESURFACEFLOODRESULTS", //MouseHD
                                            "WRITEINFLOWLIMITATIONSTORAGEVOLUME", //MouseHD
                                            "PRINT_EXTRA_INFO", //MouseHD
                                            "PRINT_WARNINGS", //MouseHD
                                            "LINEAR_PUMP_ACC", //MouseHD
                                            "LONGTERM_POSTPROCESS", //MouseHD
                                            "PRODUCE_MOUSE650OUT", //MouseHD
                                            "NEW_RESERVOIRBASIN", //MouseHD
                                            "INCLUDE_DTMINMAX_IN_JOBLIST", //MouseHD
                                            "IMPLICIT_PUMP", //MouseHD
                                            "LeakageAllowed", //MouseHD
                                            "NATURAL_DEPTH_SLOPE_NEW", //MouseHD
                                            "MOUSE_MIKE21_LOGCONTENT", //MouseHD
                                            "M21_AS_GROUNDLEVEL", //MouseHD
                                            "MM21_SILENT", //MouseHD
                                            "USE_ELEVATION_LOSS", //MouseHD
                                            "PERFORMANCE_MONITOR", //MouseHD
                                            "UND_VALIDATION", //MouseHD
                                            "ALTERNATIVELOWFLOW",//MouseHD
                                            "CALC_VELOCITY_FIRSTQGP", //MouseHD
                                            "UseEffectiveAreaRadius",//MouseHD
                                            "WRITE_TIMESTEPCONDITIONS_SUMMARY", //TimeStepControl
                                            "PRINT_WEIR_AD", //MouseTRAP
                                            "PRINT_PUMP_AD", //MouseTRAP
                                            "PRINT_NODE_AD", //MouseTRAP
                                            "PRINT_GRID_AD", //MouseTRAP
                                            "PRINT_GRID_MASS_AD", //MouseTRAP
                                            "PRINT_MASS_BALANCE_AD",//MouseTRAP
                                            "PRINT_BASIN_ST", //MouseTRAP
                                            "PRINT_WEIR_ST", //MouseTRAP
                                            "PRINT_PUMP_ST", //MouseTRAP
                                            "PRINT_SEDIMENT_TRANSPORT", //MouseTRAP
                                            "PRINT_BED_LEVEL_ST", //MouseTRAP
                                            "PRINT_MASS_BALANCE_ST", //MouseTRAP
                                            "PRINT_BED_SHEAR_STRESS", //MouseTRAP
                                            "PRINT_DIM_LESS_BED_SHEAR_STRESS", //MouseTRAP
                                            "CalculateBlendFromSubtraction", //MouseTRAP
                                            "NEW_CONTINUITY"}; //MouseHD

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds the column layout and the defaults dictionary, so both are ready before any read
        /// or write on this table.
        /// </summary>
        public MConfigurationTable()
        {
            _tableName = "m_Configuration";

            // Column order here fixes the positions GetRow writes into, because GetRow looks each
            // one up by name through _columns.GetIndex.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, (eumItem)999, false, false));
            _columns.Add(new ColumnDefinition("Section", Resources.MConfigurationTable_Section, Resources.DataTable_Misc, DbType.String, (eumItem)999, false, false));
            _columns.Add(new ColumnDefinition("Comment", Resources.MConfigurationTable_Comment, Resources.DataTable_Misc, DbType.String, (eumItem)999, false, false));
            _columns.Add(new ColumnDefinition("ValueInt", Resources.MConfigurationTable_Value_Int, Resources.DataTable_Misc, DbType.Int32, (eumItem)999, false, false));
            _columns.Add(new ColumnDefinition("ValueDouble", Resources.MConfigurationTable_Value_Double, Resources.DataTable_Misc, DbType.Double, (eumItem)999, false, false));
            _columns.Add(new ColumnDefinition("ValueText", Resources.MConfigurationTable_Value_Text, Resources.DataTable_Misc, DbType.String, (eumItem)999, false, false));
            
            // Must run after all six columns are added: the count recorded here and the buffer
            // size below both rely on the finished column list.
            _columns.DefaultColumnCount = _columns.Count;
            // Shared buffer reused by every GetRow call, so its contents are overwritten on each
            // lookup.
            _currentRow.Data = new string[_columns.Count];

            // Runs last in the constructor; it throws if any MUID is added twice, because it uses
            // Dictionary.Add.
            CreateDefaultRecordsDictionary();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Casts with "as", so a row that is not an m_Configuration reaches the data source's
        /// Insert as null.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            m_Configuration mMConfiguration = msmData as m_Configuration;
            _dataTables.DataSourceBase.Insert(mMConfiguration, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item picks the typed overload for the whole batch; First throws
            // InvalidOperationException on an empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_Configuration);
        }

        public override string CreateUniqueMuid()
        {
            // Generated MUIDs for this table begin with "Config_".
            return CreateUniqueMuid("Config_");
        }

        /// <summary>
        /// Only MUID and AltID are set; Section, Comment and all three value columns keep their
        /// defaults until the caller fills them.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A null argument means generate a new MUID; a given one is used as is, with no
            // uniqueness check here.
            var newMuidToUse = newMuid ?? CreateUniqueMuid();
            var row = new m_Configuration()
            {
                MUID = newMuidToUse,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };

            return row;
        }

        /// <summary>
        /// Returning false tells the base table that rows of this table need no validation step.
        /// </summary>
        protected override bool ValidationRequired()
        {
            return false;
        }

        /// <summary>
        /// Fills the shared _currentRow with one record's values as strings, in column order, and
        /// returns it after user-defined columns are added.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            m_Configuration mMConfiguration = (m_Configuration)Get(muid);
            // For an unknown MUID the buffer is returned without being changed, so it still holds
            // whatever the previous lookup left in it.
            if (mMConfiguration == null)
            {
                return _currentRow;
            }
            _currentRow.MUID = mMConfiguration.MUID;
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = mMConfiguration.MUID;
            index = _columns.GetIndex("Section");
            _currentRow.Data[index] = mMConfiguration.Section;
            index = _columns.GetIndex("Comment");
            _currentRow.Data[index] = mMConfiguration.Comment;
            index = _columns.GetIndex("ValueInt");
            // ValueInt is nullable; a null value becomes an empty string through
            // Convert.ToString(object).
            _currentRow.Data[index] = System.Convert.ToString(mMConfiguration.ValueInt);
            index = _columns.GetIndex("ValueDouble");
            // The double is formatted with the current culture, so the decimal separator depends
            // on the thread's culture settings.
            _currentRow.Data[index] = System.Convert.ToString(mMConfiguration.ValueDouble);
            index = _columns.GetIndex("ValueText");
            _currentRow.Data[index] = mMConfiguration.ValueText;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public Dictionary<string, string> GetConfigList()
        {
            // Returns a MUID-to-Section map for the m_Configuration table, built by the data
            // source.
            return _dataTables.DataSourceBase.GetMuidStringFieldsWhereAndOrdered("m_Configuration", "Section", null, null, true);
        }

        /// <summary>
        /// Returns the default for a setting as a boxed int, double or string, chosen by the
        /// record's type. For example, "BNDBUFFERSIZE" gives 4096 and "CW1" gives 6.40. An unknown
        /// MUID gives null.
        /// </summary>
        public object GetDefaultValueConfig(string muid)
        {
            DefaultRecord record;
            // TryGetValue leaves record null when the key is missing, which the next line turns
            // into a null result.
            _defaultValues.TryGetValue(muid, out record);
            if (record == null) return null;

            switch (record.Type)
            {
                case DefaultRecordType.ConfigDouble:
                    return record.dValue;

                case DefaultRecordType.ConfigString:
                    return record.sValue;

                case DefaultRecordType.ConfigInteger:
                    return record.iValue;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Compares the stored value against the default, reading only the column that matches the
        /// default's type. For "CW1", for example, it reads ValueDouble and checks it against 6.40.
        /// An unknown MUID returns false, so settings without a default never count as default.
        /// </summary>
        public bool IsDefaultValue(string muid)
        {
            DefaultRecord record;
            _defaultValues.TryGetValue(muid, out record);
            if (record == null) return false;
      

            switch (record.Type)
            {
                case DefaultRecordType.ConfigDouble:
                    // Only ValueDouble is consulted for a double default; values stored in the
                    // other two columns of the row are ignored.
                    var dv = GetDouble(muid, "ValueDouble", true);
                    return dv == record.dValue;

                case DefaultRecordType.ConfigString:
                    var sv = GetString(muid, "ValueText");
                    return sv == record.sValue;

                case DefaultRecordType.ConfigInteger:
                    var iv = GetInt(muid, "ValueInt");
                    return iv == record.iValue;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the engine mode to 1. Delete followed by Insert leaves exactly one RunEngineMode
        /// row, so repeated calls replace the value rather than adding rows.
        /// </summary>
        public void RunHD()
        {
            // The row gets no Section, so ClearRecords, which deletes only sectioned rows, leaves
            // the engine mode in place.
            var mConfig = new m_Configuration { MUID = "RunEngineMode", ValueInt = 1 };
            _dataTables.DataSourceBase.Delete(_tableName, mConfig);
            IDbCommand command = null;
            _dataTables.DataSourceBase.Insert(mConfig, ref command);
            command.Dispose();
        }

        /// <summary>
        /// Same replace pattern as RunHD, with engine mode 2.
        /// </summary>
        public void RunRR()
        {
            var mConfig = new m_Configuration { MUID = "RunEngineMode", ValueInt = 2 };
            _dataTables.DataSourceBase.Delete(_tableName, mConfig);
            IDbCommand command = null;
            _dataTables.DataSourceBase.Insert(mConfig, ref command);
            command.Dispose();
        }

        /// <summary>
        /// Same replace pattern as RunHD, with engine mode 3.
        /// </summary>
        public void RunHDRR()
        {
            var mConfig = new m_Configuration { MUID = "RunEngineMode", ValueInt = 3 };
            _dataTables.DataSourceBase.Delete(_tableName, mConfig);
            IDbCommand command = null;
            _dataTables.DataSourceBase.Insert(mConfig, ref command);
            command.Dispose();
        }

        /// <summary>
        /// Turns the stored RunEngineMode integer into a MUSimulationOption. RunHD, RunRR and
        /// RunHDRR write 1, 2 and 3.
        /// </summary>
        public MUSimulationOption GetRunSimOption()
        {
            var config = (m_Configuration)Get("RunEngineMode");
           // An unset ValueInt or a missing RunEngineMode row falls back to 1, hydraulics only.
           int valueInt =  (config?.ValueInt).GetValueOrDefault(1);
            // An enum cast accepts any integer, so a value outside those the setters write still
            // converts without error.
            return (MUSimulationOption)valueInt;
        }

        /// <summary>
        /// Adds one typed default. The first non-null value wins, in the order integer, double,
        /// text. For example, ("RUNOFF_B_DRYDEPTHMM", null, 0.001, null) stores a ConfigDouble
        /// record with dValue 0.001.
        /// </summary>
        private void CreateDefaultRecord(string muid, string section, string comment,
            int? ivalue, double? dvalue, string svalue)
        {
            // If every value is null, nothing is added and the indexer below throws
            // KeyNotFoundException. A repeated MUID makes Add throw ArgumentException.
            if (ivalue != null)
            {
                _defaultValues.Add(muid, new DefaultRecord { iValue = ivalue, Type = DefaultRecordType.ConfigInteger });
            }
            else if (dvalue != null)
            {
                _defaultValues.Add(muid, new DefaultRecord { dValue = dvalue, Type = DefaultRecordType.ConfigDouble });
            }
            else if (svalue != null)
            {
                _defaultValues.Add(muid, new DefaultRecord { sValue = svalue, Type = DefaultRecordType.ConfigString });
            }
            // Comment id and section are set after the typed branch so that all three branches
            // share them.
            _defaultValues[muid].CommentId = comment;
            _defaultValues[muid].Section = section;
        }

        /// <summary>
        /// Removes only rows that have a Section. Every default written by CreateDefaultRecords has
        /// one, so those rows go, while the sectionless RunEngineMode row survives.
        /// </summary>
        public override void ClearRecords()
        {
            var sqlDelete = string.Format(CultureInfo.InvariantCulture, "DELETE FROM m_Configuration WHERE Section IS NOT NULL");
            _dataTables.DataSourceBase.ExecuteSqlNonQuery(sqlDelete);
        }

        /// <summary>
        /// Exact, case-sensitive match against boolFields. The loop scans the whole array even
        /// after a hit, so the result is simply whether any entry equals recordName.
        /// </summary>
        public bool IsBoolRecord(string recordName)
        {
            var isBool = false;
            foreach(var boolField in boolFields)
            {
                if (boolField == recordName)
                {
                    isBool = true;
                }
            }
            return isBool;
        }

        

        /// <summary>
        /// Resets the table to its defaults. Clearing first removes existing sectioned rows, so the
        /// inserts that follow do not collide with old MUIDs.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            ClearRecords();

            foreach (var key in _defaultValues)
            {
                // Copies all three value fields from the default. Two of them are null for every
                // record, because CreateDefaultRecord stores only one value per MUID.
                var mdata = new m_Configuration
                {
                    MUID = key.Key,
                    Section = key.Value.Section,
                    Comment = Resources.ResourceManager.GetString(key.Value.CommentId),
                    ValueInt = key.Value.iValue,
                    ValueDouble = key.Value.dValue,
                    ValueText = key.Value.sValue,
                };
                Insert(mdata, null, true);
            }
        }

        /// <summary>
        /// Declares every default setting, grouped by the section string stored with it. HTMBROWSER
        /// is the only text default; every other entry is an integer or a double, and each MUID
        /// appears once.
        /// </summary>
        private void CreateDefaultRecordsDictionary()
        {
            // General
            CreateDefaultRecord("ENHANCED_UNIT_PRECISION", "General", "ENHANCED_UNIT_PRECISION", 1, null, null);
            // Section strings such as "General" are written to the Section column by
            // CreateDefaultRecords and are what ClearRecords relies on being non-null.
            CreateDefaultRecord("CALCULATE_BC_SUMMARY_FROM_TS", "General", "CALCULATE_BC_SUMMARY_FROM_TS", 0, null, null);
            // MouseBrowser
            CreateDefaultRecord("HTMBROWSER", "Mbrowser", "HTMBROWSER", null, null, "C:\\Program Files\\Internet Explorer\\IEXPLORE.EXE");
            // Integer defaults go in the fourth argument and leave the double and text arguments
            // null.
            CreateDefaultRecord("MAX_LOG_FILE", "Mbrowser", "MAX_LOG_FILE", 3, null, null);
            CreateDefaultRecord("SUMMARY_NAME", "Mbrowser", "SUMMARY_NAME", 2, null, null);

            // MOUSESimLaunch
            CreateDefaultRecord("THREADOPTION", "MOUSESimLaunch", "THREADOPTION", 0, null, null);

            //MouseRunoff
            CreateDefaultRecord("SummaryOutput", "MouseRunoff", "SummaryOutput", 1, null, null);
            CreateDefaultRecord("IntegratedHorton", "MouseRunoff", "IntegratedHorton", 0, null, null);
            // Double defaults pass null for the integer argument, so the second branch of
            // CreateDefaultRecord stores them.
            CreateDefaultRecord("RUNOFF_B_DRYDEPTHMM", "MouseRunoff", "RUNOFF_B_DRYDEPTHMM", null, 0.001, null);
            CreateDefaultRecord("RUNOFF_B_ExtraOutput", "MouseRunoff", "RUNOFF_B_ExtraOutput", 0, null, null);
            CreateDefaultRecord("RUNOFF_B_NEW1", "MouseRunoff", "RUNOFF_B_NEW1", 1, null, null);
            CreateDefaultRecord("RUNOFF_B_NEW2", "MouseRunoff", "RUNOFF_B_NEW2", 1, null, null);
            CreateDefaultRecord("RUNOFF_B_LOW_FLOW", "MouseRunoff", "RUNOFF_B_LOW_FLOW", null, 0.001, null);
            CreateDefaultRecord("RUNOFF_A_INITLOSS_RECOVER", "MouseRunoff", "RUNOFF_A_INITLOSS_RECOVER", null, 0.00005, null);
            // The B and C variants use the comment id "RUNOFF_A_INITLOSS_RECOVER", so all three
            // rows receive the same resource comment text.
            CreateDefaultRecord("RUNOFF_B_INITLOSS_RECOVER", "MouseRunoff", "RUNOFF_A_INITLOSS_RECOVER", null, 0.00005, null);
            CreateDefaultRecord("RUNOFF_C_INITLOSS_RECOVER", "MouseRunoff", "RUNOFF_A_INITLOSS_RECOVER", null, 0.00005, null);
            CreateDefaultRecord("RUNOFF_B_EVAPORATION", "MouseRunoff", "RUNOFF_B_EVAPORATION", 0, null, null);
            CreateDefaultRecord("RUNOFF_B_Variable_dT", "MouseRunoff", "RUNOFF_B_Variable_dT", 0, null, null);
            // The comment id here is "RUNOFF_B_Variable_dT", so this row's Comment comes from that
            // resource.
            CreateDefaultRecord("RUNOFF_A_TimeJump", "MouseRunoff", "RUNOFF_B_Variable_dT", 0, null, null);
            CreateDefaultRecord("RMSE_Method", "MouseRunoff", "RMSE_Method", 2, null, null);
            CreateDefaultRecord("WBL_Method", "MouseRunoff", "WBL_Method", 2, null, null);
            CreateDefaultRecord("SRQ_USE_REDAREA", "MouseRunoff", "SRQ_USE_REDAREA", 1, null, null);

            //MouseRunoff_C
            CreateDefaultRecord("NL_CATCHMENT_GROUPING", "MouseRunoff_C", "NL_CATCHMENT_GROUPING", 0, null, null);
            CreateDefaultRecord("NL_CONCEPT_DRYDEPTH", "MouseRunoff_C", "NL_CONCEPT_DRYDEPTH", null, 0.001, null);
            CreateDefaultRecord("RunoffC2LagTimeConstSwitch", "MouseRunoff_C", "RunoffC2LagTimeConstSwitch", 1, null, null);

            //MouseNam
            CreateDefaultRecord("A_STOP_FLOW", "MouseNam", "A_STOP_FLOW", null, 0.001, null);
            // Shares the "A_STOP_FLOW" comment id; the same pairing follows for the LIMIT_RAIN
            // entries.
            CreateDefaultRecord("B_STOP_FLOW", "MouseNam", "A_STOP_FLOW", null, 0.001, null);
            CreateDefaultRecord("A_LIMIT_RAIN", "MouseNam", "A_LIMIT_RAIN", null, 0.00001, null);
            CreateDefaultRecord("B_LIMIT_RAIN", "MouseNam", "A_LIMIT_RAIN", null, 0.00001, null);
            CreateDefaultRecord("NAM_HOTSTART_VER", "MouseNam", "NAM_HOTSTART_VER", 1, null, null);
            CreateDefaultRecord("Use_ModelA_RedFactor", "MouseNam", "Use_ModelA_RedFactor", 1, null, null);
            CreateDefaultRecord("RDIBSNOWRESULTDETAILED", "MouseNam", "RDIBSNOWRESULTDETAILED", 0, null, null);
            CreateDefaultRecord("WRITE_NOF_FILE", "MouseNam", "WRITE_NOF_FILE", 1, null, null);
            //MouseHD
            CreateDefaultRecord("PCSWriteToEXCEL", "MouseHD", "PCSWriteToEXCEL", 1, null, null);

            CreateDefaultRecord("HDSummaryGeneratedWaterReport", "MouseHD", "HDSummaryGeneratedWaterReport", 0, null, null);
            // The three settings after HDSummaryGeneratedWaterReport reuse its comment id but
            // carry their own values: 0.1, 0.01 and the integer 3.
            CreateDefaultRecord("HDSummaryGeneratedWaterLowLimitLink", "MouseHD", "HDSummaryGeneratedWaterReport", null, 0.1, null);
            CreateDefaultRecord("HDSummaryGeneratedWaterLowLimitNode", "MouseHD", "HDSummaryGeneratedWaterReport", null, 0.01, null);
            CreateDefaultRecord("HDSummaryGeneratedWaterDecimals", "MouseHD", "HDSummaryGeneratedWaterReport", 3, null, null);

            CreateDefaultRecord("AllowPMlinksConnectToValves", "MouseHD", "AllowPMlinksConnectToValves", 0, null, null);
            CreateDefaultRecord("AllowPMlinksConnectToPumps", "MouseHD", "AllowPMlinksConnectToPumps", 0, null, null);

            // The integer default 4096 is stored in ValueInt like the flag settings, but the name
            // is not in boolFields, so IsBoolRecord returns false for it.
            CreateDefaultRecord("BNDBUFFERSIZE", "MouseHD", "BNDBUFFERSIZE", 4096, null, null);
            CreateDefaultRecord("BRANCH_MIN_L", "MouseHD", "BRANCH_MIN_L", null, 10.0, null);
            CreateDefaultRecord("BRANCH_MIN_H_REL", "MouseHD", "BRANCH_MIN_H_REL", null, 5.0, null);
            CreateDefaultRecord("BRANCH_MIN_H_ABS", "MouseHD", "BRANCH_MIN_H_ABS", null, 5.0, null);
            CreateDefaultRecord("NEW_HMIN_NODE", "MouseHD", "NEW_HMIN_NODE", 1, null, null);
            CreateDefaultRecord("NEW_CONTINUITY", "MouseHD", "NEW_CONTINUITY", 1, null, null);

            CreateDefaultRecord("HEADLOSS_323", "MouseHD", "HEADLOSS_323", 0, null, null);
            CreateDefaultRecord("MOMENTUM_323", "MouseHD", "MOMENTUM_323", 0, null, null);
            CreateDefaultRecord("FIXED_DECIMAL_TIMESTEP", "MouseHD", "FIXED_DECIMAL_TIMESTEP", null, 1.0, null);
            CreateDefaultRecord("SOLVER_METHOD", "MouseHD", "SOLVER_METHOD", 1, null, null);
            CreateDefaultRecord("ITERATION_FACTOR", "MouseHD", "ITERATION_FACTOR", 10, null, null);
            CreateDefaultRecord("CONVERGENCE_LIMIT", "MouseHD", "CONVERGENCE_LIMIT", null, 0.0000001, null);
            CreateDefaultRecord("PUMP_CURVE_RANGE_CHECK", "MouseHD", "PUMP_CURVE_RANGE_CHECK", 1, null, null);
            CreateDefaultRecord("PUMPINITSTOPLEVEL", "MouseHD", "PUMPINITSTOPLEVEL", 0, null, null);

            // This entry and the six that follow all use "FORWARD_CENT" as their comment id.
            CreateDefaultRecord("IMP_FRICTION", "MouseHD", "FORWARD_CENT", 0, null, null);
            CreateDefaultRecord("FORWARD_CENT", "MouseHD", "FORWARD_CENT", null, 1.0, null);
            CreateDefaultRecord("KIN_VIS", "MouseHD", "FORWARD_CENT", null, 0.00000131, null);
            CreateDefaultRecord("CW1", "MouseHD", "FORWARD_CENT", null, 6.40, null);
            CreateDefaultRecord("CW2", "MouseHD", "FORWARD_CENT", null, 2.45, null);
            CreateDefaultRecord("CW3", "MouseHD", "FORWARD_CENT", null, 3.30, null);
            CreateDefaultRecord("CW4", "MouseHD", "FORWARD_CENT", null, 1.0, null);

            CreateDefaultRecord("WRITESURFACEFLOODRESULTS", "MouseHD", "WRITESURFACEFLOODRESULTS", 0, null, null);
            CreateDefaultRecord("WRITEINFLOWLIMITATIONSTORAGEVOLUME", "MouseHD", "WRITEINFLOWLIMITATIONSTORAGEVOLUME", 0, null, null);
            CreateDefaultRecord("PRINT_EXTRA_INFO", "MouseHD", "PRINT_EXTRA_INFO", 0, null, null);
            CreateDefaultRecord("IGNORE_WARNING_38", "MouseHD", "IGNORE_WARNING_38", 0, null, null);
            CreateDefaultRecord("PRINT_WARNINGS", "MouseHD", "PRINT_WARNINGS", 1, null, null);
            CreateDefaultRecord("LINEAR_PUMP_ACC", "MouseHD", "LINEAR_PUMP_ACC", 1, null, null);
            CreateDefaultRecord("LONGTERM_POSTPROCESS", "MouseHD", "LONGTERM_POSTPROCESS", 1, null, null);
            CreateDefaultRecord("PRODUCE_MOUSE650OUT", "MouseHD", "PRODUCE_MOUSE650OUT", 0, null, null);

            CreateDefaultRecord("RM_CONV_FACTOR", "MouseHD", "RM_CONV_FACTOR", null, 0.001, null);
            CreateDefaultRecord("BRANCH_MAX_PRESSURE", "MouseHD", "BRANCH_MAX_PRESSURE", null, 1000.0, null);
            CreateDefaultRecord("FLOODLIMIT", "MouseHD", "FLOODLIMIT", null, 10.0, null);
            CreateDefaultRecord("RESERVOIRHEIGHT", "MouseHD", "RESERVOIRHEIGHT", null, 0.25, null);
            CreateDefaultRecord("RESERVOIRWIDTHFACTOR", "MouseHD", "RESERVOIRWIDTHFACTOR", null, 1000.0, null);
            CreateDefaultRecord("NEW_RESERVOIRBASIN", "MouseHD", "NEW_RESERVOIRBASIN", 1, null, null);
            CreateDefaultRecord("CRS_EXTRAPOLATION", "MouseHD", "CRS_EXTRAPOLATION", 1, null, null);
            // Angle and height factor are doubles that share the integer CRS_EXTRAPOLATION
            // setting's comment id.
            CreateDefaultRecord("CRS_EXTRAPOLATION_ANGLE", "MouseHD", "CRS_EXTRAPOLATION", null, 90.0, null);
            CreateDefaultRecord("CRS_EXTRAPOLATION_HEIGHT_FACTOR", "MouseHD", "CRS_EXTRAPOLATION", null, 1.0, null);
            CreateDefaultRecord("VRAINZERO", "MouseHD", "VRAINZERO", null, 0.00000001, null);
            CreateDefaultRecord("MINHOURSBETWEENRAINS", "MouseHD", "MINHOURSBETWEENRAINS", null, 1.0, null);
            CreateDefaultRecord("INCLUDE_DTMINMAX_IN_JOBLIST", "MouseHD", "INCLUDE_DTMINMAX_IN_JOBLIST", 0, null, null);
            CreateDefaultRecord("IMPLICIT_PUMP", "MouseHD", "IMPLICIT_PUMP", 1, null, null);
            CreateDefaultRecord("LeakageAllowed", "MouseHD", "LeakageAllowed", 0, null, null);
            CreateDefaultRecord("LeakageMinDepthFactor", "MouseHD", "LeakageMinDepthFactor", null, 2.0, null);
            CreateDefaultRecord("NON_RETURN_VALVE_STARTUP_PERIOD", "MouseHD", "NON_RETURN_VALVE_STARTUP_PERIOD", 10, null, null);
            CreateDefaultRecord("NATURAL_DEPTH_SLOPE_NEW", "MouseHD", "NATURAL_DEPTH_SLOPE_NEW", 0, null, null);

            CreateDefaultRecord("MOUSE_MIKE21_LOGCONTENT", "MouseHD", "MOUSE_MIKE21_LOGCONTENT", 0, null, null);
            CreateDefaultRecord("MOUSE_MIKE21_DVDT_MAX", "MouseHD", "MOUSE_MIKE21_DVDT_MAX", 1, null, null);
            CreateDefaultRecord("MOUSE_MIKE21_ECOEF", "MouseHD", "MOUSE_MIKE21_ECOEF", null, 1.00, null);
            CreateDefaultRecord("M21_AS_GROUNDLEVEL", "MouseHD", "M21_AS_GROUNDLEVEL", 1, null, null);
            CreateDefaultRecord("MM21_ALLOWEDGROUNDLEVELDIFFERENCE", "MouseHD", "MM21_ALLOWEDGROUNDLEVELDIFFERENCE", null, 0.1, null);
            CreateDefaultRecord("MM21_ALLOWED_OUTLET_LEVELDIFFERENCE", "MouseHD", "MM21_ALLOWED_OUTLET_LEVELDIFFERENCE", null, 0.1, null);
            CreateDefaultRecord("M21_MINDEPTH", "MouseHD", "M21_MINDEPTH", null, 0.0, null);
            // Uses the "M21_MINDEPTH" comment id, with a default of 100000.0 against that
            // setting's 0.0.
            CreateDefaultRecord("M21_MAXDEPTH", "MouseHD", "M21_MINDEPTH", null, 100000.0, null);
            CreateDefaultRecord("MM21_WARMUPPERIOD", "MouseHD", "MM21_WARMUPPERIOD", 10, null, null);
            CreateDefaultRecord("MM21_HEAD_ABOVE_FLOODDEPTH", "MouseHD", "MM21_HEAD_ABOVE_FLOODDEPTH", null, 0.002, null);
            CreateDefaultRecord("MM21_SILENT", "MouseHD", "MM21_SILENT", 1, null, null);
            CreateDefaultRecord("USE_ELEVATION_LOSS", "MouseHD", "USE_ELEVATION_LOSS", 0, null, null);

            CreateDefaultRecord("PRINT_RTC_STATEMENTS", "MouseHD", "PRINT_RTC_STATEMENTS", 3, null, null);
            CreateDefaultRecord("PERFORMANCE_MONITOR", "MouseHD", "PERFORMANCE_MONITOR", 1, null, null);
            CreateDefaultRecord("UND_VALIDATION", "MouseHD", "UND_VALIDATION", 0, null, null);
            CreateDefaultRecord("NODE_SLOT_WIDTH", "MouseHD", "NODE_SLOT_WIDTH", null, 0.01, null);
            CreateDefaultRecord("ALTERNATIVELOWFLOW", "MouseHD", "ALTERNATIVELOWFLOW", 0, null, null);
            CreateDefaultRecord("CALC_VELOCITY_FIRSTQGP", "MouseHD", "CALC_VELOCITY_FIRSTQGP", 1, null, null);
            CreateDefaultRecord("LINK_LENGTH_TYPE_NO", "MouseHD", "LINK_LENGTH_TYPE_NO", 1, null, null);
            CreateDefaultRecord("CRSVERSION", "MouseHD", "CRSVERSION", 2, null, null);
            CreateDefaultRecord("UseEffectiveAreaRadius", "MouseHD", "UseEffectiveAreaRadius", 0, null, null);

            //MouseTimeStepControl
            CreateDefaultRecord("WRITE_TIMESTEPCONDITIONS_SUMMARY", "TimeStepControl", "WRITE_TIMESTEPCONDITIONS_SUMMARY", 0, null, null);
            // Settings in this group are stored under the Section "TimeStepControl".
            CreateDefaultRecord("ApplyScanInflow", "TimeStepControl", "ApplyScanInflow", 0, null, null);
            CreateDefaultRecord("QacceptLimitRel", "TimeStepControl", "QacceptLimitRel", null, 0.1, null);
            CreateDefaultRecord("QlowLimitM3s", "TimeStepControl", "QlowLimitM3s", null, 0.01, null);
            CreateDefaultRecord("WaterLevDiffMaxRel", "TimeStepControl", "WaterLevDiffMaxRel", null, 0.1, null);
            CreateDefaultRecord("MaxVarCrossConstant", "TimeStepControl", "MaxVarCrossConstant", null, 0.1, null);
            CreateDefaultRecord("CrossLowDepthLimit", "TimeStepControl", "CrossLowDepthLimit", null, 0.04, null);
            CreateDefaultRecord("Crosscheck", "TimeStepControl", "Crosscheck", 1, null, null);
            CreateDefaultRecord("MaxPumpFlowVar", "TimeStepControl", "MaxPumpFlowVar", null, 0.1, null);
            CreateDefaultRecord("MaxCourant", "TimeStepControl", "MaxCourant", 20, null, null);

            //MouseTRAP
            CreateDefaultRecord("TRFoption", "MouseTRAP", "TRFoption", 0, null, null);
            CreateDefaultRecord("ST_TimeStepMultiply", "MouseTRAP", "ST_TimeStepMultiply", 1, null, null);
            // Uses the comment id of ST_TimeStepMultiply, and has the same default of 1.
            CreateDefaultRecord("ST_SaveStepMultiply", "MouseTRAP", "ST_TimeStepMultiply", 1, null, null);
            CreateDefaultRecord("PPC_FINE_AD_TRANSPORT", "MouseTRAP", "PPC_FINE_AD_TRANSPORT", 1, null, null);
            CreateDefaultRecord("PRINT_WEIR_AD", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_PUMP_AD", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_NODE_AD", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_GRID_AD", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_GRID_MASS_AD", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_MASS_BALANCE_AD", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_BASIN_ST", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_WEIR_ST", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_PUMP_ST", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);

            CreateDefaultRecord("PRINT_SEDIMENT_TRANSPORT", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_BED_LEVEL_ST", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_MASS_BALANCE_ST", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_BED_SHEAR_STRESS", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("PRINT_DIM_LESS_BED_SHEAR_STRESS", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            // This is an integer default of 1 that uses the "PRINT_WEIR_AD" comment id, although
            // the name does not appear in boolFields.
            CreateDefaultRecord("MIN_ST_DEPTH_REL", "MouseTRAP", "PRINT_WEIR_AD", 1, null, null);
            CreateDefaultRecord("DWFCONC", "MouseTRAP", "DWFCONC", null, 200.0, null);
            CreateDefaultRecord("CalculateBlendFromSubtraction", "MouseTRAP", "CalculateBlendFromSubtraction", 1, null, null);

            CreateDefaultRecord("MIN_ST_WIDTH_AT_PCT_PIPEFILLING", "MouseTRAP", "MIN_ST_WIDTH_AT_PCT_PIPEFILLING", 0, null, null);
            // The last entry in the dictionary; CreateDefaultRecords writes every entry above
            // through the same loop.
            CreateDefaultRecord("MAXSEDIMENTTRANSPORT", "MouseTRAP", "MAXSEDIMENTTRANSPORT", 10000, null, null);
        }
        #endregion Methods

        #region DefaultRecord

        /// <summary>
        /// Selects which value field of a DefaultRecord is set, and so which column IsDefaultValue
        /// reads and which value GetDefaultValueConfig returns.
        /// </summary>
        private enum DefaultRecordType
        {
            ConfigString,
            ConfigInteger,
            ConfigDouble
        }

        /// <summary>
        /// One default setting. CreateDefaultRecord fills exactly one of iValue, dValue or sValue,
        /// matching Type.
        /// </summary>
        private class DefaultRecord
        {
            #region Properties

            /// <summary>
            /// Resource name used to look up the Comment text; several records share one id.
            /// </summary>
            public string CommentId;
            /// <summary>
            /// Written to the Section column; a non-null Section is what ClearRecords uses to
            /// select default rows for deletion.
            /// </summary>
            public string Section;
            public DefaultRecordType Type;

            /// <summary>
            /// Nullable so that the two unused value fields stay null and are written as nulls into
            /// ValueInt, ValueDouble or ValueText.
            /// </summary>
            public int? iValue;
            public double? dValue;
            public string sValue;
            public bool? bValue;

            #endregion Properties
        }

        #endregion DefaultRecord
    }
}
