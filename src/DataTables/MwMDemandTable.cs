/*
 * Describes the mw_MDemand table, which holds demand entries linked to junctions by JunctionID.
 * Besides its main columns, the constructor builds a second column set registered under
 * "JunctionID" in SubGridColumns. The table-specific insert hooks write nothing: one is empty and
 * the other returns null. Rows are read into a shared buffer, MUID renames also update JunctionID
 * references in this table, and validation checks the junction link and the pattern.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using System.Data;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
	public class MwMDemandTable : BaseTable<mw_MDemand>, IMSMSecondTable
	{
		/// <summary>
		/// A key names the column that the sub-grid belongs to; the constructor registers only
		/// "JunctionID".
		/// </summary>
		private readonly Dictionary<string, IColumnDefinitions> _SubGridColumns = new Dictionary<string, IColumnDefinitions>();
		
		public MwMDemandTable()
		{
			_tableName = "mw_MDemand";
			_columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_ID, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("JunctionID", Resources.MwMDemandTable_JunctionID, Resources.MwMDemandTable_JunctionID, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("Demand", Resources.MwMDemandTable_Demand, Resources.MwMDemandTable_Demand, DbType.Double, eumItem.eumIFlow, false));
			_columns.Add(new ColumnDefinition("Category", Resources.MwMDemandTable_DemandCategory, Resources.MwMDemandTable_DemandCategory, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("PatternID", Resources.MwMDemandTable_DemandPattern, Resources.MwMDemandTable_DemandPattern, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("GenerateTypeNo", Resources.MwMDemandTable_GenerateMethod, Resources.MwMDemandTable_GenerateMethod, DbType.Int32, true, true, null));
			// The DemCoeff labels are literal strings, not resource lookups.
			_columns.Add(new ColumnDefinition("DemCoeff", "Demand coeffcient", "Demand coefficient", DbType.Double, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.DefaultColumnCount = _columns.Count;
			// The buffer is sized after the last main column, so GetRow's indices stay in range.
			_currentRow.Data = new string[_columns.Count];

			//Add sub column
			IColumnDefinitions subGridColumns = new ColumnDefinitions();
			subGridColumns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_ID, DbType.String, eumItem.eumIItemUndefined, false));
			// The sub-grid's JunctionID uses a longer overload with extra flags that the main
			// column set does not pass.
			subGridColumns.Add(new ColumnDefinition("JunctionID", Resources.MwMDemandTable_JunctionID, Resources.MwMDemandTable_JunctionID, DbType.String, eumItem.eumIItemUndefined, false, false, false, true));
			subGridColumns.Add(new ColumnDefinition("Demand", Resources.MwMDemandTable_Demand, Resources.MwMDemandTable_Demand, DbType.Double, eumItem.eumIFlow, false));
			subGridColumns.Add(new ColumnDefinition("Category", Resources.MwMDemandTable_DemandCategory, Resources.MwMDemandTable_DemandCategory, DbType.String, eumItem.eumIItemUndefined, false));
			subGridColumns.Add(new ColumnDefinition("PatternID", Resources.MwMDemandTable_DemandPattern, Resources.MwMDemandTable_DemandPattern, DbType.String, eumItem.eumIItemUndefined, false));
			subGridColumns.Add(new ColumnDefinition("GenerateTypeNo", Resources.MwMDemandTable_GenerateMethod, Resources.MwMDemandTable_GenerateMethod, DbType.Int32, true, true, null));
			// DemCoeff uses the short overload here, so it has no display name or group, unlike
			// the main column.
			subGridColumns.Add(new ColumnDefinition("DemCoeff", DbType.Double, true));
			subGridColumns.Add(new ColumnDefinition("Description", "Description", "Description", DbType.String, eumItem.eumIItemUndefined, false));
			subGridColumns.DefaultColumnCount = subGridColumns.Count;
			_SubGridColumns.Add("JunctionID", subGridColumns);
		}

		public override Dictionary<string, IColumnDefinitions> SubGridColumns
		{
			get { return _SubGridColumns; }
		}

		/// <summary>
		/// Nothing is written by this table-specific insert hook.
		/// </summary>
		protected override void InsertSpecific(IMUData msmData, ref IDbCommand command) { }

		protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
		{
			// Callers receive no multi-insert command from this table.
			return null;
		}

		public override string Description
		{
			get { return Resources.MwJunctionTable_Description; }
		}

		public override string CreateUniqueMuid()
		{
			// The empty prefix gives MUIDs with no leading text, unlike tables that pass one.
			return CreateUniqueMuid("");
		}

		public override IMUData CreateRowData(string newMuid = null)
		{
			var muid = newMuid ?? CreateUniqueMuid();
			// Apart from MUID and AltID, no defaults are applied, so Demand, PatternID and the
			// other fields start unset.
			var row = new mw_MDemand { MUID = muid, AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID };
			return row;
		}

		public override IRowData GetRow(string muid)
		{
			var row = (mw_MDemand)Get(muid, false, false, -1);
			if (row == null)
				return _currentRow;
			_currentRow.MUID = row.MUID;
			_currentRow.Data[Columns.GetIndex("MUID")] = row.MUID;
			_currentRow.Data[Columns.GetIndex("JunctionID")] = row.JunctionID;
			// Demand and DemCoeff are formatted with 3 passed, where the boundary table passes 4.
			_currentRow.Data[Columns.GetIndex("Demand")] = ((ColumnDefinition)_columns[Columns.GetIndex("Demand")]).GetValueInUserUnitAsString(row.Demand, 3, null);
			_currentRow.Data[Columns.GetIndex("DemCoeff")] = ((ColumnDefinition)_columns[Columns.GetIndex("DemCoeff")]).GetValueInUserUnitAsString(row.DemCoeff, 3, null);
			_currentRow.Data[Columns.GetIndex("PatternID")] = row.PatternID;
			_currentRow.Data[Columns.GetIndex("Category")] = row.Category;
			_currentRow.Data[Columns.GetIndex("GenerateTypeNo")] = row.GenerateTypeNo.ToString();
			_currentRow.Data[Columns.GetIndex("Description")] = row.Description;
			return FillRowValuesForUserDefinedColumns(_currentRow);
		}

		public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
		{
			// A null or empty MUID yields no command at all, not even the base one.
			if (string.IsNullOrEmpty(muid))
				return null;
			IDBCommand command = null;
			switch (column)
			{
				case "MUID":
					// RenameMuid is built only when the new name is unused; its map lists
					// JunctionID in mw_MDemand as a column that refers to this MUID. If the name
					// is taken, command stays null and the request falls through to the base
					// command.
					if (!IsMUIDExist(newValue, null))
					{
						var refTables = new Dictionary<string, IEnumerable<string>>
						{
							{"mw_MDemand", new[] {"JunctionID"} }
						};
						command = new RenameMuid(this, muid, newValue, refTables);
					}
					break;
			}
			return command ?? (base.GetSetValueCommand(muid, column, newValue, coalescingValue));
		}

		protected override bool DoValidateRow(IMUData row)
		{
			var typedRow = row as mw_MDemand;
			if (typedRow == null)
				return true;

			var columnValue = new Dictionary<string, string>();
			// An empty JunctionID and one missing from the active mw_Junction rows give different
			// messages, and only one of the two can be added.
			if (string.IsNullOrEmpty(typedRow.JunctionID))
				columnValue.Add("JunctionID", Resources.MwJunctionTable_JunctionID_Empty);
			else if (!_dataTables["mw_Junction"].IsMuidExistInActive(typedRow.JunctionID))
				columnValue.Add("JunctionID", Resources.MwJunctionTable_JunctionID_Invalid);
			if (string.IsNullOrEmpty(typedRow.PatternID))
				columnValue.Add("PatternID", Resources.MwPatternTable_PatternID_Empty);
			if (columnValue.Count > 0)
				validationInfo.Add(typedRow.MUID, columnValue);
			// Because of &&, base validation runs only when this method found no problems, so base
			// messages never appear next to these.
			return columnValue.Count == 0 && base.DoValidateRow(row);
		}
	}
}
