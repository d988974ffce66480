/*
 * Describes the msm_WQBoundaryProperties table: the constructor builds the ordered column set that
 * GetRow later indexes by name, and sizes the shared row buffer to match. New rows get the current
 * scenario alternative plus default Fraction and VariationNo values. Validation checks the fields
 * required by the row's VariationNo. GetRow turns a stored record into strings, with numeric
 * values converted through their column definitions. Inserts go to the data source, and BoundaryID
 * edits use a foreign-key command while other columns fall back to the base command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
	internal class MsmWQBoundaryPropertiesTable : BaseTable<msm_WQBoundaryProperties>
	{
		public MsmWQBoundaryPropertiesTable()
		{
			_tableName = "msm_WQBoundaryProperties";
			_columns.MuTable = this;
			_columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("BoundaryID", Resources.MsmWQBoundaryPropertiesTable_Boundary_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false));
			// WQBoundaryTypeNo uses a different constructor overload from its neighbours, and its
			// value is what the value columns below read to pick their unit.
			_columns.Add(new ColumnDefinition("WQBoundaryTypeNo", Resources.MsmWQBoundaryPropertiesTable_WQBoundary_Type, Resources.DataTable_Misc, DbType.Int32, true, false, null));
			_columns.Add(new ColumnDefinition("TrapComponentID", Resources.MsmWQBoundaryPropertiesTable_Trap_Component_ID, Resources.Water_quality, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("TrapFractionID", Resources.MsmWQBoundaryPropertiesTable_Trap_Fraction_ID, Resources.Water_quality, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("VariationNo", Resources.Variation_No, Resources.Temporal_Variation, DbType.Int32, eumItem.eumIItemUndefined, false));
			// ConstantValue has no fixed unit: DynamicEumTypeControlField points at
			// WQBoundaryTypeNo, and the list maps each type number to an item, e.g. type 4 gives
			// eumIDischarge and type 6 gives eumITemperature. StartupValue and CyclicValue repeat
			// the same six-entry mapping, so a new type number has to be added to all three lists
			// to keep them consistent.
			_columns.Add(new ColumnDefinition("ConstantValue", Resources.Constant_Value, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined, false)
			{
				DynamicEumTypeControlField = "WQBoundaryTypeNo"
			}.SetDynamicEumTypes(new Dictionary<int, eumItem>
			{
				{
					1,
					eumItem.eumIConcentration
				},
				{
					2,
					eumItem.eumIRate
				},
				{
					3,
					eumItem.eumIConcentration
				},
				{
					4,
					eumItem.eumIDischarge
				},
				{
					5,
					eumItem.eumIDiscoloration
				},
				{
					6,
					eumItem.eumITemperature
				}
			}.ToList()));
			_columns.Add(new ColumnDefinition("StartupNo", Resources.Startup_No, Resources.Temporal_Variation, DbType.Int32, eumItem.eumIItemUndefined, false));
			// StartupTime is declared with the time item eumIT, so it is shown in the user's time
			// unit rather than as a raw number.
			_columns.Add(new ColumnDefinition("StartupTime", Resources.Startup_Time, Resources.Temporal_Variation, DbType.Double, eumItem.eumIT, false));
			_columns.Add(new ColumnDefinition("StartupValue", Resources.StartUp_Value, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined, false)
			{
				DynamicEumTypeControlField = "WQBoundaryTypeNo"
			}.SetDynamicEumTypes(new Dictionary<int, eumItem>
			{
				{
					1,
					eumItem.eumIConcentration
				},
				{
					2,
					eumItem.eumIRate
				},
				{
					3,
					eumItem.eumIConcentration
				},
				{
					4,
					eumItem.eumIDischarge
				},
				{
					5,
					eumItem.eumIDiscoloration
				},
				{
					6,
					eumItem.eumITemperature
				}
			}.ToList()));
			_columns.Add(new ColumnDefinition("CyclicValue", Resources.MsmWQBoundaryPropertiesTable_Cyclic_Value, Resources.Temporal_Variation, DbType.Double, eumItem.eumIItemUndefined, false)
			{
				DynamicEumTypeControlField = "WQBoundaryTypeNo"
			}.SetDynamicEumTypes(new Dictionary<int, eumItem>
			{
				{
					1,
					eumItem.eumIConcentration
				},
				{
					2,
					eumItem.eumIRate
				},
				{
					3,
					eumItem.eumIConcentration
				},
				{
					4,
					eumItem.eumIDischarge
				},
				{
					5,
					eumItem.eumIDiscoloration
				},
				{
					6,
					eumItem.eumITemperature
				}
			}.ToList()));
			_columns.Add(new ColumnDefinition("DPProfileID", Resources.DP_Profile_ID, Resources.Temporal_Variation, DbType.String, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("TSConnection", Resources.TS_Connection, Resources.Temporal_Variation, DbType.String, 255, true));
			_columns.Add(new ColumnDefinition("TimeseriesName", Resources.Timeseries_Name, Resources.Temporal_Variation, DbType.String, eumItem.eumIItemUndefined, true));
			_columns.Add(new ColumnDefinition("DataTypeName", Resources.MsmWQBoundaryPropertiesTable_Data_Type_Name, Resources.Temporal_Variation, DbType.String, eumItem.eumIItemUndefined, true));
			_columns.Add(new ColumnDefinition("Fraction", Resources.Fraction, Resources.Scaling_factor, DbType.Double, eumItem.eumIItemUndefined, false));
			_columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255));
			// DefaultColumnCount is taken after the last built-in column, so columns added later
			// count as user-defined; any new built-in column must be added above this line.
			_columns.DefaultColumnCount = _columns.Count;
			// The buffer length must equal the column count, because GetRow writes to every
			// built-in index returned by GetIndex.
			_currentRow.Data = new string[_columns.Count];
		}

		public override string Description
		{
			get { return Resources.WQBoundaryPropertiesTableDisplayName; }
		}

		public override string TableDisplayName
		{
			get { return Resources.WQBoundaryPropertiesTableDisplayName; }
		}

		protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
		{
			var typedData = msmData as msm_WQBoundaryProperties;
			_dataTables.DataSourceBase.Insert(typedData, ref command);
		}

		protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
		{
			// The first element serves as the typed sample for the multi-row insert, so an empty
			// sequence makes First throw InvalidOperationException.
			return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_WQBoundaryProperties);
		}

		public override string CreateUniqueMuid()
		{
			// The base overload builds the MUID from the "WQProperty_" prefix.
			return CreateUniqueMuid("WQProperty_");
		}

		public override IMUData CreateRowData(string newMuid = null)
		{
			// A caller-supplied MUID is used as given; no uniqueness check is done here.
			var muid = newMuid ?? CreateUniqueMuid();
			// AltID ties the new row to the alternative that is current for this table, and only
			// Fraction and VariationNo receive configured defaults.
			return new msm_WQBoundaryProperties
			{
				MUID = muid,
				AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
				Fraction = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Fraction"),
				VariationNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "VariationNo")
			};
		}

		/// <summary>
		/// Any object that is not an msm_WQBoundaryProperties passes. For a typed row, messages are
		/// collected per column and stored under the row's MUID. The row is valid only when no
		/// message was added.
		/// </summary>
		protected override bool DoValidateRow(IMUData rowData)
		{
			var typedRow = rowData as msm_WQBoundaryProperties;
			if (typedRow == null)
				return true;

			var columnValue = new Dictionary<string, string>();
			if (!typedRow.WQBoundaryTypeNo.HasValue)
				columnValue.Add("WQBoundaryTypeNo", Resources.WQBoundaryPropertiesTable_type_must_be_set);
			// The checks depend on VariationNo: 1 needs ConstantValue, 2 needs a DPProfileID that
			// exists in ms_DPProfile, and 3 needs both TSConnection and TimeseriesName. Any other
			// value, including null, adds no check beyond the type.
			switch (typedRow.VariationNo)
			{
				case 1:
					if (!typedRow.ConstantValue.HasValue)
						columnValue.Add("ConstantValue", Resources.MsmBBoundaryTable_Constant_value_is_not_defined);
					break;
				case 2:
					// The || short-circuit stops the profile lookup from running with an empty ID.
					if (string.IsNullOrEmpty(typedRow.DPProfileID) || !_dataTables["ms_DPProfile"].IsMUIDExist(typedRow.DPProfileID, null))
						columnValue.Add("DPProfileID", Resources.MsmBBoundaryTable_Daily_profile_ID_is_invalid);
					break;
				case 3:
					if (string.IsNullOrEmpty(typedRow.TSConnection))
						columnValue.Add("TSConnection", Resources.MsmBBoundaryTable_Time_series_file_name_is_missing);
					if (string.IsNullOrEmpty(typedRow.TimeseriesName))
						columnValue.Add("TimeseriesName", Resources.MsmBBoundaryTable_Time_series_ID_is_missing);
					break;
			}
			if (columnValue.Count > 0)
				validationInfo.Add(rowData.MUID, columnValue);
			return columnValue.Count == 0;
		}

		public override IRowData GetRow(string muid)
		{
			var row = (msm_WQBoundaryProperties)Get(muid, false, false, -1);
			// For an unknown MUID, the buffer is returned unchanged, so it still holds whichever
			// row was loaded last.
			if (row == null)
				return _currentRow;
			// _currentRow is one shared instance that every call overwrites, so callers must read
			// or copy its values before the next GetRow.
			_currentRow.MUID = row.MUID;
			_currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
			_currentRow.Data[_columns.GetIndex("BoundaryID")] = Convert.ToString(row.BoundaryID);
			_currentRow.Data[_columns.GetIndex("WQBoundaryTypeNo")] = Convert.ToString(row.WQBoundaryTypeNo);
			_currentRow.Data[_columns.GetIndex("TrapComponentID")] = row.TrapComponentID;
			_currentRow.Data[_columns.GetIndex("TrapFractionID")] = row.TrapFractionID;
			_currentRow.Data[_columns.GetIndex("VariationNo")] = Convert.ToString(row.VariationNo);
			_currentRow.Data[_columns.GetIndex("StartupNo")] = Convert.ToString(row.StartupNo);
			// Numeric values go through their ColumnDefinition rather than Convert.ToString, so
			// the text follows that column's unit setup.
			_currentRow.Data[_columns.GetIndex("ConstantValue")] = ((ColumnDefinition)_columns[_columns.GetIndex("ConstantValue")]).GetValueInUserUnitAsString(row.ConstantValue, 4, null);
			_currentRow.Data[_columns.GetIndex("StartupValue")] = ((ColumnDefinition)_columns[_columns.GetIndex("StartupValue")]).GetValueInUserUnitAsString(row.StartupValue, 4, null);
			_currentRow.Data[_columns.GetIndex("CyclicValue")] = ((ColumnDefinition)_columns[_columns.GetIndex("CyclicValue")]).GetValueInUserUnitAsString(row.CyclicValue, 4, null);
			_currentRow.Data[_columns.GetIndex("StartupTime")] = ((ColumnDefinition)_columns[_columns.GetIndex("StartupTime")]).GetValueInUserUnitAsString(row.StartupTime, 4, null);
			_currentRow.Data[_columns.GetIndex("DPProfileID")] = row.DPProfileID;
			_currentRow.Data[_columns.GetIndex("TSConnection")] = row.TSConnection;
			_currentRow.Data[_columns.GetIndex("TimeseriesName")] = row.TimeseriesName;
			_currentRow.Data[_columns.GetIndex("DataTypeName")] = row.DataTypeName;
			_currentRow.Data[_columns.GetIndex("Fraction")] = ((ColumnDefinition)_columns[_columns.GetIndex("Fraction")]).GetValueInUserUnitAsString(row.Fraction, 4, null);
			_currentRow.Data[_columns.GetIndex("Description")] = row.Description;
			// The base fills the slots beyond DefaultColumnCount for user-defined columns.
			return FillRowValuesForUserDefinedColumns(_currentRow);
		}

		public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
		{
			// BoundaryID is routed to SetValueForeignKey; every other column uses the base
			// command.
			if (column == "BoundaryID")
				return new SetValueForeignKey(this, muid, column, newValue);
			return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
		}
	}
}
