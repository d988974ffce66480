namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    #region using
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.DataModule.Properties;
    using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
    using LANNOLOR.Amelia.SharedComponents;
    using LANNOLOR.Generic.MikeZero;
    using DataSource.DataTypes;
    using LANNOLOR.Amelia.SharedComponents.TableDisplaySettings;
    using Rectangle = LANNOLOR.Amelia.SharedComponents.Rectangle;
    #endregion

    /// <summary>
    /// This table defines new entities in the model database, called 'ms_2DBedResistance'. It can be used 
    /// to create and edit data in the table, and to create and delete rows within it.
    /// </summary>

    internal class Ms2DBedResistanceTable : BaseTable<ms_2DBedResistance>
    {

        #region constructors and destructors

        public Ms2DBedResistanceTable()
        {
            _tableName = "ms_2DBedResistance";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String));
            // The stored value shown in this column is the Manning field, converted with a Manning
            // unit, despite the column's name.
            _columns.Add(new ColumnDefinition("InitialWaterLevel", Resources.Initial_water_level, Resources.DataTable_Misc, DbType.Double, eumItem.eumIManningsM));
            _columns.Add(new ColumnDefinition("Priority", Resources.Priority, Resources.DataTable_Misc, DbType.Int32));
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        #region ITable Members

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var msm2DBedResistance = (ms_2DBedResistance)msmData;
            _dataTables.DataSourceBase.Insert(msm2DBedResistance, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element selects the insert type, so the data must be non-empty and of
            // ms_2DBedResistance type.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_2DBedResistance);
        }

        /// <summary>
        /// Create a unique MUID
        /// </summary>
        /// <returns>A unique MUID</returns>
        public override string CreateUniqueMuid()
        {
            // currently no clear demands aon prefix (unlike MU_ID) therefore empty string for now
            return CreateUniqueMuid(string.Empty);
        }

        /// <summary>
        /// Creates a new instance of a table row data
        /// </summary>
        /// <param name="newMuid">The row id</param>
        /// <returns>IRowData</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid == null ? CreateUniqueMuid() : newMuid;

            // A placeholder two-point line is placed at the upper-right corner of the map, one
            // unit long along x; e.g. corner (100, 50) gives (100, 50)-(101, 50). Without a map
            // extent it starts at (0, 0).
            Rectangle mapRect = CurrentMapExtent;
            double xWidth = 0;
            double yWidth = 0;
            if (mapRect != null)
            {
                xWidth = mapRect.UpperRightPoint.X;
                yWidth = mapRect.UpperRightPoint.Y;
            }
            var points = new List<Point2D> { new Point2D(xWidth, yWidth), new Point2D(xWidth + 1, yWidth) };
            byte[] geometryWKB = GeoAPIHelper.GetWKBLinePoints(points);

            return new ms_2DBedResistance
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                GeometryWKB = geometryWKB
            };
        }
        /// <summary>
        /// Create a new area (after a drawing action etc)
        /// </summary>
        /// <param name="geometry">the geometry</param>
        /// <param name="newMuid">the row id</param>
        /// <returns>IMUData</returns>
        public IMUData CreateRowData(List<Point2D> geometry, string newMuid = null)
        {
            var data = CreateRowData(newMuid);
            // A null or empty geometry keeps the placeholder line from the basic overload.
            if (geometry == null || geometry.Count == 0)
                return data;
            ((mu_GeomBase)data).GeometryWKB = GeoAPIHelper.GetWKBLinePoints(geometry);
            return data;
        }

        public override IRowData GetRow(string muid)
        {
            var row = (ms_2DBedResistance)Get(muid);
            // An unknown muid returns the shared current row unchanged, possibly holding the last
            // row read.
            if (row == null)
                return _currentRow;
            _currentRow.MUID = row.MUID;
            int coindex = _columns.GetIndex("MUID");
            _currentRow.Data[coindex] = row.MUID;
            coindex = _columns.GetIndex("InitialWaterLevel");
            // Values are formatted in the user's display unit, so the shown text can differ from
            // the stored number.
            _currentRow.Data[coindex] = ((ColumnDefinition)_columns[coindex]).GetValueInUserUnitAsString(row.Manning);
            coindex = _columns.GetIndex("Priority");
            _currentRow.Data[coindex] = ((ColumnDefinition)_columns[coindex]).GetValueInUserUnitAsString(row.Priority);
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        #endregion
    }
}
