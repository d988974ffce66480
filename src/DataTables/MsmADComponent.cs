using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Table of pollutant components. Other tables refer to a component by its MUID, so renaming or
    /// deleting a component also updates or removes the rows that refer to it.
    /// </summary>
    internal class MsmADComponent : BaseTable<msm_ADComponent>
    {
        #region Constructors

        public MsmADComponent()
        {
            _tableName = "msm_ADComponent";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DecayConst", Resources.MsmADComponent_Decay, Resources.DataTable_Misc, DbType.Double, eumItem.eumIDecayRateConstant));
            // The TypeNo value selects the unit used for this component's initial condition values
            // in msm_ADComponentIni.
            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.DataTable_Misc,DbType.Int32, true, false, null));
            // This records how many columns are built in. Columns added later count as
            // user-defined.
            _columns.DefaultColumnCount = _columns.Count;
            // The row buffer is sized to the built-in columns, which fixes the index order that
            // GetRow writes into.
            _currentRow.Data = new string[_columns.Count()];
        }
        #endregion

        #region Properties
        public override string Description
        {
            get { return Resources.ADComponentDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.ADComponentDisplayName; }
        }
        #endregion

        #region Overriden Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var adcComponent = msmData as msm_ADComponent;
           
            _dataTables.DataSourceBase.Insert(adcComponent, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // This reads only the first item to pick the insert type, so data must be non-empty
            // and every item must be msm_ADComponent.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ADComponent);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Component_");
        }

        /// <summary>
        /// Creates the data of a new row to be inserted in the table.
        /// Sets the muid if input is not null or empty 
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers a generated MUID. An empty string is passed through as the MUID.
            var uniqueMuid = newMuid ?? CreateUniqueMuid();
            var currentAltId = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID;
            var newRowData = new msm_ADComponent
            {
                MUID = uniqueMuid,
                AltID = currentAltId
            };
            return newRowData;
        }

        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_ADComponent;
            // For an unknown MUID, the shared row buffer is returned unchanged and may still hold
            // values from an earlier row.
            if (data == null)
                return _currentRow;

            _currentRow.MUID = data.MUID;

            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;

            index = _columns.GetIndex("DecayConst");
            var column = _columns[index] as ColumnDefinition;
            // The stored decay constant is converted to the user's unit for display.
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.DecayConst);

            index = _columns.GetIndex("TypeNo");
            _currentRow.Data[index] = Convert.ToString(data.TypeNo);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Gets the command for setting a value at a given column in a row identified by muid and coalescing value.
        /// </summary>
        /// <param name="muid">The MUID.</param>
        /// <param name="column">The column.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="coalescingValue">The coalescing value.</param>
        /// <returns></returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // The rename path runs only when the new MUID is not already taken. Otherwise the base
            // command handles the change.
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                // This list of tables and columns must match the one in the delete methods, or a
                // rename would leave dangling references that a delete would still remove.
                var tableToColumns =
                    new Dictionary<string, IEnumerable<string>>
                    {
                        {"msm_ADComponentIni", new[] {"ComponentID"}},
                        {"msm_WQBoundaryProperties", new[] {"TrapComponentID"}},
                        {"msm_RTCSensor", new[] {"ComponentID"}},
                        {"msm_SWQPollutant", new[] {"ComponentID"}}
                    };

                // The row and its references in the listed tables are renamed together as one
                // command.
                return new RenameMuid(this, muid, newValue, tableToColumns);
            }

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
        
        /// <summary>
        /// Gets the command for deleting a row identified by muid.
        /// </summary>
        /// If there is data in connected tables, those data are deleted as well. 
        /// <param name="muid">The MUID.</param>
        /// <returns></returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // With no MUID there is nothing to delete, so the caller receives null instead of a
            // command.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Rows in these tables whose listed column holds this component's MUID are deleted
            // along with it.
            var tableToColumns =
                new Dictionary<string, IEnumerable<string>>
                {
                    {"msm_ADComponentIni", new[] {"ComponentID"}},
                    {"msm_WQBoundaryProperties", new[] {"TrapComponentID"}},
                    {"msm_RTCSensor", new[] {"ComponentID"}},
                    {"msm_SWQPollutant", new []{"ComponentID"}}
                };

            var command = new Delete(this, muid, tableToColumns);
            return command;
        }

        /// <summary>
        /// Gets the command for deleting rows identified by list of muids.
        /// </summary>
        /// If there is data in connected tables, those data are deleted as well. 
        /// <param name="muids">The MUIDs.</param>
        /// <returns></returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // These are the same dependent tables as in the single delete. There is no empty-list
            // check here, unlike GetDeleteCommand.
            var tableToColumns =
                    new Dictionary<string, IEnumerable<string>>
                {
                    {"msm_ADComponentIni", new[] {"ComponentID"}},
                    {"msm_WQBoundaryProperties", new[] {"TrapComponentID"}},
                    {"msm_RTCSensor", new[] {"ComponentID"}},
                    {"msm_SWQPollutant", new []{"ComponentID"}}
                };

            var command = new MultiDelete(this, muids, tableToColumns);
            return command;
        }

        #endregion
    }
}
