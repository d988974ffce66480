/*
 * Binds the ms_TopoD table name to its row type. Bulk insert is the one path here that passes data
 * to the data source: it hands the whole row set to MultiInsert, together with the first row cast
 * to ms_TopoD. No columns are declared, and the row buffer is not sized here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    class MsTopoDTable : BaseTable<LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.ms_TopoD>
    {
        #region Constructor

        public MsTopoDTable()
        {
            _tableName = "ms_TopoD";
        }

        #endregion Constructor


        #region Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
           throw new NotImplementedException();
        }


        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // data.First() throws on an empty sequence, so callers must pass at least one row.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_TopoD);
        }

        #endregion Methods


        #region Public

        public override string CreateUniqueMuid()
        {
            throw new NotImplementedException();
        }


        public override IMUData CreateRowData(string newMuid = null)
        {
            throw new NotImplementedException();
        }

        #endregion Public


        #region Override methods

        public override IRowData GetRow(string muid)
        {
            throw new NotImplementedException();
        }

        #endregion Override methods
    }
}
