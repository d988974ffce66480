/*
 * Maps the m_Media table onto the generic BaseTable machinery. Its five columns hold a record ID,
 * a table name, an item MUID, a file path and an integer format. Single and batched inserts go
 * straight to the data source. New records get a MUID built from "Media_" and the AltID of the
 * table's current alternative. GetRow copies one record into a shared row buffer as strings, and
 * row validation is turned off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MMediaTable : BaseTable<m_Media>
    {
        public MMediaTable()
        {
            _tableName = "m_Media";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("TableName", Resources.Table_Name, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("ItemMUID", Resources.Item_MUID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("FilePath", Resources.MsMediaTable_File_Path, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false));
            _columns.Add(new ColumnDefinition("Format", Resources.MsMediaTable_Format, Resources.DataTable_Misc, DbType.Int32, eumItem.eumIItemUndefined, false));

            // Taken after the five Add calls, so it counts only these built-in columns (5).
            _columns.DefaultColumnCount = _columns.Count;
            // GetRow writes into this array by column index, so its size must match the column
            // count.
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var media = msmData as m_Media;
            _dataTables.DataSourceBase.Insert(media, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws if data is empty; the first element, cast to m_Media, picks the
            // MultiInsert overload for the whole batch.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_Media);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Media_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A null argument gets a freshly generated unique MUID instead.
            var muid = newMuid ?? CreateUniqueMuid();
            var newRow = new m_Media
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };

            return newRow;
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        public override IRowData GetRow(string muid)
        {
            var media = (m_Media)Get(muid, false);
            // An unknown MUID returns the shared buffer unchanged, so it still holds whatever row
            // was read last.
            if (media == null)
                return _currentRow;

            // The same _currentRow instance is reused on every call, so callers must read its
            // values before the next GetRow.
            _currentRow.MUID = media.MUID;

            var index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = media.MUID;

            index = _columns.GetIndex("TableName");
            _currentRow.Data[index] = media.TableName;

            index = _columns.GetIndex("ItemMUID");
            _currentRow.Data[index] = media.ItemMUID;

            index = _columns.GetIndex("FilePath");
            _currentRow.Data[index] = media.FilePath;

            index = _columns.GetIndex("Format");
            _currentRow.Data[index] = Convert.ToString(media.Format);

            // User-defined columns are filled after the built-in ones, at indexes past
            // DefaultColumnCount.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
