/*
 * Keeps status records of type m_Status, each row holding a table name, field name, item MUID and
 * status text. The constructor registers the five string columns and sizes the shared row buffer
 * to match. New records get a "Status_"-prefixed MUID and the AltID of the current alternative for
 * this table. Inserts hand the record to the data source, and GetRow copies a stored record into
 * the reused _currentRow buffer. Validation is switched off for this table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.Modeling;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MStatusTable : BaseTable<m_Status>
    {
        public MStatusTable()
        {
            _tableName = "m_Status";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID,
                Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("TableName", Resources.Table_Name,
                Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("FieldName", Resources.MsStatusTable_Field_Name,
                Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("ItemMUID", Resources.Item_MUID,
                Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.Add(new ColumnDefinition("StatusText", Resources.Status,
                Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            // Records how many built-in columns exist, and Data gets one slot per column, so each
            // GetIndex result below points at its own slot in the buffer.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var rowData = msmData as m_Status;
            _dataTables.DataSourceBase.Insert(rowData, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First throws on an empty sequence, so callers pass at least one record; the first
            // record, cast with as, goes to the data source along with the whole sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_Status);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Status_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers a generated MUID; an empty string passed in is kept as the MUID.
            var muid = newMuid ?? CreateUniqueMuid();
            return new m_Status
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        public override IRowData GetRow(string muid)
        {
            var row = (m_Status) Get(muid);
            // A missing MUID returns the buffer untouched, so it still holds whichever row was
            // read last.
            if (row == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;

            index = _columns.GetIndex("TableName");
            _currentRow.Data[index] = row.TableName;

            index = _columns.GetIndex("FieldName");
            _currentRow.Data[index] = row.FieldName;

            index = _columns.GetIndex("ItemMUID");
            _currentRow.Data[index] = row.ItemMUID;

            index = _columns.GetIndex("StatusText");
            _currentRow.Data[index] = row.StatusText;

            // _currentRow is one shared instance, so the returned row is overwritten by the next
            // GetRow call.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public List<string> GetMUIDsOfRowsWithStatus(string statusText)
        {
            var valueList = new List<string>() {statusText};
            // The status text is wrapped in a one-element list so GetMUIDs can match the
            // StatusText column against it.
            return GetMUIDs("StatusText", valueList, "", true);
        }
    }
}
