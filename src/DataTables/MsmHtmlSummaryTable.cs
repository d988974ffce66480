/*
 * Defines the columns of a table of summary settings and turns its stored records into display
 * rows and database commands. Each record has a MUID, integer counts for nodes, weirs, pumps,
 * links and grid points, and node and link selections. The constructor registers the columns in
 * display order and sizes one reusable row buffer to match, which GetRow then fills from the
 * stored record as text. New records get per-column integer defaults and the current alternative's
 * AltID, and inserts are handed to the data source. Renaming a MUID also updates the SummaryID
 * column of msm_HDProject; every other edit goes to the base table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmHtmlSummaryTable : BaseTable<msm_HtmlSummary>
    {
        public MsmHtmlSummaryTable()
        {
            // The table name comes from the record type, so lookups through _tableName and the
            // stored records refer to the same table.
            _tableName = msm_HtmlSummary.TableName;

            // tableCategory is reassigned before each group of columns, and each column takes
            // whatever value it holds when it is added; here the ID column is placed under the
            // tables category.
            string tableCategory = Resources.MsmHtmlSummaryTable_Tables;

            _columns.Add(new ColumnDefinition(
                "MUID",
                Resources.DataTable_ID,
                tableCategory,
                DbType.String,
                eumItem.eumIItemUndefined));
            
            // The next seven integer columns share the input-data category.
            tableCategory = Resources.MsmHtmlSummaryTable_Input_data;
           
            _columns.Add(new ColumnDefinition(
                "SummaryNodeNo",
                Resources.MsmHtmlSummaryTable_Nodes,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "SummaryWeirNo",
                Resources.MsmHtmlSummaryTable_Weirs_orifices,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "SummaryPumpNo",
                Resources.PumpTableDisplayName,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "SummaryLinkNo",
                Resources.MsmHtmlSummaryTable_Links,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "SummaryLinkLevelNo",
                Resources.MsmHtmlSummaryTable_Grid_points__water_levels,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "SummaryLinkDischargeNo",
                Resources.MsmHtmlSummaryTable_Grid_points__discharges,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "SummaryLinkVelocityNo",
                Resources.MsmHtmlSummaryTable_Links__velocity,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            // SummaryLinkInputNo is added with an empty category string rather than the input-data
            // category the columns above it use.
            tableCategory = "";
            _columns.Add(new ColumnDefinition(
                "SummaryLinkInputNo",
                Resources.MsmHtmlSummaryTable_Link_input,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));

            // The two selection numbers and their names form the last category.
            tableCategory = Resources.MsmHtmlSummaryTable_Use_Selection;

            _columns.Add(new ColumnDefinition(
                "NodeSelectionNo",
                Resources.MsmHtmlSummaryTable_Node_selection,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "NodeSelectionName",
                Resources.MsmHtmlSummaryTable_Node_selection_name,
                tableCategory,
                DbType.String,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "LinkSelectionNo",
                Resources.MsmHtmlSummaryTable_Link_selection,
                tableCategory,
                DbType.Int32,
                eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition(
                "LinkSelectionName",
                Resources.MsmHtmlSummaryTable_Link_selection_name,
                tableCategory,
                DbType.String,
                eumItem.eumIItemUndefined));
            
            // This must run after the last column is added, because it records the count as it
            // stands at this point.
            _columns.DefaultColumnCount = _columns.Count; // _columns.Count is of all "visible" columns, no "hiddens" included

            // The buffer holds one string per column; GetRow writes into it by GetIndex, so every
            // column it names must already be registered here.
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description { get { return Resources.HtmlSummaryTableDisplayName; } }

        public override string TableDisplayName { get { return Resources.HtmlSummaryTableDisplayName; } }

        /// <summary>
        /// Passes the "Summ_" prefix to the base overload, which builds a MUID from it.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Summ_");
        }

        /// <summary>
        /// A caller-supplied MUID is used as given, and a new one is generated only when it is
        /// null; NodeSelectionName and LinkSelectionName get no value here.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();

            return new msm_HtmlSummary
            {
                MUID = muid,
                AltID =
                    _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                SummaryNodeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryNodeNo"),
                SummaryWeirNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryWeirNo"),
                SummaryPumpNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryPumpNo"),
                SummaryLinkNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryLinkNo"),
                SummaryLinkLevelNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryLinkLevelNo"),
                SummaryLinkDischargeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryLinkDischargeNo"),
                SummaryLinkVelocityNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryLinkVelocityNo"),
                SummaryLinkInputNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "SummaryLinkInputNo"),
                NodeSelectionNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NodeSelectionNo"),
                LinkSelectionNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "LinkSelectionNo"),
            };
        }

        /// <summary>
        /// Every call returns the same _currentRow instance, overwritten in place, so a caller that
        /// keeps a row sees it change on the next call.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var row = (msm_HtmlSummary)Get(muid, false, false);
            
            // No row found
            if (row == null)
            {
                // On a miss the buffer is returned unchanged and still holds the previous row's
                // values.
                return _currentRow;
            }

            // Updates the current row
            _currentRow.MUID = row.MUID;
            
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            // Concatenating with "" turns the number into text; if the property is nullable and
            // holds null, the cell becomes an empty string rather than throwing.
            _currentRow.Data[_columns.GetIndex("SummaryNodeNo")] = "" + row.SummaryNodeNo;
            _currentRow.Data[_columns.GetIndex("SummaryWeirNo")] = "" + row.SummaryWeirNo;
            _currentRow.Data[_columns.GetIndex("SummaryPumpNo")] = "" + row.SummaryPumpNo;
            _currentRow.Data[_columns.GetIndex("SummaryLinkNo")] = "" + row.SummaryLinkNo;
            _currentRow.Data[_columns.GetIndex("SummaryLinkLevelNo")] = "" + row.SummaryLinkLevelNo;
            _currentRow.Data[_columns.GetIndex("SummaryLinkDischargeNo")] = "" + row.SummaryLinkDischargeNo;
            _currentRow.Data[_columns.GetIndex("SummaryLinkVelocityNo")] = "" + row.SummaryLinkVelocityNo;
            _currentRow.Data[_columns.GetIndex("SummaryLinkInputNo")] = "" + row.SummaryLinkInputNo;
            _currentRow.Data[_columns.GetIndex("NodeSelectionNo")] = "" + row.NodeSelectionNo;
            _currentRow.Data[_columns.GetIndex("NodeSelectionName")] = row.NodeSelectionName;
            _currentRow.Data[_columns.GetIndex("LinkSelectionNo")] = "" + row.LinkSelectionNo;
            _currentRow.Data[_columns.GetIndex("LinkSelectionName")] = row.LinkSelectionName;
            
            // The fixed columns are filled first, then the base fills any user-defined columns on
            // the same buffer.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() only supplies a typed sample for the data source overload and throws on an
            // empty sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_HtmlSummary);
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast throws if the record is not an msm_HtmlSummary.
            var pt = (msm_HtmlSummary)msmData;

            _dataTables.DataSourceBase.Insert(pt, ref command);
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // With no MUID there is no row to edit, so no command is produced.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand command = null;

            switch (column)
            {
                case "MUID":
                    // The rename is built only when the new MUID is unused; if it is already
                    // taken, command stays null and the edit drops through to the base table.
                    if (!this.IsMUIDExist(newValue))
                    {
                        
                        // Maps each dependent table to the columns that hold this table's MUID, so
                        // the rename command updates msm_HDProject.SummaryID together with the
                        // key.
                        var dependentTables =
                            new Dictionary<string, IEnumerable<string>>
                            {
                                {
                                    msm_HDProject.TableName, new[]
                                    {
                                        "SummaryID"
                                    }
                                }
                            };

                        command = new RenameMuid(this, muid, newValue, dependentTables);
                    }

                break;
            }
            
            // Any column other than a valid MUID rename is handled by the base implementation.
            return command ?? base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
