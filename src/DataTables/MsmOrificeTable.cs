/*
 * Describes the orifice table: its column layout, how new orifice rows are built with default
 * values, how a stored row is turned into display strings, and how a row is checked before saving.
 * The constructor must run first, because it registers the columns and sizes the shared row
 * buffer. GetRow then fills that buffer by looking up each column by name. DoValidateRow records
 * any errors against the row's MUID, and the insert methods hand rows to the data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.InternalInterface.Services.DataTables;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;
using Point = LANNOLOR.Amelia.SharedComponents.Point;
using Point2D = LANNOLOR.Amelia.SharedComponents.Point2D;
using Rectangle = LANNOLOR.Amelia.SharedComponents.Rectangle;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    ///     All basic information of the msm orifice table.
    /// </summary>
    public class MsmOrificeTable : BaseTableHasFromToNode<msm_Orifice>, IMSMOrificeTable
    {
        #region Constructors

        /// <summary>
        ///     Constructor.
        /// </summary>
        public MsmOrificeTable()
        {
            // The table name is the key for the default-value lookups and for finding the current
            // alternative in CreateRowData.
            _tableName = "msm_Orifice";
			// GetRow finds each column's position by name, so changing this order does not break
			// it, but every name it looks up must match a column added here.
			_columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
			_columns.Add(new ColumnDefinition("_FromNodeID", Resources.From_node, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
			_columns.Add(new ColumnDefinition("_ToNodeID", Resources.To_node, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined));
            // The TypeNo value decides which geometry fields DoValidateRow requires: Diameter for
            // 1, CrsID for 2, and both Height and Width for 3.
            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.Geometry, DbType.Int32, true));
            // The eumItem given to a numeric column is what GetRow's unit formatting works from
            // for that column.
            _columns.Add(new ColumnDefinition("InvertLevel", Resources.Invert_level, Resources.Geometry, DbType.Double, eumItem.eumILevel));
            _columns.Add(new ColumnDefinition("DischargeCoeff", Resources.MsmOrificeTable_Discharge_Coeff, Resources.Geometry, DbType.Double, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Diameter", Resources.MsmOrificeTable_Diameter, Resources.Geometry, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("CrsID", Resources.MsmOrificeTable_Crs_ID, Resources.Geometry, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Height", Resources.Height, Resources.Geometry, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("Width", Resources.Width, Resources.Geometry, DbType.Double, eumItem.eumILength));
            _columns.Add(new ColumnDefinition("ControlTypeNo", Resources.Control_Type, Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("FlapNo", Resources.MsmOrificeTable_Flap, Resources.Regulation, DbType.Int32, true));
            _columns.Add(new ColumnDefinition("MaxGateLevel", Resources.MsmOrificeTable_MaxGateLevel, Resources.Regulation, DbType.Double, eumItem.eumIGateLevel));
            _columns.Add(new ColumnDefinition("MinGateLevel", Resources.MsmOrificeTable_MinGateLevel, Resources.Regulation, DbType.Double, eumItem.eumIGateLevel));
            _columns.Add(new ColumnDefinition("MaxGateLevelIncreaseSpeed", Resources.MsmOrificeTable_MaxGateLevelIncreaseSpeed, Resources.Regulation, DbType.Double, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("MaxGateLevelDecreaseSpeed", Resources.MsmOrificeTable_MaxGateLevelDecreaseSpeed, Resources.Regulation, DbType.Double, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("DataSource", Resources.MsmOrificeTable_Data_Source, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("AssetName", Resources.Asset_ID, Resources.DataTable_Description, DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Element_S", Resources.Status, Resources.DataTable_Description, 1));
            _columns.Add(new ColumnDefinition("NetTypeNo", Resources.Network_type, Resources.DataTable_Description, 4));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description, DbType.String, 255, false, false));
            // Records the number of built-in columns registered above, which is 21.
            _columns.DefaultColumnCount = _columns.Count;
            // The string buffer is sized once, to the column count at this point, and GetRow
            // overwrites this same array on every call instead of allocating a new one.
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Insert the specific table.
        /// </summary>
        /// <param name="msmData">msm data.</param>
        /// <param name="command">database command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The direct cast throws InvalidCastException for a non-orifice object, so the null
            // check only guards against a null argument.
            msm_Orifice saveData = (msm_Orifice) msmData;
            if (saveData == null)
                return;
            _dataTables.DataSourceBase.Insert(saveData, ref command);
        }

        /// <summary>
        ///     Insert multiple table.
        /// </summary>
        /// <param name="data">Rows of table.</param>
        /// <returns>Database command.</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First throws InvalidOperationException when data is empty. If the first element is
            // not an orifice, the "as" cast passes null as the second argument.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_Orifice);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        ///     Description of this table.
        /// </summary>
        public override string Description => Resources.MsmOrificeTableDescription;

        /// <summary>
        /// table display name
        /// </summary>
        public override string TableDisplayName => Resources.OrificeTableDisplayName;

        #endregion

        #region Public methods

        /// <summary>
        ///     Create unique muid.
        /// </summary>
        /// <returns>The muid not existed in the table.</returns>
        public override string CreateUniqueMuid()
        {
            // Adds the "Orifice_" prefix and leaves it to the base overload to produce a MUID not
            // already in the table.
            return CreateUniqueMuid("Orifice_");
        }

        /// <summary>
        ///     Create a row data.
        /// </summary>
        /// <param name="newMuid">Muid of the new row; a unique one is created when null.</param>
        /// <returns>A row in table.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A MUID supplied by the caller is used as given, without any uniqueness check here.
            var muid = newMuid ?? CreateUniqueMuid();
            // The new line is placed at the upper-right corner of the current map extent, or at
            // the origin when there is no extent.
            var currentExtent = CurrentMapExtent;
            Double x = 0;
            Double y = 0;
            if (currentExtent != null)
            {
                x = currentExtent.UpperRightPoint.X;
                y = currentExtent.UpperRightPoint.Y;
            }
            // The second point is one unit to the right, so the line has non-zero length. For
            // example, an upper-right corner at (500, 200) gives a line from (500, 200) to (501,
            // 200).
            List<Point2D> points = new List<Point2D> { new Point2D(x, y), new Point2D(x + 1, y) };
            var rowData =
                new msm_Orifice
                {
                    MUID = muid,
                    AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                    GeometryWKB = GeoAPIHelper.GetWKBLinePoints(points),
                    _FromNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_FromNodeID"),
                    _ToNodeID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "_ToNodeID"),
                    CrsID = AmeliaDefaultValues.GetDefaultValueString(_tableName, "CrsID"),
                    TypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "TypeNo"), 
                    ControlTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ControlTypeNo"),
                    FlapNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "FlapNo"),
					Diameter = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Diameter"), 
                    Height = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Height"), 
                    Width = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Width"), 
                    InvertLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "InvertLevel"), 
                    DischargeCoeff = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "DischargeCoeff"), 
                    Description = AmeliaDefaultValues.GetDefaultValueString(_tableName, "Description"), 
                    DataSource = AmeliaDefaultValues.GetDefaultValueString(_tableName, "DataSource"),
                    AssetName = AmeliaDefaultValues.GetDefaultValueString(_tableName, "AssetName"),
                    Element_S = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "Element_S"), 
                    NetTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "NetTypeNo"), 
                    MaxGateLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxGateLevel"),
                    MinGateLevel = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MinGateLevel"),
                    MaxGateLevelIncreaseSpeed = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxGateLevelIncreaseSpeed"),
                    MaxGateLevelDecreaseSpeed = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "MaxGateLevelDecreaseSpeed")
                };
            return rowData;
        }

        /// <summary>
        ///     Get a row with the specific key.
        /// </summary>
        /// <param name="muid">Muid.</param>
        /// <returns>Row data.</returns>
        public override IRowData GetRow(string muid)
        {
            // If no orifice exists with this MUID, the buffer is returned unchanged. It still
            // holds the values from the previous successful call, or nulls if there has been none.
            var table = Get(muid) as msm_Orifice;
            if (table == null)
                return _currentRow;
            _currentRow.MUID = table.MUID;

            // MUID is written both to the row's MUID property and into its own data column.
            var idx = _columns.GetIndex("MUID");
            _currentRow.Data[idx] = table.MUID;

            idx = _columns.GetIndex("_FromNodeID");
            _currentRow.Data[idx] = table._FromNodeID;

            idx = _columns.GetIndex("_ToNodeID");
            _currentRow.Data[idx] = table._ToNodeID;

            idx = _columns.GetIndex("Description");
            _currentRow.Data[idx] = table.Description;

            idx = _columns.GetIndex("FlapNo");
            // Integer codes such as FlapNo, TypeNo, ControlTypeNo, Element_S and NetTypeNo are
            // written as plain strings with Convert.ToString, with no unit handling.
            _currentRow.Data[idx] = Convert.ToString(table.FlapNo);

            idx = _columns.GetIndex("InvertLevel");
            // Measured values go through the column definition's GetValueInUserUnitAsString, which
            // works from the eumItem set in the constructor.
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.InvertLevel);

            idx = _columns.GetIndex("Diameter");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.Diameter);

            idx = _columns.GetIndex("Width");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.Width);

            idx = _columns.GetIndex("Height");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.Height);

            idx = _columns.GetIndex("MaxGateLevel");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.MaxGateLevel);

            idx = _columns.GetIndex("MinGateLevel");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.MinGateLevel);

            idx = _columns.GetIndex("MaxGateLevelIncreaseSpeed");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.MaxGateLevelIncreaseSpeed);

            idx = _columns.GetIndex("MaxGateLevelDecreaseSpeed");
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.MaxGateLevelDecreaseSpeed);

            idx = _columns.GetIndex("TypeNo");
            _currentRow.Data[idx] = Convert.ToString(table.TypeNo);

            idx = _columns.GetIndex("CrsID");
            // CrsID and the text columns are copied as stored, so a null field leaves a null entry
            // in the buffer.
            _currentRow.Data[idx] = table.CrsID;

            idx = _columns.GetIndex("ControlTypeNo");
            _currentRow.Data[idx] = Convert.ToString(table.ControlTypeNo);

            idx = _columns.GetIndex("DischargeCoeff");
            // DischargeCoeff goes through the same formatting path even though its column was
            // registered with eumIItemUndefined.
            _currentRow.Data[idx] = _columns[idx].GetValueInUserUnitAsString(table.DischargeCoeff);

            idx = _columns.GetIndex("DataSource");
            _currentRow.Data[idx] = table.DataSource;

            idx = _columns.GetIndex("AssetName");
            _currentRow.Data[idx] = table.AssetName;

            idx = _columns.GetIndex("Element_S");
            _currentRow.Data[idx] = Convert.ToString(table.Element_S);

            idx = _columns.GetIndex("NetTypeNo");
            _currentRow.Data[idx] = Convert.ToString(table.NetTypeNo);
            
            // After the built-in columns are filled, the buffer is passed to the base class for
            // user-defined columns, and its result is what the caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        ///     Check input data before saving.
        /// </summary>
        /// <param name="rowData">input row values from DataTableModel</param>
        /// <returns>True if the row is valid.</returns>
        protected override bool DoValidateRow(IMUData rowData)
        {
            // Input that is not an orifice is reported as valid, and nothing is recorded for it.
            var table_row = rowData as msm_Orifice;
            if (table_row == null)
                return true;
            // This collects column name to message pairs for this one row. Each key is added at
            // most once below, so Add never meets a duplicate.
            var thisRowInfo = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(table_row._FromNodeID))
                thisRowInfo.Add("_FromNodeID", Resources.Node_ID_should_not_be_empty);
            else
            {
                // Existence is checked against the cached _nodeIds set when it has been filled,
                // and otherwise by querying the msm_Node table for each row. Only the from-node is
                // checked here.
                var nodeExist = _nodeIds == null ? (_dataTables["msm_Node"].IsMUIDExist(table_row._FromNodeID)) : _nodeIds.Contains(table_row._FromNodeID);
                if (!nodeExist)
                    thisRowInfo.Add("_FromNodeID", Resources.NodeID_is_invalid);
            }
            // Type 1 needs a Diameter that is present and greater than zero. A null or 0 diameter
            // adds a message, while other types skip this check.
            if (table_row.TypeNo == 1 && (!table_row.Diameter.HasValue || table_row.Diameter <= 0))
                thisRowInfo.Add("Diameter", Resources.MsmOrificeTable_Diameter_must_be_large_than_0);
            // Type 2 needs only a non-empty CrsID. Its value is not looked up anywhere here.
            if (table_row.TypeNo == 2 && string.IsNullOrEmpty(table_row.CrsID))
                thisRowInfo.Add("CrsID", Resources.MsmOrificeTable_Crs_ID_is_invalid);
            // Type 3 checks Height and Width separately, so a row missing both gets two messages.
            if (table_row.TypeNo == 3)
            {
                if (!table_row.Height.HasValue || table_row.Height <= 0)
                    thisRowInfo.Add("Height", Resources.MsmOrificeTable_Height_must_be_large_than_0);
                if (!table_row.Width.HasValue || table_row.Width <= 0)
                    thisRowInfo.Add("Width", Resources.MsmOrificeTable_Width_must_be_large_than_0);
            }
            // Only rows with at least one error are added to validationInfo, keyed by the row's
            // MUID.
            if (thisRowInfo.Count > 0)
                validationInfo.Add(rowData.MUID, thisRowInfo);
            // The result is true only when no message was collected for this row.
            return thisRowInfo.Count == 0;
        }
        #endregion

    }
}
