/*
 * Stores the global dispersion parameters, a factor, an exponent and minimum and maximum
 * dispersion coefficients, keyed by MUID. CreateDefaultRecords replaces the table contents with a
 * single "Global AD dispersion" row, while CreateRowData supplies otherwise empty rows for the
 * current alternative and GetRow formats a stored row for display.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmADDispersion : BaseTable<msm_ADDispersion>
    {
        #region constructors

        public MsmADDispersion()
        {
            _tableName = "msm_ADDispersion";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_Misc, Resources.DataTable_Identification, DbType.String, eumItem.eumIitemUndefined, false, false, false, false));
            // DispFactor and Exponent carry no unit item, while the two coefficient limits use
            // eumIDispersionCoefficients and so are formatted in the user unit by GetRow.
            _columns.Add(new ColumnDefinition("DispFactor", Resources.Dispersion_Factor, Resources.DataTable_Misc, DbType.Double, eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Exponent", Resources.Exponent, Resources.DataTable_Misc, DbType.Double, eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("MinDispCoef", Resources.MsmADDispersion_Min_dispersion_coef, Resources.DataTable_Misc, DbType.Double, eumItem.eumIDispersionCoefficients, false, false, false, false));
            _columns.Add(new ColumnDefinition("MaxDispCoef", Resources.MsmADDispersion_Max_dispersion_coef, Resources.DataTable_Misc, DbType.Double, eumItem.eumIDispersionCoefficients, false, false, false, false));

            // Fixing the count and sizing the row buffer after the fifth column means every name
            // GetRow looks up has a slot in the array.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count()];
        }
        #endregion

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var adComponent = msmData as msm_ADDispersion;

           
            _dataTables.DataSourceBase.Insert(adComponent, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ADDispersion);
        }

        /// <summary>
        /// Creates the default records.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Clearing first means repeated calls do not stack a second row with the same "Global
            // AD dispersion" MUID.
            ClearRecords();
            // The values are, in order: factor 0.1, exponent 0.1, minimum coefficient 0.2,
            // maximum coefficient 0.25.
            _CreateDefaultRecord("Global AD dispersion", 0.1, 0.1, 0.2, 0.25);
        }

        private void _CreateDefaultRecord(string muid, double? dispFactor, double? exponent, double? minDispCoef, double? maxDispCoef)
        {
            // The default record sets only the MUID and the four parameters; unlike CreateRowData
            // it assigns no AltID here.
            var data = new msm_ADDispersion
            {
                MUID = muid,
                DispFactor = dispFactor,
                Exponent = exponent,
                MinDispCoef = minDispCoef,
                MaxDispCoef = maxDispCoef
            };
            Insert(data);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("AdDispersion_");
        }

        /// <summary>
        /// Creates the data of a new row to be inserted in the table.
        /// Sets the muid if input is not null or empty 
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only a null argument yields a generated "AdDispersion_" MUID; an empty string is
            // used as given.
            var uniqueMuid = newMuid ?? CreateUniqueMuid();
            var currentAltId = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID;
            var newRowData = new msm_ADDispersion
            {
                MUID = uniqueMuid,
                AltID = currentAltId
            };
            return newRowData;
        }

        /// Retrieves row information from table
        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_ADDispersion;
            // A MUID that is not found returns the shared buffer unchanged, with whatever the last
            // successful call left in it.
            if (data == null)
                return _currentRow;

            _currentRow.MUID = data.MUID;

            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;

            index = _columns.GetIndex("DispFactor");
            var column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.DispFactor);

            index = _columns.GetIndex("Exponent");
            column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.Exponent);

            // Max is written before Min, which is harmless because each slot is located by column
            // name, not by position.
            index = _columns.GetIndex("MaxDispCoef");
            column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.MaxDispCoef);

            index = _columns.GetIndex("MinDispCoef");
            column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.MinDispCoef);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
