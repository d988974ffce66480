/*
 * Stores and validates RTC control rows as msm_RTC records on top of BaseTable, with the same
 * column setup, shared row buffer, row creation and insert pass-through pattern as the sensor
 * table. StructureTypeNo decides which structure ID must be set and exist: 1 pump, 2 weir, 3
 * orifice gate, 4 orifice weir, 5 valve. Deleting controls and renaming a control's MUID build
 * cascade commands that also reach msm_RTCRule rows through their RTCMUID column. Every other
 * value change goes to the base GetSetValueCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Generic.MikeZero.DFS;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmRTCTable : BaseTable<msm_RTC>
    {
        public MsmRTCTable()
        {
            // This name keys the current-alternative and default-value lookups in CreateRowData.
            _tableName = "msm_RTC";
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification,
                DbType.String, eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("StructureTypeNo", Properties.Resources.MsmRTCTable_Structure_Type,
                Properties.Resources.DataTable_Type, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("PumpID", Properties.Resources.Pump_ID, Properties.Resources.DataTable_Type, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("WeirID", Properties.Resources.Weir_ID, Properties.Resources.DataTable_Type, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("ValveID", Properties.Resources.Valve_ID, Properties.Resources.DataTable_Type, DbType.String,
                eumItem.eumIUnitless));
            // The column name OrifriceGateID is used as spelled, and it must match the same
            // spelling in CreateRowData, GetRow and DoValidateRow.
            _columns.Add(new ColumnDefinition("OrifriceGateID", Properties.Resources.MsmRTCTable_OrifriceGate_ID, Properties.Resources.DataTable_Type, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("OrificeWeirID", Properties.Resources.MsmRTCTable_OrificeWeir_ID, Properties.Resources.DataTable_Type, DbType.String,
                eumItem.eumIUnitless));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description,
                DbType.String, 255));

            // GetRow writes only these default columns by name; later columns are left to
            // FillRowValuesForUserDefinedColumns.
            _columns.DefaultColumnCount = _columns.Count; //use to later identify user defined columns
            // Fill current row data array
            _currentRow.Data = new string[_columns.Count];
        }

        public override string TableDisplayName
        {
            get { return Properties.Resources.RTCTableDisplayName; }
        }

        /// <summary>
        /// The as-cast gives null for other record types, and that value is passed on unchanged.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var msmRTC = msmData as msm_RTC;
            _dataTables.DataSourceBase.Insert(msmRTC, ref command);
        }

        /// <summary>
        /// First throws on an empty sequence; otherwise the first element serves only as a typed
        /// msm_RTC sample for MultiInsert.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            IMUData rowData = data.First();
            return _dataTables.DataSourceBase.MultiInsert(data, rowData as msm_RTC);
        }

        public override string CreateUniqueMuid()
        {
            // Generated control MUIDs carry the "Control_" prefix.
            return CreateUniqueMuid("Control_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only a null argument triggers generation; an empty string is used as given.
            string actMuid = newMuid ?? CreateUniqueMuid();
            return new msm_RTC
                       {
                           MUID = actMuid,
                           AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                           StructureTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "StructureTypeNo"),
                           PumpID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "PumpID"),
                           WeirID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "WeirID"),
                           ValveID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "ValveID"),
                           OrifriceGateID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "OrifriceGateID"),
                           OrificeWeirID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "OrificeWeirID"),
                           Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description")
                       };
        }

        /// <summary>
        /// Returns the shared _currentRow buffer. If no record matches, the buffer comes back with
        /// the previous call's values untouched.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var rowData = Get(muid) as msm_RTC; 
            if (rowData == null)
                return _currentRow;
            _currentRow.MUID = rowData.MUID;
            int idx = _columns.GetIndex("MUID");
            _currentRow.Data[idx] = rowData.MUID;

            idx = _columns.GetIndex("StructureTypeNo");
            _currentRow.Data[idx] = Convert.ToString(rowData.StructureTypeNo);
            idx = _columns.GetIndex("PumpID");
            _currentRow.Data[idx] = rowData.PumpID;
            idx = _columns.GetIndex("WeirID");
            _currentRow.Data[idx] = rowData.WeirID;
            idx = _columns.GetIndex("ValveID");
            _currentRow.Data[idx] = rowData.ValveID;
            idx = _columns.GetIndex("OrifriceGateID");
            _currentRow.Data[idx] = rowData.OrifriceGateID;
            idx = _columns.GetIndex("OrificeWeirID");
            _currentRow.Data[idx] = rowData.OrificeWeirID;
            idx = _columns.GetIndex("Description");
            _currentRow.Data[idx] = rowData.Description;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// A null or empty MUID yields no command at all instead of a cascade.
        /// </summary>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // msm_RTCRule is paired with its RTCMUID column, and this map goes to DeleteCascade
            // with this table and the MUID.
            var cascadeTables = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_RTCRule", new[] {"RTCMUID"}}
            };
            var command = new DeleteCascade(this, muid, cascadeTables);

            return command;
        }

        /// <summary>
        /// Null or empty lists yield no command; otherwise one MultiDeleteCascade covers all the
        /// listed MUIDs with the same rule-table cascade.
        /// </summary>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            if (muids == null || muids.Count == 0)
                return null;

            var cascadeTables = new Dictionary<string, IEnumerable<string>>
            {
                {"msm_RTCRule", new[] {"RTCMUID"}}
            };
            var command = new DataTableCommands.MultiDeleteCascade(this, muids, cascadeTables);

            return command;
        }

        /// <summary>
        /// Only MUID changes are handled here. All other columns, and any MUID change that builds
        /// no rename, fall through to the base command.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            IDBCommand command = null;

            switch (column)
            {
                case "MUID":
                    // If the new name is already taken, no rename is built and command stays null,
                    // so the base command handles the request.
                    if (!IsMUIDExist(newValue))
                    {
                        var renameCascadeTables = new Dictionary<string, IEnumerable<string>>
                        {
                            {"msm_RTCRule", new[] {"RTCMUID"}}
                        };
                        // The rename carries the same msm_RTCRule/RTCMUID map, so rules keep
                        // pointing at this control after its MUID changes.
                        command = new RenameMuid(this, muid, newValue, renameCascadeTables);
                    }
                    break;
            }

            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// A non-msm_RTC row counts as valid. Each StructureTypeNo from 1 to 5 needs its own ID
        /// column filled and found in the matching table; any other value adds no messages.
        /// </summary>
        protected override bool DoValidateRow(IMUData rowData)
        {
            var msmRTC = rowData as msm_RTC;
            if (msmRTC == null)
                return true;

            var ruleData = new Dictionary<string, string>();
            if (msmRTC.StructureTypeNo == 1)
            {
                if (string.IsNullOrEmpty(msmRTC.PumpID))
                    ruleData.Add("PumpID", Properties.Resources.Pump_ID_should_not_be_empty);
                else
                {
                    var exists = _dataTables["msm_Pump"].IsMUIDExist(msmRTC.PumpID);
			        if (!exists)
				        ruleData.Add("PumpID", Properties.Resources.Pump_ID_is_invalid);
                }
            }
            if (msmRTC.StructureTypeNo == 2)
            {
                if (string.IsNullOrEmpty(msmRTC.WeirID))
                {
                    ruleData.Add("WeirID", Properties.Resources.Weir_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Weir"].IsMUIDExist(msmRTC.WeirID);
                    if (!exists)
                    {
                        ruleData.Add("WeirID", Properties.Resources.Weir_ID_is_invalid);
                    }
                }
            }
            // Both orifice variants, OrifriceGateID for 3 and OrificeWeirID for 4, are checked
            // against msm_Orifice and share the same messages.
            if (msmRTC.StructureTypeNo == 3)
            {
                if (string.IsNullOrEmpty(msmRTC.OrifriceGateID))
                {
                    ruleData.Add("OrifriceGateID", Properties.Resources.Orifice_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Orifice"].IsMUIDExist(msmRTC.OrifriceGateID);
                    if (!exists)
                    {
                        ruleData.Add("OrifriceGateID", Properties.Resources.Orifice_ID_is_invalid);
                    }
                }
            }
            if (msmRTC.StructureTypeNo == 4)
            {
                if (string.IsNullOrEmpty(msmRTC.OrificeWeirID))
                {
                    ruleData.Add("OrificeWeirID", Properties.Resources.Orifice_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Orifice"].IsMUIDExist(msmRTC.OrificeWeirID);
                    if (!exists)
                    {
                        ruleData.Add("OrificeWeirID", Properties.Resources.Orifice_ID_is_invalid);
                    }
                }
            }
            if (msmRTC.StructureTypeNo == 5)
            {
                if (string.IsNullOrEmpty(msmRTC.ValveID))
                {
                    ruleData.Add("ValveID", Properties.Resources.Valve_ID_should_not_be_empty);
                }
                else
                {
                    var exists = _dataTables["msm_Valve"].IsMUIDExist(msmRTC.ValveID);
                    if (!exists)
                    {
                        ruleData.Add("ValveID", Properties.Resources.Valve_ID_is_invalid);
                    }
                }
            }

            // Only rows with messages are added to validationInfo, keyed by MUID, and the row is
            // valid exactly when none were added.
            if (ruleData.Count > 0)
                validationInfo.Add(rowData.MUID, ruleData);

            return ruleData.Count == 0;
        }
    }
}
