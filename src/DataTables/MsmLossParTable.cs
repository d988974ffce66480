using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Defines type for node lossPar type table.
    /// </summary>
    public class MsmLossParTable : BaseTable<msm_LossPar>
    {
        /// <summary>
        /// Lists every column in other tables that stores a LossPar MUID. The rename and delete
        /// commands receive this map so that msm_Node.LossParID follows the row or is updated when
        /// the row goes.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<string>> _relatedTableFields = new Dictionary<string, IEnumerable<string>>()
        {
           { "msm_Node", new [] { "LossParID" } },
        };


        /// <summary>
        /// Initializes a new instance of the <see cref="MsmLossParTable"/> class.
        /// </summary>
        public MsmLossParTable()
        {
            _tableName = "msm_LossPar";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("OutletShapeNo", Resources.MsmLossParTable_Method, Resources.DataTable_Misc, DbType.Int32));
            _columns.Add(new ColumnDefinition("CoeffNo", Resources.MsmLossParTable_Coefficient_type, Resources.DataTable_Misc, DbType.Int32));
            _columns.Add(new ColumnDefinition("Coeff", Resources.Coefficient, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("EffAreaNo", Resources.MsmLossParTable_Effect_area, Resources.DataTable_Misc, DbType.Int32));
            _columns.Add(new ColumnDefinition("LimitNo", DbType.Int32, true));
            // Records how many columns are built in. Any column added after this point is treated
            // as user defined and filled by FillRowValuesForUserDefinedColumns.
            _columns.DefaultColumnCount = _columns.Count;
            // The row buffer is sized to the built-in columns, and GetRow writes into it by column
            // index.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Description of table used in frontend.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get { return Resources.LossParTableDisplayName; }
        }

        /// <summary>
        /// Display name of table used in frontend.
        /// </summary>
        /// <value>The display name.</value>
        public override string TableDisplayName
        {
            get { return Resources.LossParTableDisplayName; }
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID returns no command, so callers must allow for a null result.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            var command = (Delete) new Delete(this, muid, _relatedTableFields);

            return command;
        }
        /// <summary>
        /// Gets the multi delete command.
        /// </summary>
        /// <param name="muids">The muids.</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // An empty or null list returns null instead of a command that would do nothing.
            if (muids == null || muids.Count == 0)
            {
                return null;
            }

            var command = (MultiDelete) new MultiDelete(this, muids, _relatedTableFields);
            return command;
        }

        /// <summary>
        /// Gets the set value command.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <param name="column">The column.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="coalescingValue">The value to coalesce</param>
        /// <returns>IDBCommand.</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A MUID edit becomes a rename only when the new value is not already taken, so that
            // node references are carried over. A MUID that already exists falls through to the
            // plain set-value path.
            if (column == "MUID" && !IsMUIDExist(newValue, null, new int[0]))
            {
                return new RenameMuid(this, muid, newValue, _relatedTableFields);
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
        /// <summary>
        /// Inserts the with command. Only to perform from create project - not for use in application.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var row = msmData as msm_LossPar;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }
        /// <summary>
        /// Methods to multi insert data, return insert values do be add to command.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>DbCommand.</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // Uses the first item as the type template for the batch, so data must not be empty
            // and its first item must be an msm_LossPar.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LossPar);
        }

        /// <summary>
        /// Creates the default records.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Clears the table first so that repeated calls leave exactly the five standard rows
            // and never duplicate them.
            ClearRecords();

            _CreateDefaultRecord(Resources.MsmLossParTable_Flow_Through_Manhole, 1, 1, 0.25, 2, 1);
            _CreateDefaultRecord(Resources.MsmLossParTable_MOUSE_Classic_Engelund, 1, 1, 0.25, 1, 1);
            // Matches the plain Engelund row except that LimitNo is 2, so the two rows differ only
            // in their limit setting.
            _CreateDefaultRecord(Resources.MsmLossParTable_MOUSE_Classic_Engelund_Modified, 1, 1, 0.25, 1, 2);
            // This method has no cross-section change, so its coefficient and effective-area
            // values are zero, unlike the 0.25 and 1 or 2 used by the others.
            _CreateDefaultRecord(Resources.MsmLossParTable_No_Cross_Section_Changes, 2, 1, 0, 0, 1); 
            _CreateDefaultRecord(Resources.MsmLossParTable_Weighted_Inlet_Energy, 3, 1, 0.25, 1, 1);
        }

        /// <summary>
        /// Builds one standard loss-method row and inserts it. The display name doubles as its
        /// MUID, so the five standard rows are keyed by their localized names.
        /// </summary>
        private void _CreateDefaultRecord(string muid, int? outletShapeNo, int? coeffNo, double? coeff, int? effAreaNo, int? limitNo)
        {
            var row = new msm_LossPar() { MUID = muid, OutletShapeNo = outletShapeNo, CoeffNo = coeffNo, Coeff = coeff, EffAreaNo = effAreaNo, LimitNo = limitNo };
            Insert(row, null, true);
        }


        /// <summary>
        /// Creates the unique muid.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Headloss_");
        }

        /// <summary>
        /// Creates the row data.
        /// Used when creating new items for table in application.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns>IMUData.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Generates a "Headloss_"-prefixed unique MUID only when none is given. A given name
            // is used as it stands.
            string muid = newMuid ?? CreateUniqueMuid();
            var newLossPar = new msm_LossPar();
            newLossPar.MUID = muid;
            // A new row belongs to the alternative currently active for this table.
            newLossPar.AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID;
            // LimitNo and Coeff are not set here, so new rows leave them at their default.
            newLossPar.OutletShapeNo = AmeliaDefaultValues.GetDefaultValueInt("msm_LossPar", "OutletShapeNo");
            newLossPar.EffAreaNo = AmeliaDefaultValues.GetDefaultValueInt("msm_LossPar", "EffAreaNo");
            newLossPar.CoeffNo = AmeliaDefaultValues.GetDefaultValueInt("msm_LossPar", "CoeffNo");
            return newLossPar;
        }



        /// <summary>
        /// Gets the row for id.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData.</returns>
        public override IRowData GetRow(string muid)
        {
            // If no row is found, the buffer is returned unchanged and still holds the previous
            // row's values or nulls.
            msm_LossPar row = (msm_LossPar) Get(muid, false, false, -1);
            if (row == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;

            var index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;
            index = _columns.GetIndex("OutletShapeNo");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(row.OutletShapeNo, null);
            index = _columns.GetIndex("CoeffNo");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(row.CoeffNo, null);
            index = _columns.GetIndex("Coeff");
            // Coeff is formatted with 3 decimals, for example 0.25 shows as "0.250", while the
            // integer method codes take no precision.
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(row.Coeff, 3, null);
            index = _columns.GetIndex("EffAreaNo");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(row.EffAreaNo, null);
            index = _columns.GetIndex("LimitNo");
            _currentRow.Data[index] = _columns[index].GetValueInUserUnitAsString(row.LimitNo, null);

            // The same _currentRow instance is reused on every call, so callers must copy its data
            // before calling GetRow again.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
