using System;
using System.Collections.Generic;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Represents the data of the mw_PPatternD table. 
    /// </summary>
    public class MwPPatternDTable : BaseTable<mw_PPatternD>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MwPPatternDTable()
        {
            _tableName = "mw_ppatternd";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("PatternId", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("Sqn", Resources.DataTable_Description, Resources.DataTable_Description, DbType.Int32));
            _columns.Add(new ColumnDefinition("Absdatetime", Resources.DataTable_Description, Resources.DataTable_Description, DbType.DateTimeOffset));
            _columns.Add(new ColumnDefinition("Relativetime", Resources.DataTable_Description, Resources.DataTable_Description, DbType.DateTimeOffset));
            _columns.Add(new ColumnDefinition("Multiplier", Resources.DataTable_Description, Resources.DataTable_Description, DbType.Double));
        }

        #endregion

        #region Overriden Methods (protected)

        /// <summary>
        /// Specific insert
        /// </summary>
        /// <param name="msmData"></param>
        /// <param name="command"></param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            
        }

        /// <summary>
        /// Specific multi insert.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        /// <summary>
        /// Creates the muid for new feature based on the type of table it is called from
        /// </summary>
        /// <returns></returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("PPatternD_");
        }

        /// <summary>
        /// Creates a new mw_PPatternD with default values.
        /// </summary>
        /// <param name="newMuid"></param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A null muid gets a generated one with the "PPatternD_" prefix.
            var muid = newMuid ?? CreateUniqueMuid();

            // Only the muid and the current alternative are set; pattern id, sequence, times and
            // multiplier stay unset.
            return new mw_PPatternD
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
        }

        /// <summary>
        /// Get a row from the datasource with the given muid.
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            var row = (mw_PPatternD)Get(muid);
            // For an unknown muid the shared row buffer is returned as it was left by the last
            // call.
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            var index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;
            index = _columns.GetIndex("PatternId");
            _currentRow.Data[index] = row.PatternId;
            index = _columns.GetIndex("Absdatetime");
            // Times and numbers are turned into text with ToString, so their format follows the
            // current culture.
            _currentRow.Data[index] = row.AbsDateTime.ToString();
            index = _columns.GetIndex("Relativetime");
            _currentRow.Data[index] = row.RelativeTime.ToString();
            index = _columns.GetIndex("Sqn");
            _currentRow.Data[index] = row.Sqn.ToString();
            index = _columns.GetIndex("Multiplier");
            _currentRow.Data[index] = row.Multiplier.ToString();
            // User defined column values are filled in after the fixed columns.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion
    }
}
