/*
 * Wraps the msm_LTSRunM table: a MUID plus five string condition columns. The constructor
 * registers the column definitions, records how many built-in columns there are and sizes the
 * reusable row buffer to match. Inserts go straight to the data source base. New rows get a
 * generated MUID and the AltID of the alternative currently active for this table. GetRow copies a
 * stored record into the shared _currentRow buffer and then adds user-defined column values.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmLTSRunM : BaseTable<msm_LTSRunM>
    {
        #region Public methods

        public MsmLTSRunM()
        {
            _tableName = "msm_LTSRunM";
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("Condition1", Resources.MsmLTSRunM_Condition_1, Resources.DataTable_Misc,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Condition2", Resources.MsmLTSRunM_Condition_2, Resources.DataTable_Misc,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Condition3", Resources.MsmLTSRunM_Condition_3, Resources.DataTable_Misc,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Condition4", Resources.MsmLTSRunM_Condition_4, Resources.DataTable_Misc,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Condition5", Resources.MsmLTSRunM_Condition_5, Resources.DataTable_Misc,
                DbType.String, eumItem.eumIItemUndefined));

            // Taken after the last built-in column is added, so the count marks where the built-in
            // set ends; any new built-in column must be added above this line.
            _columns.DefaultColumnCount = _columns.Count;
            // One string slot per column defined so far; GetRow writes each slot by looking up the
            // column's index.
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.LTSRunMDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.LTSRunMDisplayName; }
        }

        /// <summary>
        /// The first element's runtime type selects the MultiInsert overload, so the sequence must
        /// not be empty, or First throws.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSRunM);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as cast gives null for any row of another type, and that null is what gets
            // passed on.
            var data = msmData as msm_LTSRunM;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        public override string CreateUniqueMuid()
        {
            // The generated id starts with this prefix.
            return CreateUniqueMuid("RunTime_Stop_Matrix_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is used as given; only null triggers generation.
            string nextmuid = newMuid ?? CreateUniqueMuid();

            return new msm_LTSRunM
            {
                MUID = nextmuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
        }

        public override IRowData GetRow(string muid)
        {
            // The stored record for this MUID, or null when none exists.
            var row = (msm_LTSRunM) Get(muid);
            if (row == null)
            {
                // For an unknown MUID the buffer comes back unchanged, still holding the last row
                // that was read.
                return _currentRow;
            }
            _currentRow.MUID = row.MUID;
            // Slots are found by column name, so the order in which they are filled here does not
            // matter.
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("Condition1")] = row.Condition1;
            _currentRow.Data[_columns.GetIndex("Condition2")] = row.Condition2;
            _currentRow.Data[_columns.GetIndex("Condition3")] = row.Condition3;
            _currentRow.Data[_columns.GetIndex("Condition4")] = row.Condition4;
            _currentRow.Data[_columns.GetIndex("Condition5")] = row.Condition5;
            // The same _currentRow instance is returned on every call, so the next GetRow
            // overwrites what an earlier caller received.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
        #endregion
    }
}
