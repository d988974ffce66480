using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Named saved selections stored as one row per item, holding selection name, source table and
    /// the item's identifier.
    /// </summary>
    public class MSelectionTable : BaseTable<m_Selection>, IMSSelectionTable
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MSelectionTable"/> class.
        /// </summary>
        public MSelectionTable()
        {
            _tableName = "m_Selection";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("SelectionID", Resources.Selection_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TableName", Resources.Table_Name, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ItemMUID", Resources.MsSelectionTable_Item_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// The insert specific.
        /// </summary>
        /// <param name="msmData">
        /// The msm data.
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var otherFlowData = msmData as m_Selection;
            _dataTables.DataSourceBase.Insert(otherFlowData, ref command);
        }

        /// <summary>
        /// The multi insert specific.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="IDbCommand"/>.
        /// </returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_Selection);
        }

        /// <summary>
        /// The create unique muid.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string CreateUniqueMuid()
        {
            // Each saved item row gets its own identifier with this prefix.
            return CreateUniqueMuid("Sel_");
        }

        /// <summary>
        /// The create row data.
        /// </summary>
        /// <param name="newMuid">
        /// The new muid.
        /// </param>
        /// <returns>
        /// The <see cref="IMUData"/>.
        /// </returns>
        public override IMUData CreateRowData(string newMuid)
        {
            string muid = newMuid ?? CreateUniqueMuid();
            // Only the identifier is set; selection name, table and item are filled by the caller.
            var otherFlowData = new m_Selection { MUID = muid };
            return otherFlowData;
        }

        /// <summary>
        /// The validation required.
        /// </summary>
        /// <returns>
        /// validation not required.
        /// </returns>
        protected override bool ValidationRequired()
        {
            // Selection rows are not checked by the base class validation.
            return false;
        }

        /// <summary>
        /// The get row.
        /// </summary>
        /// <param name="muid">
        /// The muid.
        /// </param>
        /// <returns>
        /// The <see cref="IRowData"/>.
        /// </returns>
        public override IRowData GetRow(string muid)
        {
            // On an unknown identifier the shared row is returned as it was left by the previous
            // call.
            var selectionData = Get(muid) as m_Selection;

            if (selectionData == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = selectionData.MUID;
            var index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = selectionData.MUID;
            index = _columns.GetIndex("SelectionID");
            _currentRow.Data[index] = selectionData.SelectionID;
            index = _columns.GetIndex("TableName");
            _currentRow.Data[index] = selectionData.TableName;
            index = _columns.GetIndex("ItemMUID");
            _currentRow.Data[index] = selectionData.ItemMUID;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Deletes the selection.
        /// </summary>
        /// <param name="selectionID">
        /// The selection ID.
        /// </param>
        public void DeleteSelection(string selectionID)
        {
            // A null name is sent as an empty string so the parameter always has a value.
            var parameters = new Dictionary<string, object> { { "@SELECTIONID", selectionID ?? string.Empty } };
            string strSQL = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE {1} = @SELECTIONID", _tableName, "SelectionID");
            _dataTables.DataSourceBase.ExecuteSqlNonQuery(strSQL, parameters);
        }

        /// <summary>
        /// Deletes one item in the selection list.
        /// </summary>
        /// <param name="selectionID">selection name.</param>
        /// <param name="tableName">table.</param>
        /// <param name="itemMUID">the item to be deleted from the selection.</param>
        public void DeleteSelectionItem(string selectionID, string tableName, string itemMUID)
        {
            string strSQL;
            var parameters = new Dictionary<string, object> { { "@SELECTIONID", selectionID ?? string.Empty }, { "@TABLENAME", tableName ?? string.Empty } };
            // An empty item identifier removes every item of that table from the selection.
            if (string.IsNullOrEmpty(itemMUID))
            {
                strSQL = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE {1} = @SELECTIONID AND {2} = @TABLENAME", _tableName, "SelectionID", "TableName");
                _dataTables.DataSourceBase.ExecuteSqlNonQuery(strSQL, parameters);
            }
            else
            {
                parameters.Add("@ITEMMUID", itemMUID);
                strSQL = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0} WHERE {1} = @SELECTIONID AND {2} = @TABLENAME AND {3} = @ITEMMUID", _tableName, "SelectionID", "TableName", "ItemMUID");
                _dataTables.DataSourceBase.ExecuteSqlNonQuery(strSQL, parameters);
            }
        }

        /// <summary>
        /// Renames the selection.
        /// </summary>
        /// <param name="oldName">
        /// The old name.
        /// </param>
        /// <param name="newName">
        /// The new name.
        /// </param>
        public void RenameSelection(string oldName, string newName)
        {
            var parameters = new Dictionary<string, object> { { "@OLDNAME", oldName ?? string.Empty }, { "@NEWNAME", newName ?? string.Empty } };
            // The same column is used in SET and WHERE, so all rows of the old selection move to
            // the new name in one statement.
            string strSQL = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET {1} = @NEWNAME WHERE {1} = @OLDNAME", _tableName, "SelectionID");
            _dataTables.DataSourceBase.ExecuteSqlNonQuery(strSQL, parameters);
        }

        /// <summary>
        /// Saves the selection.
        /// </summary>
        /// <param name="selectionID">
        /// The selection ID.
        /// </param>
        /// <param name="tableName">
        /// Name of the table.
        /// </param>
        /// <param name="muids">
        /// The muids.
        /// </param>
        public void SaveSelection(string selectionID, string tableName, List<string> muids)
        {
            // Rows are inserted one at a time, each with a fresh identifier; a null list throws
            // and an empty one saves nothing.
            foreach (string muid in muids)
            {
                var selectionData = new m_Selection
                    {
                        MUID = CreateUniqueMuid(),
                        SelectionID = selectionID,
                        TableName = tableName,
                        ItemMUID = muid,
                    };

                Insert(selectionData);
            }
        }

        /// <summary>
        /// Gets the selection for table.
        /// </summary>
        /// <param name="selectionID">
        /// The selection ID.
        /// </param>
        /// <param name="tableName">
        /// Name of the table.
        /// </param>
        /// <returns>
        /// A list of selection.
        /// </returns>
        public List<string> GetSelectionForTable(string selectionID, string tableName)
        {
            // This filter is built as text, so quotes are doubled to keep values inside the string
            // literals.
            string where = string.Format(CultureInfo.InvariantCulture, "SelectionID = '{0}' AND TableName = '{1}'", EscapeSqlValue(selectionID), EscapeSqlValue(tableName));
            return _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "ItemMUID", where, null, true, false);
        }

        /// <summary>
        /// Gets the tables in selection.
        /// </summary>
        /// <param name="selectionID">
        /// The selection ID.
        /// </param>
        /// <returns>
        /// The list of tables.
        /// </returns>
        public List<string> GetTablesInSelection(string selectionID)
        {
            string where = string.Format(CultureInfo.InvariantCulture, "SelectionID = '{0}'", EscapeSqlValue(selectionID));

            // TableName here is the property for this table, giving the distinct table names used
            // by the selection.
            return _dataTables.DataSourceBase.GetStringsWhereAndOrdered(TableName, "TableName", where, null, true, true);
        }

        /// <summary>
        /// Gets the selection list.
        /// </summary>
        /// <returns>
        /// The list of Selections.
        /// </returns>
        public List<string> GetSelectionList()
        {
            // No filter, so this lists every selection name in the table.
            return _dataTables.DataSourceBase.GetStringsWhereAndOrdered(TableName, "SelectionID", null, null, true, true);
        }

        public void ImportSelection(string filePathName, string selectionID)
        {
            _dataTables.DataSourceBase.ImportSelection(filePathName, selectionID);
        }

        public void UpdateMuid(string oldID, string newID, string tableName)
        {
            // Keeps saved selections pointing at an item after its identifier changes, only for
            // items of the given table.
            var parameters = new Dictionary<string, object> { { "@OLDMUID", oldID }, { "@NEWMUID", newID }, { "@TABLENAME", tableName ?? string.Empty } };
            string strSql = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET {1} = @NEWMUID WHERE {2} = @TABLENAME AND {1} = @OLDMUID", "m_Selection", "ItemMUID", "TableName");
            _dataTables.DataSourceBase.ExecuteSqlNonQuery(strSql, parameters);
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps a value such as O'Brien inside its quoted literal; null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion Methods
    }
}
