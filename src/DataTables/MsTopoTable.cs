/*
 * Describes the ms_Topo table, which has a single fixed MUID column held at index 0 by the
 * ColumnNames enum. New rows get a Topo_ prefixed ID when none is given, plus the current
 * alternative's AltID. GetRow copies a record's MUID into a reused row buffer and then fills any
 * user-defined columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    class MsTopoTable : BaseTable<LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.ms_Topo>
    {
        /// <summary>
        /// Maps column names to fixed positions in _columns; GetRow writes MUID straight to the
        /// same index 0.
        /// </summary>
        public enum ColumnNames
        {
            MUID = 0
        }


        #region Constructor

        public MsTopoTable()
        {
            _tableName = "ms_Topo";

            // Added at an explicit index taken from the enum, whereas the other tables append
            // their columns.
            _columns.Add((int)ColumnNames.MUID, new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIItemUndefined, false, false, false, false));

            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion Constructor


        #region Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var data = msmData as ms_Topo;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }


        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // data.First() throws on an empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_Topo);
        }

        #endregion Methods


        #region Properties

        public override string Description
        {
            get { return Resources.MsTopoTableDescription; }
        }

        #endregion Properties


        #region Public

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Topo_");
        }


        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only a null argument triggers generation; an empty string is kept.
            string muid = newMuid ?? CreateUniqueMuid();

            var rowData = new ms_Topo
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };

            return rowData;
        }

        #endregion Public


        #region Override methods

        public override IRowData GetRow(string muid)
        {
            var record = Get(muid);

            if (record == null)
            {
                // An unknown MUID returns the shared buffer unchanged, still holding the last row
                // read.
                return _currentRow;
            }

            _currentRow.MUID = record.MUID;
            // Index 0 matches ColumnNames.MUID, so the enum and this index must be kept in step if
            // columns are reordered.
            int index = 0;
            _currentRow.Data[index] = record.MUID;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }


        #endregion Override methods
    }
}
