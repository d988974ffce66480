/*
 * Wraps the msm_LTSRunS table of run-time stop rows. Each row holds a MUID, a condition number, a
 * location type number, a location id, a stop value and a stop time. Creating, inserting and
 * reading rows works as in the other table wrappers, but GetRow turns the numbers into strings,
 * with the stop value and stop time converted to user units through their column definitions.
 * Validation checks LocationID against the location type before running the base checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmLTSRunS : BaseTable<msm_LTSRunS>
    {
        #region Public methods

        public MsmLTSRunS()
        {
            _tableName = "msm_LTSRunS";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification,
                                             DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("ConditionNo", Resources.DataTable_Type, Resources.DataTable_Misc,
                                              DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("LocationNo", Resources.Location_type, Resources.DataTable_Misc,
                DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("LocationID", Resources.Location, Resources.DataTable_Misc, DbType.String,
                eumItem.eumIItemUndefined));
            // The unit items on these two columns drive the unit conversion in GetRow: discharge
            // for StopValue, an interval for StopTime.
            _columns.Add(new ColumnDefinition("StopValue", Resources.To_node, Resources.DataTable_Misc, DbType.Double,
                eumItem.eumIDischarge));
            _columns.Add(new ColumnDefinition("StopTime", Resources.Duration, Resources.DataTable_Misc, DbType.Double,
                                             eumItem.eumIrr_interval));

            // Counts only the built-in columns, so it must stay after the last built-in Add.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.LTSRunSDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.LTSRunSDisplayName; }
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element decides the MultiInsert overload; an empty sequence throws in
            // First.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSRunS);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_LTSRunS;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("RunTime_Stop_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only a null argument causes a new MUID to be generated.
            string nextmuid = newMuid ?? CreateUniqueMuid();
            // The defaults are condition 1, location type 1 and a stop time of 0.5, while
            // LocationID and StopValue are left unset. Location type 1 is not checked by
            // DoValidateRow, so a new row passes the location checks.
            return new msm_LTSRunS
            {
                MUID = nextmuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ConditionNo = 1,
                LocationNo = 1,
                StopTime = 0.5
            };
        }

        public override IRowData GetRow(string muid)
        {
            var row = (msm_LTSRunS)Get(muid);
            // For an unknown MUID the shared buffer comes back with its previous contents.
            if (row == null)
            {
                return _currentRow;
            }
            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            // Integer codes are stored as plain strings, without unit conversion.
            _currentRow.Data[_columns.GetIndex("ConditionNo")] = Convert.ToString(row.ConditionNo);
            _currentRow.Data[_columns.GetIndex("LocationNo")] = Convert.ToString(row.LocationNo);
            _currentRow.Data[_columns.GetIndex("LocationID")] = row.LocationID;
            // Stored values are turned into the user's unit as text using the column's unit item.
            _currentRow.Data[_columns.GetIndex("StopValue")] = _columns["StopValue"].GetValueInUserUnitAsString(row.StopValue);
            _currentRow.Data[_columns.GetIndex("StopTime")] = _columns["StopTime"].GetValueInUserUnitAsString(row.StopTime);
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
        #endregion

        #region Validate

        /// <summary>
        /// Rows of any other type pass. Errors are collected per column name and then filed under
        /// the row's MUID.
        /// </summary>
        protected override bool DoValidateRow(IMUData row)
        {
            var msmdata = row as msm_LTSRunS;
            if (msmdata == null) return true;
            var messages = new Dictionary<string, string>();

            IMSSelectionTable table;
            bool exist;
            // Location type 2: LocationID must name a selection that includes msm_Node rows. The
            // cached selection-to-tables map is used when it is loaded; otherwise the m_Selection
            // table is queried. In the cached path the key is checked first, so an unknown id
            // simply fails the check.
            if (msmdata.LocationNo == 2 && msmdata.LocationNo != null)
            {
                table = (IMSSelectionTable)_dataTables["m_Selection"];
                exist =BaseMuTable._selectionListToTables == null
                            ? table.GetTablesInSelection(msmdata.LocationID).Contains("msm_Node")
                            : BaseMuTable._selectionListToTables.ContainsKey(msmdata.LocationID) && BaseMuTable._selectionListToTables[msmdata.LocationID].Contains("msm_Node");

                if (!exist)
                    messages.Add("LocationID", Resources.MuTable_Selection_ID_is_invalid);
            }
            else if (msmdata.LocationNo == 3 && msmdata.LocationNo != null)
            {
                if (string.IsNullOrEmpty(msmdata.LocationID))
                {
                    messages.Add("LocationID", string.Format(Resources.MuTable_ID_should_not_be_empty, Resources.CS_Node));
                }
                else
                {
                    bool nodeExists = BaseMuTable._nodeIds == null
                                                    ? _dataTables["msm_Node"].IsMuidExistInActive(msmdata.LocationID)
                                                    : BaseMuTable._nodeIds.Contains(msmdata.LocationID);

                    if (!nodeExists)
                        messages.Add("LocationID", string.Format(Resources.MuTable_ID_is_invalid, Resources.CS_Node));
                }
            }

            // Errors are recorded only when at least one check failed.
            if (messages.Count > 0)
                validationInfo.Add(row.MUID, messages);
            // Short-circuit order: the base validation runs only when these location checks
            // passed, so a row with a bad LocationID is reported only for that error.
            return messages.Count == 0 && base.DoValidateRow(row);
        }
        #endregion
    }
}
