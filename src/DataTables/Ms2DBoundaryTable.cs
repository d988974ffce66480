/*
 * Keeps 2D boundary condition records in the ms_2DBoundary table. Each record holds an apply
 * number and a type, a start and end point, a second set of start and end coordinates in the _C
 * columns, and temporal variation data: a variation number, a constant value, a bridge type and a
 * time-series connection. The constructor lays out the columns in three display groups, and
 * CreateRowData builds a new row bound to the current alternative. GetRow copies a stored record
 * into one reused string row for display. The base table calls InsertSpecific or
 * MultiInsertSpecific to pass typed rows to the data source.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ColumnValueParsers;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.SharedComponents;

#endregion

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class Ms2DBoundaryTable : BaseTable<ms_2DBoundary>
    {
        public Ms2DBoundaryTable()
        {
            // This table writes to "ms_2DBoundary", and the same name picks
            // the current alternative in CreateRowData.
            _tableName = "ms_2DBoundary";
            
            // MUID and the apply and type numbers sit in the misc group; TypeNo uses a shorter
            // constructor overload than the other columns.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ApplyBoundaryNo", Resources.Apply, Resources.DataTable_Misc, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.DataTable_Misc, DbType.Int32, true, false, null));
            // group is reused, so every column added after this line lands in the Location display
            // group until it is reassigned below.
            var group = Resources.Location;
            _columns.Add(new ColumnDefinition("BCStartX", Resources.Ms2DBoundaryTable_BC_Start_X, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BCStartY", Resources.Ms2DBoundaryTable_BC_Start_Y, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BCEndX", Resources.Ms2DBoundaryTable_BC_End_X, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BCEndY", Resources.Ms2DBoundaryTable_BC_End_Y, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            // The _C columns are a second set of start and end coordinates, stored separately from
            // BCStartX to BCEndY and filled independently in GetRow.
            _columns.Add(new ColumnDefinition("BCStartX_C", Resources.Ms2DBoundaryTable_BC_start_X_C, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BCStartY_C", Resources.Ms2DBoundaryTable_BC_start_Y_C, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BCEndX_C", Resources.Ms2DBoundaryTable_BC_end_X_C, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BCEndY_C", Resources.Ms2DBoundaryTable_BC_end_Y_C, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            // From here on, columns belong to the temporal variation group.
            group = Resources.Temporal_Variation;
            _columns.Add(new ColumnDefinition("VariationNo", Resources.Variation_No, group, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ConstantValue", Resources.Constant_Value, group, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("BridgeTypeNo", Resources.Ms2DBoundaryTable_Bridge_type_No, group, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TSConnection", Resources.TS_Connection, group, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TimeSeriesName", Resources.Ms2DBoundaryTable_Ts_Name, group, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("DataTypeName", Resources.Ms2DBoundaryTable_Datetime_name, group, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));

            // All seventeen columns above count as default columns, and the row buffer gets one
            // string slot for each.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as cast yields null for any other row type, and that null is what reaches the
            // data source.
            var row = msmData as ms_2DBoundary;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first item decides which typed MultiInsert overload runs, and an empty sequence
            // makes First throw.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_2DBoundary);
        }
        public override string CreateUniqueMuid()
        {
            // New boundaries get MUIDs built from the boundary2d_ prefix.
            return CreateUniqueMuid("boundary2d_");
        }
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID wins; only a null newMuid triggers generation.
            var muid = newMuid ?? CreateUniqueMuid();
            return new ms_2DBoundary
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
        }

        public override IRowData GetRow(string muid)
        {
            ms_2DBoundary row = (ms_2DBoundary)Get(muid);
            // An unknown MUID returns the buffer as the last successful call left it.
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            // Each slot is found by column name, so the fill order here can differ from the
            // constructor's column order, as the _C columns filled last show.
            int ind = _columns.GetIndex("MUID");
            _currentRow.Data[ind] = row.MUID;
            ind = _columns.GetIndex("ApplyBoundaryNo");
            // Integer columns go through the column's user-unit formatting without the extra 4
            // argument that the double columns pass.
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.ApplyBoundaryNo, null);
            ind = _columns.GetIndex("TypeNo");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.TypeNo, null);
            ind = _columns.GetIndex("BCStartX");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCStartX, 4, null);
            ind = _columns.GetIndex("BCStartY");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCStartY, 4, null);
            ind = _columns.GetIndex("BCEndX");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCEndX, 4, null);
            ind = _columns.GetIndex("BCEndY");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCEndY, 4, null);
            ind = _columns.GetIndex("VariationNo");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.VariationNo, null);
            ind = _columns.GetIndex("ConstantValue");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.ConstantValue, 4, null);
            ind = _columns.GetIndex("BridgeTypeNo");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BridgeTypeNo, null);
            ind = _columns.GetIndex("TSConnection");
            // The three text columns are copied as stored, with no unit conversion, so a null
            // value stays null in the buffer.
            _currentRow.Data[ind] = row.TSConnection;
            ind = _columns.GetIndex("TimeSeriesName");
            _currentRow.Data[ind] = row.TimeSeriesName;
            ind = _columns.GetIndex("DataTypeName");
            _currentRow.Data[ind] = row.DataTypeName;
            ind = _columns.GetIndex("BCStartX_C");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCStartX_C, 4, null);
            ind = _columns.GetIndex("BCStartY_C");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCStartY_C, 4, null);
            ind = _columns.GetIndex("BCEndX_C");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCEndX_C, 4, null);
            ind = _columns.GetIndex("BCEndY_C");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.BCEndY_C, 4, null);

            // User-defined columns are filled last, after every built-in slot is set.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
