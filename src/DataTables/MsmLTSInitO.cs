using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableValidation.Default;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Generic.MikeZero;


namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// The MIKE+ msm_LTSInitO table.
    /// </summary>
    [DataContract]
    [DataTableType(DataTableContainer.eDataTableType.Document)]
    [DataTableImmutable]
    internal class MsmLTSInitO : BaseTable<msm_LTSInito>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MsmLTSInitO()
        {
            _tableName = "msm_LTSInito";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("InitCondNo", Resources.DataTable_Type, Resources.DataTable_Misc, DbType.Int32, true));

            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Inserts the specified MSM data.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as msm_LTSInito;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_LTSInito);
        }

        /// <summary>
        /// Creates the default records.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // Existing rows are cleared first, so calling this again leaves exactly one default
            // record rather than adding a duplicate.
            ClearRecords();

            // The default record has a fixed MUID, so it is the same across models and does not
            // come from CreateUniqueMuid.
            _CreateDefaultRecord("Global_LTS_Init_Condi_No", 1);
        }

        /// <summary>
        /// Creates a default record.
        /// </summary>
        /// <param name="muid">The Mike ID.</param>
        /// <param name="initConNo">The initial condition type.</param>
        private void _CreateDefaultRecord(string muid, int initConNo)
        {
            // No AltID is set here, unlike CreateRowData, so the default record keeps the type's
            // default alternative value.
            var data = new msm_LTSInito
            {
                MUID = muid,
                InitCondNo = initConNo,
            };

            // The record is inserted immediately rather than returned in memory like
            // CreateRowData.
            Insert(data);
        }

        /// <summary>
        /// Creates an unique MUID.
        /// </summary>
        /// <returns>
        /// System.String.
        /// </returns>
        public override string CreateUniqueMuid()
        {
            // This prefix starts with the "LTS_IC_" prefix used by msm_LTSInit, but the two tables
            // generate their ids separately.
            return CreateUniqueMuid("LTS_IC_O");
        }

        /// <summary>
        /// Creates a new IMUData object on the current scenario/alternative.
        /// The IMUData object is in memory only, and therefore does not existing in the model before a call to a "Save".
        /// </summary>
        /// <param name="newMuid">The new ModelObject ID.</param>
        /// <returns>IMUData object</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // If newMuid is null (not supplied), then a new (unique) MIKE URBAN ID (MUID) is created.
            var tmpMuid = newMuid ?? CreateUniqueMuid();

            return new msm_LTSInito
            {
                MUID = tmpMuid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
            };
        }

        /// <summary>
        /// Gets a row in the database by muid.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData object, or null if no row with the given muid.</returns>
        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_LTSInito;

            if (data == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = data.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;
            // InitCondNo has no unit item and is shown as its plain integer text.
            _currentRow.Data[_columns.GetIndex("InitCondNo")] = Convert.ToString(data.InitCondNo);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
