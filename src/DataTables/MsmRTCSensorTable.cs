/*
 * Stores and validates RTC sensor rows as msm_RTCSensor records on top of BaseTable. The
 * constructor registers the default columns and sizes the shared _currentRow buffer. GetRow copies
 * one record's fields into that buffer as text, converting Chainage to the user unit, and then
 * lets the base fill user-defined columns. CreateRowData builds new records from a given or
 * generated MUID, the current alternative's AltID and per-column defaults, while the insert
 * overrides pass records straight to the data source. DoValidateRow uses LocationNo to pick which
 * location ID must be filled and exist in its table, checks RuleID for TypeNo 8 or 9, and records
 * messages per column in validationInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services.DataTablesSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Generic.MikeZero.DFS;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmRTCSensorTable : BaseTable<msm_RTCSensor>, IMSMRTCSensorTable
    {
        public MsmRTCSensorTable()
        {
            // The same name keys the current-alternative and default-value lookups in
            // CreateRowData, so each default is read under "msm_RTCSensor" plus the column name.
            _tableName = "msm_RTCSensor";
            // Fill column definitions
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.MsmRTCSensorTable_Sensor,
                DbType.String, eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("TypeNo", Properties.Resources.DataTable_Type, Properties.Resources.MsmRTCSensorTable_Sensor, DbType.Int32, true));
            // LocationNo is tied to TypeNo through domainFilterField; DoValidateRow later reads
            // LocationNo to decide which of the location ID columns below must be set.
            _columns.Add(new ColumnDefinition("LocationNo", Properties.Resources.Location_type, Properties.Resources.Location, DbType.Int32, true, domainFilterField: "TypeNo"));
            _columns.Add(new ColumnDefinition("NodeLocationID", Properties.Resources.Node_ID, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("LinkLocationID", Properties.Resources.Link_ID, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
			_columns.Add(new ColumnDefinition("WeirLocationID", Properties.Resources.Weir_ID, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("OrificeLocationID", Properties.Resources.MsmRTCSensorTable_Orifice_ID, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("ValveLocationID", Properties.Resources.Valve_ID, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("PumpLocationID", Properties.Resources.Pump_ID, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("ComponentID", Properties.Resources.MsmRTCSensorTable_Component_ID, Properties.Resources.MsmRTCSensorTable_Sensor, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("RuleID", Properties.Resources.MsmRTCSensorTable_Rule_ID, Properties.Resources.MsmRTCSensorTable_Sensor, DbType.String,
                eumItem.eumIUnitless));
            // This overload takes a length of 255 instead of a unit item, as Description does; the
            // other text columns are declared unitless.
            _columns.Add(new ColumnDefinition("TSFileName", Properties.Resources.MsmRTCSensorTable_TS_FileName, Properties.Resources.Location, DbType.String, 255));
            _columns.Add(new ColumnDefinition("TSItemName", Properties.Resources.MsmRTCSensorTable_TS_ItemName, Properties.Resources.Location, DbType.String,
                eumItem.eumIUnitless));
            // Chainage is the only column with a physical unit, which is why GetRow formats it
            // through the column instead of copying it raw.
            _columns.Add(new ColumnDefinition("Chainage", Properties.Resources.Chainage, Properties.Resources.Location, DbType.
                Double, eumItem.eumIChainage));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, 255));

            // GetRow sets only these default columns by name and leaves any column added later to
            // FillRowValuesForUserDefinedColumns.
            _columns.DefaultColumnCount = _columns.Count; //use to later identify user defined columns

            // Fill current row data array
            _currentRow.Data = new string[_columns.Count];
        }

        #region IMSMRTCSensorTable Members

        public override string Description
        {
            get { return Properties.Resources.RTCSensorTableDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Properties.Resources.RTCSensorTableDisplayName; }
        }

        /// <summary>
        /// The as-cast gives null for any other record type, and that value is passed on unchanged
        /// to Insert.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var msmRTCSensor = msmData as msm_RTCSensor;
            _dataTables.DataSourceBase.Insert(msmRTCSensor, ref command);
        }

        /// <summary>
        /// Only the first element is cast, as a typed sample for MultiInsert; an empty sequence
        /// makes First throw InvalidOperationException before anything reaches the data source.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            IMUData rowData = data.First();
            return _dataTables.DataSourceBase.MultiInsert(data, rowData as msm_RTCSensor);
        }

        public override string CreateUniqueMuid()
        {
            // Generated sensor MUIDs carry the "Sensor_" prefix, which is handed to the base
            // helper.
            return CreateUniqueMuid("Sensor_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation; an empty string passes through ?? and becomes the
            // MUID as given.
            string actMuid = newMuid ?? CreateUniqueMuid();
            // RuleID is the one registered column not taken from the defaults, so it keeps
            // whatever value msm_RTCSensor starts with.
            return new msm_RTCSensor
                       {
                           MUID = actMuid,
                           AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                           TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"),
                           ComponentID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "ComponentID"),
                           LocationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LocationNo"),
                           NodeLocationID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "NodeLocationID"),
                           LinkLocationID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "LinkLocationID"),
                           WeirLocationID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "WeirLocationID"),
                           OrificeLocationID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "OrificeLocationID"),
                           ValveLocationID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "ValveLocationID"),
                           PumpLocationID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PumpLocationID"),
                           TSFileName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "TSFileName"),
                           TSItemName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "TSItemName"),
                           Chainage = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Chainage"),
                           Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description")
                       };
        }

        /// <summary>
        /// Every call fills and returns the same _currentRow instance, so a caller holding an
        /// earlier result sees it overwritten. When no record matches, the buffer is returned as it
        /// stands, still holding the previous call's values.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var rowData = Get(muid) as msm_RTCSensor;
            if (rowData == null)
                return _currentRow;
            _currentRow.MUID = rowData.MUID;
            // Indices are looked up by column name, so the column order in the constructor can
            // change without touching this method.
            int idx = _columns.GetIndex("MUID");
            _currentRow.Data[idx] = rowData.MUID;

            idx = _columns.GetIndex("TypeNo");
            // Integer codes are stored as their decimal text, for example TypeNo 8 becomes "8".
            _currentRow.Data[idx] = Convert.ToString(rowData.TypeNo);
            idx = _columns.GetIndex("ComponentID");
            _currentRow.Data[idx] = rowData.ComponentID;
            idx = _columns.GetIndex("RuleID");
            _currentRow.Data[idx] = rowData.RuleID; 
            idx = _columns.GetIndex("LocationNo");
            _currentRow.Data[idx] = Convert.ToString(rowData.LocationNo);
            idx = _columns.GetIndex("NodeLocationID");
            _currentRow.Data[idx] = rowData.NodeLocationID;
            idx = _columns.GetIndex("LinkLocationID");
            _currentRow.Data[idx] = rowData.LinkLocationID;
            idx = _columns.GetIndex("WeirLocationID");
            _currentRow.Data[idx] = rowData.WeirLocationID;
            idx = _columns.GetIndex("OrificeLocationID");
            _currentRow.Data[idx] = rowData.OrificeLocationID;
            idx = _columns.GetIndex("ValveLocationID");
            _currentRow.Data[idx] = rowData.ValveLocationID;
            idx = _columns.GetIndex("PumpLocationID");
            _currentRow.Data[idx] = rowData.PumpLocationID;
            idx = _columns.GetIndex("TSFileName");
            _currentRow.Data[idx] = rowData.TSFileName;
            idx = _columns.GetIndex("TSItemName");
            _currentRow.Data[idx] = rowData.TSItemName;
            idx = _columns.GetIndex("Chainage");
            // The stored chainage is passed through the column's eumIChainage definition to
            // produce text in the user's chosen unit.
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(rowData.Chainage);
            idx = _columns.GetIndex("Description");
            _currentRow.Data[idx] = rowData.Description;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion

        #region IMUTable Members

        /// <summary>
        /// A row that is not an msm_RTCSensor counts as valid. LocationNo holds one value, so at
        /// most one location branch runs. Values 1, 2, 3, 4, 5 and 7 map to node, link, weir,
        /// orifice, pump and valve; any other value adds no location check. The RuleID check runs
        /// independently of the location.
        /// </summary>
        protected override bool DoValidateRow(IMUData rowData)
        {
            var msmRTCSensor = rowData as msm_RTCSensor;
            if (msmRTCSensor == null)
                return true;

            var ruleData = new Dictionary<string, string>();
            if (msmRTCSensor.LocationNo == 1)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.NodeLocationID))
                {
                    ruleData.Add("NodeLocationID", Properties.Resources.Node_ID_should_not_be_empty);
                }
                else
                {
                    // When the cached _nodeIds set is present it answers the lookup; when it is
                    // null the msm_Node table is asked directly.
                    var exists = (_nodeIds == null) ? _dataTables["msm_Node"].IsMUIDExist(msmRTCSensor.NodeLocationID) : _nodeIds.Contains(msmRTCSensor.NodeLocationID);
                    if (!exists)
                    {
                        ruleData.Add("NodeLocationID", Properties.Resources.NodeID_is_invalid);
                    }
                }
            }
            if (msmRTCSensor.LocationNo == 2)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.LinkLocationID))
                {
                    ruleData.Add("LinkLocationID", Properties.Resources.MsmRTCSensorTable_Link_ID_should_not_be_empty);
                }
                else
                {
                    // Same cache-or-table choice as for nodes, using _linkIds and msm_Link.
                    var exists = (_linkIds == null) ? _dataTables["msm_Link"].IsMUIDExist(msmRTCSensor.LinkLocationID) : _linkIds.Contains(msmRTCSensor.LinkLocationID);
                    if (!exists)
                    {
                        ruleData.Add("LinkLocationID", Properties.Resources.Link_ID_is_invalid);
                    }
                    else
                    {
                        var link = _dataTables["msm_Link"];
                        // The link length is read as text from the link table's GetRow buffer, in
                        // the GeometricLength column.
                        string length = link.GetRow(msmRTCSensor.LinkLocationID).Data[link.Columns.GetIndex("GeometricLength")];
                        double outLength;
                        // If the text does not parse, the chainage check is skipped. Bounds are
                        // inclusive: with length "120.5", chainages 0 and 120.5 pass, while -1 or
                        // 130 add a Chainage message.
                        if (Double.TryParse(length, out outLength) &&
                            (msmRTCSensor.Chainage < 0 || msmRTCSensor.Chainage > outLength))
                        {
                            ruleData.Add("Chainage", Properties.Resources.MsmRTCSensorTable_Link_chainage_is_invalid);
                        }
                    }
                }
            }
            if (msmRTCSensor.LocationNo == 3)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.WeirLocationID))
                {
                    ruleData.Add("WeirLocationID", Properties.Resources.Weir_ID_should_not_be_empty);
                }
                else
                {
                    // Weir, orifice, pump and valve IDs have no cached set and always query their
                    // table.
                    var exists = _dataTables["msm_Weir"].IsMUIDExist(msmRTCSensor.WeirLocationID);
                    if (!exists)
                    {
                        ruleData.Add("WeirLocationID", Properties.Resources.Weir_ID_is_invalid);
                    }
                }
            }
            if (msmRTCSensor.LocationNo == 4)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.OrificeLocationID))
                {
                    ruleData.Add("OrificeLocationID", Properties.Resources.Orifice_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Orifice"].IsMUIDExist(msmRTCSensor.OrificeLocationID);
                    if (!exists)
                    {
                        ruleData.Add("OrificeLocationID", Properties.Resources.Orifice_ID_is_invalid);
                    }
                }
            }
            if (msmRTCSensor.LocationNo == 5)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.PumpLocationID))
                {
                    ruleData.Add("PumpLocationID", Properties.Resources.Pump_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Pump"].IsMUIDExist(msmRTCSensor.PumpLocationID);
                    if (!exists)
                    {
                        ruleData.Add("PumpLocationID", Properties.Resources.Pump_ID_is_invalid);
                    }
                }
            }
            if (msmRTCSensor.LocationNo == 7)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.ValveLocationID))
                {
                    ruleData.Add("ValveLocationID", Properties.Resources.Valve_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Valve"].IsMUIDExist(msmRTCSensor.ValveLocationID);
                    if (!exists)
                    {
                        ruleData.Add("ValveLocationID", Properties.Resources.Valve_ID_is_invalid);
                    }
                }
            }
            // TypeNo 8 or 9 needs an RTC rule. An empty RuleID and an unknown one both record the
            // same message under RuleID.
            if (msmRTCSensor.TypeNo == 8 || msmRTCSensor.TypeNo == 9)
            {
                if (string.IsNullOrEmpty(msmRTCSensor.RuleID))
                {
                    ruleData.Add("RuleID", Properties.Resources.MsmRTCSensorTable_Rule_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_RTCRule"].IsMUIDExist(msmRTCSensor.RuleID);
                    if (!exists)
                    {
                        ruleData.Add("RuleID", Properties.Resources.MsmRTCSensorTable_Rule_ID_should_not_be_empty);
                    }
                }
            }
            
            // Only rows with at least one message are added to validationInfo, keyed by the row's
            // MUID.
            if (ruleData.Count > 0)
                validationInfo.Add(rowData.MUID, ruleData);

            return ruleData.Count == 0;
        }

        #endregion
    }
}
