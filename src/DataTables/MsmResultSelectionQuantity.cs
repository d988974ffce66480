/*
 * Maps the internal msm_ResultSelectionQuantity table onto BaseTable, with four built-in columns:
 * MUID, ResultSelectionID, FeatureTypeNo and QuantityID. CreateRowData builds new records with a
 * generated or supplied MUID and the current alternative's AltID. GetRow copies a stored record
 * into the shared row buffer by column name, and inserts are passed on to the data source as
 * single or batched commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmResultSelectionQuantity :BaseTable<msm_ResultSelectionQuantity>
    {
        public MsmResultSelectionQuantity()
        {
            _tableName=  "msm_ResultSelectionQuantity";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID,
                   Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ResultSelectionID", Resources.MsmResultSelectionQuantity_Result_Selection_ID,
                               Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // FeatureTypeNo is the one Int32 column and uses the shorter constructor overload,
            // unlike the three string columns.
            _columns.Add(new ColumnDefinition("FeatureTypeNo", Resources.MsmResultSelectionQuantity_Feature_type,
                Resources.DataTable_Misc, DbType.Int32,true));
            _columns.Add(new ColumnDefinition("QuantityID", Resources.MsmResultSelectionQuantity_Quantity_ID,
                                Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.DefaultColumnCount = _columns.Count;
            // The row buffer must be allocated after all four columns exist so that every GetIndex
            // lookup in GetRow falls inside it.
            _currentRow.Data = new string[_columns.Count];
        }



        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_ResultSelectionQuantity;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // An empty sequence makes First throw InvalidOperationException before anything is
            // passed to the data source.
            return this._dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ResultSelectionQuantity);
        }

       

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid(string.Empty);
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only a null argument leads to a generated MUID.
            string muid = newMuid ?? CreateUniqueMuid();

            // AltID comes from the current alternative for _tableName, which the constructor sets.
            msm_ResultSelectionQuantity newData = new msm_ResultSelectionQuantity
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
            return newData;
        }

        ///<inheritdoc/>
        public override IRowData GetRow(string muid)
        {
            var row = (msm_ResultSelectionQuantity)Get(muid);
            // A missing record returns the shared buffer holding whatever the last successful call
            // wrote.
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            // The integer value is written as text, because every cell in the row buffer is a
            // string.
            _currentRow.Data[_columns.GetIndex("FeatureTypeNo")] = Convert.ToString(row.FeatureTypeNo);
            _currentRow.Data[_columns.GetIndex("QuantityID")] = row.QuantityID;
            _currentRow.Data[_columns.GetIndex("ResultSelectionID")] = row.ResultSelectionID;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }


    }
}
