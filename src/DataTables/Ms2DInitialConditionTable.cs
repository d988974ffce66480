/*
 * Holds 2D initial conditions, each an initial water level with a priority, and each row carries a
 * line geometry. CreateRowData gives a new row a short default line placed at the current map
 * extent. The overload that takes points swaps in the caller's line when one is given. GetRow
 * copies a stored record into one reused string row for display, and the base table sends typed
 * rows to the data source through InsertSpecific and MultiInsertSpecific.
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
    internal class Ms2DInitialConditionTable : BaseTable<ms_2DInitialCondition>
    {
        public Ms2DInitialConditionTable()
        {
            _tableName = "ms_2DInitialCondition";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // InitialWaterLevel is tagged with the water-level item, the only column here with a
            // unit item; the others use the undefined item.
            _columns.Add(new ColumnDefinition("InitialWaterLevel", Resources.Initial_water_level, Resources.DataTable_Misc, DbType.Double, eumItem.eumIWaterLevel, false, false, false, false));
            _columns.Add(new ColumnDefinition("Priority", Resources.Priority, Resources.DataTable_Misc, DbType.Int32, eumItem.eumIItemUndefined, false, false, false, false));

            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }
        

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // This is a direct cast, so any other row type throws InvalidCastException here
            // instead of passing null on.
            ms_2DInitialCondition row = (ms_2DInitialCondition)msmData;
            _dataTables.DataSourceBase.Insert(row, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_2DInitialCondition);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid(string.Empty);
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();
            // The default line starts at the upper-right corner of the current extent and runs one
            // unit along X. For example, a corner at (500, 200) gives a line from (500, 200) to
            // (501, 200). With no extent, the line runs from (0, 0) to (1, 0).
            Rectangle extent = CurrentMapExtent;
            double x0 = 0.0;
            double y0 = 0.0;
            if (extent != null)
            {
                x0 = extent.UpperRightPoint.X;
                y0 = extent.UpperRightPoint.Y;
            }
            var geomPoints = new List<Point2D>
            {
                new Point2D(x0, y0),
                new Point2D(x0 + 1, y0)
            };
            return new ms_2DInitialCondition
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geomPoints)
            };
        }

        public IMUData CreateRowData(List<Point2D> geometry, string newMuid = null)
        {
            var data = CreateRowData(newMuid);
            // Null or empty geometry keeps the default line from CreateRowData; otherwise the row
            // is cast to mu_GeomBase to overwrite its WKB with the caller's points.
            if (geometry == null || geometry.Count == 0)
                return data;

            ((mu_GeomBase)data).GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geometry);
            return data;
        }

        public override IRowData GetRow(string muid)
        {
            ms_2DInitialCondition row = (ms_2DInitialCondition)Get(muid);
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            int ind = _columns.GetIndex("MUID");
            _currentRow.Data[ind] = row.MUID;
            ind = _columns.GetIndex("InitialWaterLevel");
            // The water level goes through the column's user-unit formatting with the extra 4
            // argument; the integer Priority uses the overload without it.
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.InitialWaterLevel, 4, null);
            ind = _columns.GetIndex("Priority");
            _currentRow.Data[ind] = _columns[ind].GetValueInUserUnitAsString(row.Priority, null);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
