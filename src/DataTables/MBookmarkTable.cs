/*
 * Stores map bookmarks in the m_Bookmark table, keyed by MUID. Each bookmark is an axis-aligned
 * rectangle given by its bottom-left and top-right coordinates. The constructor defines five
 * columns and sizes one reused row buffer, which GetRow fills on every call. SaveBookmark builds a
 * new rectangle row and inserts it. Listing, renaming and deleting go straight to the data source,
 * and rename and delete do so as SQL text whose values pass through EscapeSql first. The base
 * table routes inserts into InsertSpecific or MultiInsertSpecific, which hand the typed row to the
 * data source.
 */
#region Namespaces

using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ColumnValueParsers;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.SharedComponents;


#endregion


namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MBookmarkTable : BaseTable<m_Bookmark>, IMSBookmarkTable
    {
        public MBookmarkTable()
        {
            _tableName = "m_Bookmark";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BottomLeftXCoor", Resources.MsBookmarkTable_BottomLeftXCoor, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BottomLeftYCoor", Resources.MsBookmarkTable_BottomLeftYCoor, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TopRightXCoor", Resources.MsBookmarkTable_TopRightXCoor, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TopRightYCoor", Resources.MsBookmarkTable_TopRightYCoor, Resources.DataTable_Misc, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));

            // Marks these five as the default columns and sizes the shared row buffer to match,
            // one string slot per column.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Bookmark ");
        }

        /// <summary>
        /// An explicit newMuid is used as given; otherwise a fresh one is made with the "Bookmark "
        /// prefix. AltID ties the row to the alternative currently selected for m_Bookmark.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            
            return new m_Bookmark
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
            m_Bookmark row = (m_Bookmark)Get(muid);
            // An unknown MUID returns the shared buffer unchanged, so callers see whatever the
            // previous successful call left in it.
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            int ind = _columns.GetIndex("MUID");
            _currentRow.Data[ind] = row.MUID;
            ind = _columns.GetIndex("BottomLeftXCoor");
            // Coordinates are formatted with Convert.ToString, which follows the current culture;
            // the other tables here use the column's user-unit formatting instead.
            _currentRow.Data[ind] = Convert.ToString(row.BottomLeftXCoor);
            ind = _columns.GetIndex("BottomLeftYCoor");
            _currentRow.Data[ind] = Convert.ToString(row.BottomLeftYCoor);
            ind = _columns.GetIndex("TopRightXCoor");
            _currentRow.Data[ind] = Convert.ToString(row.TopRightXCoor);
            ind = _columns.GetIndex("TopRightYCoor");
            _currentRow.Data[ind] = Convert.ToString(row.TopRightYCoor);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var row = msmData as m_Bookmark;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The type of the first item picks the typed MultiInsert overload, and an empty
            // sequence makes First throw InvalidOperationException.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_Bookmark);
        }

        public void DeleteBookmark(string MUID)
        {
            // The MUID is placed inside SQL text, so its single quotes are doubled first; for
            // example a'b ends up as 'a''b' in the WHERE clause.
            string sqlCommand = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {1} WHERE MUID = '{0}'", EscapeSql(MUID), _tableName);
            _dataTables.DataSourceBase.ExecuteSqlNonQuery(sqlCommand);
        }

        public List<string> GetBookmarkList()
        {
            // Returns the MUIDs of all bookmarks, with both filter arguments null.
            return _dataTables.DataSourceBase.GetStringsWhereAndOrdered(TableName, "MUID", null, null, true);
        }

        public void RenameBookmark(string oldID, string newID)
        {
            // Both the old and the new ID are escaped, and only the MUID column changes, so the
            // stored coordinates stay as they were.
            string sqlCommand = string.Format(CultureInfo.InvariantCulture, "UPDATE {2} SET MUID = '{1}' WHERE MUID = '{0}'", EscapeSql(oldID), EscapeSql(newID), _tableName);
            _dataTables.DataSourceBase.ExecuteSqlNonQuery(sqlCommand);
        }

        public string SaveBookmark(double x0, double y0, double x1, double y1)
        {
            m_Bookmark newRow = new m_Bookmark();

            // The MUID is generated before Insert and returned, so the caller can later rename or
            // delete this bookmark by it.
            newRow.MUID = CreateUniqueMuid();
            newRow.BottomLeftXCoor = x0;
            newRow.BottomLeftYCoor = y0;
            newRow.TopRightXCoor = x1;
            newRow.TopRightYCoor = y1;
            Insert(newRow);
            return newRow.MUID;
        }

        private static string EscapeSql(string value)
        {
            // Null passes through unchanged; otherwise each single quote is doubled, e.g. it's
            // becomes it''s.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
