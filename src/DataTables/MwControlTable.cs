/*
 * Defines the mw_Control table, which describes each control rule through a setting, a condition,
 * a control node, a level, a time and a clock time, plus the junction or pipe it acts on. The
 * constructor builds the column set in a fixed order and then sizes the shared row buffer from it.
 * GetRow fills that same buffer by looking up each column's index by name. DoValidateRow checks
 * the control node against the junction and tank tables before deferring to the base validation.
 * New rows take their alternative from the scenario manager and their field values from the
 * per-column defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MwControlTable : BaseTable<mw_Control>, IMSMSecondTable
    {
        #region Fields
        /// <summary>
        /// Maps a key column name to the column set shown in its sub-grid; it is filled once in the
        /// constructor and exposed through SubGridColumns.
        /// </summary>
        private readonly Dictionary<string, IColumnDefinitions> _subGridColumns = new Dictionary<string, IColumnDefinitions>();
        
        #endregion

        #region Constructors
        public MwControlTable()
        {
            // The table name must be set before any other step, because CreateRowData and the
            // default-value lookups use it as their key.
            _tableName = "mw_Control";
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.MwControlTable_ID, Properties.Resources.MwControlTable_ID, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Desription", Properties.Resources.BaseTable_Description, Properties.Resources.BaseTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("SettingNo", Properties.Resources.Setting, Properties.Resources.MwControlTable_Parameters, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("SetValue", Properties.Resources.MwControlTable_SettingValve, Properties.Resources.MwControlTable_Parameters, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ConditionNo", Properties.Resources.Condition, Properties.Resources.MwControlTable_Parameters, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ControlJunctionID", Properties.Resources.ControlNode, Properties.Resources.MwControlTable_Parameters, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("CLevel", Properties.Resources.MwControlTable_WaterLevel, Properties.Resources.MwControlTable_Parameters, DbType.Double, (eumItem)110220, false, false, false, false));
            _columns.Add(new ColumnDefinition("TValue", Properties.Resources.MwControlTable_AtTime, Properties.Resources.MwControlTable_Parameters, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TimeUnitsNo", Properties.Resources.MwControlTable_AtTimeUnit, Properties.Resources.MwControlTable_Parameters, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ClockTimeHrs", Properties.Resources.MwControlTable_ClockTimeHrs, Properties.Resources.MwControlTable_Parameters, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ClockTimeMin", Properties.Resources.MwControlTable_ClockTimeMins, Properties.Resources.MwControlTable_Parameters, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ClockTimeUnitsNo", Properties.Resources.MwControlTable_ClockTimeUnit, Properties.Resources.MwControlTable_Parameters, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("JunctionID", DbType.String, true));
            _columns.Add(new ColumnDefinition("PipeID", DbType.String, true)); 
            _columns.Add(new ColumnDefinition("LinkTypeNo", DbType.Int32, true));

            
            // Records how many columns are built in, taken after the last Add so it counts every
            // column defined above.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer is sized only after all columns exist, because GetRow writes into it by
            // column index; a column added later would fall outside this array.
            _currentRow.Data = new string[_columns.Count];
            CreateDefaultRecords();

            // A separate column set for the sub-grid keyed by JunctionID; it has its own
            // ColumnDefinition instances and is not tied to _columns.
            var controlNodeTable = new ColumnDefinitions();
            controlNodeTable.Add(new ColumnDefinition("MUID", Properties.Resources.MwControlTable_ID, Properties.Resources.MwControlTable_ID, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("Desription", Properties.Resources.BaseTable_Description, Properties.Resources.BaseTable_Description, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("SettingNo", Properties.Resources.Setting, Properties.Resources.Setting, DbType.Int32, true));
            controlNodeTable.Add(new ColumnDefinition("ConditionNo", Properties.Resources.Condition, Properties.Resources.Condition, DbType.Int32, true));
            controlNodeTable.Add(new ColumnDefinition("ControlJunctionID", Properties.Resources.ControlNode, Properties.Resources.MwControlTable_Parameters, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("CLevel", Properties.Resources.MwControlTable_WaterLevel, Properties.Resources.MwControlTable_Parameters, DbType.Double, (eumItem)110220, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("TValue", Properties.Resources.MwControlTable_AtTime, Properties.Resources.MwControlTable_Parameters, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("TimeUnitsNo", Properties.Resources.MwControlTable_AtTimeUnit, Properties.Resources.MwControlTable_Parameters, DbType.Int32, true));
            controlNodeTable.Add(new ColumnDefinition("ClockTimeHrs", Properties.Resources.MwControlTable_ClockTimeHrs, Properties.Resources.MwControlTable_Parameters, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("ClockTimeMin", Properties.Resources.MwControlTable_ClockTimeMins, Properties.Resources.MwControlTable_Parameters, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            controlNodeTable.Add(new ColumnDefinition("ClockTimeUnitsNo", Properties.Resources.MwControlTable_ClockTimeUnit, Properties.Resources.MwControlTable_Parameters, DbType.Int32, true));
            controlNodeTable.Add(new ColumnDefinition("JunctionID", DbType.String, true));
            controlNodeTable.Add(new ColumnDefinition("PipeID", DbType.String, true));
            controlNodeTable.Add(new ColumnDefinition("LinkTypeNo", DbType.Int32, true));
            
            SubGridColumns.Add("JunctionID", controlNodeTable);
            // The PipeID sub-grid uses the table's own _columns object itself, not a copy, so it
            // shows exactly the main grid's columns.
            SubGridColumns.Add("PipeID", _columns);
        }
        public override Dictionary<string, IColumnDefinitions> SubGridColumns
        {
            get
            {
                return _subGridColumns;
            }
        }
        #endregion

        #region IMUTable

        /// <summary>
        /// No extra insert work is needed for this table, and no batch insert command is produced.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command) { }
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data) { return null;}

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get { return Properties.Resources.MwControlTableDescription; }
        }

        /// <summary>
        /// Creates the unique muid.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string CreateUniqueMuid()
        {
            // Every generated MUID starts with the prefix "Control_", which the base overload uses
            // to build an ID not yet in use.
            return CreateUniqueMuid("Control_");
        }

        /// <summary>
        /// Creates a row data.
        /// </summary>
        /// <param name="newMuid">If the new MUID is null, a new MUID is generated</param>
        /// <returns>The row data.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is kept as given; a new one is generated only when none is
            // passed.
            var tempMuid = newMuid ?? CreateUniqueMuid();
            var msmData = new DataSource.DataTypes.mw_Control
                              {
                                  MUID = tempMuid,
                                  AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                                  CLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "CLevel"), 
                                  ClockTimeHrs = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ClockTimeHrs"),
                                  ClockTimeMin = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ClockTimeMin"), 
                                  TValue = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "TValue"), 
                                  ConditionNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ConditionNo"),
                                  SettingNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SettingNo"), 
                                  ClockTimeUnitsNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ClockTimeUnitsNo"),
                                  TimeUnitsNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TimeUnitsNo"),
                                  LinkTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LinkTypeNo")
                              };
            return msmData;
        }

        public override IRowData GetRow(string muid)
        {
            // The cast assumes Get returns an mw_Control for this table.
            var msmData = (mw_Control)Get(muid);
            // When the MUID is not found, the shared buffer is returned untouched, so it still
            // holds whatever the previous call wrote.
            if (msmData == null)
                return _currentRow;

            _currentRow.MUID = msmData.MUID;
            _currentRow.Data[Columns.GetIndex("MUID")] = msmData.MUID;
            // CLevel is the only value converted through its column definition into the user's
            // unit; the other numbers are written with Convert.ToString as stored.
            _currentRow.Data[Columns.GetIndex("CLevel")] = ((ColumnDefinition)_columns[Columns.GetIndex("CLevel")]).GetValueInUserUnitAsString(msmData.CLevel);
            _currentRow.Data[Columns.GetIndex("Desription")] = msmData.Desription;
            _currentRow.Data[Columns.GetIndex("ControlJunctionID")] = msmData.ControlJunctionID;
            _currentRow.Data[Columns.GetIndex("JunctionID")] = msmData.JunctionID;
            _currentRow.Data[Columns.GetIndex("PipeID")] = msmData.PipeID;
            _currentRow.Data[Columns.GetIndex("ClockTimeHrs")] = Convert.ToString(msmData.ClockTimeHrs);
            _currentRow.Data[Columns.GetIndex("ClockTimeMin")] = Convert.ToString(msmData.ClockTimeMin);
            _currentRow.Data[Columns.GetIndex("ClockTimeUnitsNo")] = Convert.ToString(msmData.ClockTimeUnitsNo);
            _currentRow.Data[Columns.GetIndex("ConditionNo")] = Convert.ToString(msmData.ConditionNo);
            _currentRow.Data[Columns.GetIndex("LinkTypeNo")] = Convert.ToString(msmData.LinkTypeNo);
            _currentRow.Data[Columns.GetIndex("SettingNo")] = Convert.ToString(msmData.SettingNo);
            _currentRow.Data[Columns.GetIndex("SetValue")] = Convert.ToString(msmData.SetValue);
            _currentRow.Data[Columns.GetIndex("TimeUnitsNo")] = Convert.ToString(msmData.TimeUnitsNo);
            _currentRow.Data[Columns.GetIndex("TValue")] = Convert.ToString(msmData.TValue);

            // The same _currentRow instance is returned on every call, so a caller that keeps the
            // result sees it change on the next GetRow.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override bool DoValidateRow(IMUData row)
        {            
            // Only mw_Control rows are checked here; any other type passes as valid without
            // reaching the base validation.
            var newRow = row as mw_Control;
            if (newRow == null) return true;
            var errors = new Dictionary<string, string>();

            // Only conditions 0 and 1 need a control node. For example, ConditionNo 2 skips this
            // block, leaves errors empty, and the result depends only on the base validation.
            switch (newRow.ConditionNo)
            {
                case 0:
                case 1:
                    // An empty control node is reported on its own, and the lookup below is not
                    // run.
                    if (string.IsNullOrEmpty(newRow.ControlJunctionID))
                        errors.Add("ControlJunctionID", "Control node ID should not be empty.");
                    else
                    {
                        // this is very odd, it would be better for the Get and GetIDFromMUID to find the item without specifying the type first
                        var exists = _dataTables["mw_Junction"].IsMuidExistInActive(newRow.ControlJunctionID) ||
                                     _dataTables["mw_Tank"].IsMuidExistInActive(newRow.ControlJunctionID);

                        // The ID counts as valid if it is an active MUID in either mw_Junction or
                        // mw_Tank.
                        if (!exists)
                            errors.Add("ControlJunctionID", "Control node ID is invalid.");
                    }
                    break;
            }
          
            // Errors are stored under the row's MUID so the caller can show them for that row.
            if (errors.Count > 0)
                validationInfo.Add(newRow.MUID, errors);

            // The && short-circuits, so base validation runs only when no error was found above.
            return errors.Count <= 0 && base.DoValidateRow(row);
        }    
        #endregion
    }
}
