/*
 * Exposes the ms_ProcessedCRSD records as a data table. The constructor fixes the column layout
 * and sizes a shared row buffer, CreateRowData builds new records with configured defaults and the
 * table's current alternative, and GetRow copies a stored record into that buffer as display
 * strings. GetRow never reads a stored Conveyence; it recomputes it each time from FlowArea, Radii
 * and ResistanceFactor. Deletes, inserts and edits of the Sqn column go through SqnDelete,
 * SqnInsert and SetValueSqn, which receive the CrsId and Sqn column names, while every other
 * column edit uses the base command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsProcessedCrsDTable : BaseTable<ms_ProcessedCRSD>, IMSMSecondTable
    {
        #region Constructor

        public MsProcessedCrsDTable()
        {
            _tableName = "ms_ProcessedCRSD";

            // MUID, CrsId and Sqn use the short ColumnDefinition form, while the other columns
            // also carry a label, a category and a unit item. GetRow locates each column through
            // GetIndex, so the order here only fixes each column's slot in the row buffer.
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("CrsId", DbType.String, true));
            _columns.Add(new ColumnDefinition("Sqn", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("Level", Resources.MsProcessedCRSD_Level, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIWaterLevel, false, false, false, false));
            _columns.Add(new ColumnDefinition("FlowArea", Resources.MsProcessedCRSD_FlowArea, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIFlowArea, false, false, false, false));
            _columns.Add(new ColumnDefinition("Radii", Resources.MsProcessedCRSD_Radii, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIHydraulicRadius, false, false, false, false));
            _columns.Add(new ColumnDefinition("StorageWidth", Resources.MsProcessedCRSD_StorageWidth, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIFlowWidth, false, false, false, false));
            _columns.Add(new ColumnDefinition("AdditionalSurfaceArea", Resources.MsProcessedCRSD_AdditionalSurfaceArea, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIFloodedArea, false, false, false, false));
            _columns.Add(new ColumnDefinition("ResistanceFactor", Resources.MsProcessedCRSD_ResistFactor, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIResistFactor, false, false, false, false));
            _columns.Add(new ColumnDefinition("Conveyence", Resources.MsProcessedCRSD_Conveyence, Resources.ProcessedCRSD_ProcessedData, DbType.Double, eumItem.eumIConveyance, false, true, false, false));
            
            // The default count and the buffer size are both taken from the columns added so far,
            // so a new built-in column must be added above these two lines to be counted and to
            // get a slot in the buffer.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        #endregion

        #region Overridden Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // This is a direct cast, so a record of any other type throws InvalidCastException
            // before it reaches the data source.
            var rowData = (ms_ProcessedCRSD)msmData;
            _dataTables.DataSourceBase.Insert(rowData, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws InvalidOperationException on an empty sequence. The first element,
            // cast with as, is passed along with the whole sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_ProcessedCRSD);
        }

        public override string Description
        {
            get { return Resources.MsCrsDTableDescription; }
        }

        public override string CreateUniqueMuid()
        {
            // An empty prefix is passed to the base MUID generator.
            return CreateUniqueMuid(string.Empty);
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // CrsId and Sqn are left unset here, and GetInsertCommand fills them from its field
            // map. AltID ties the new record to the alternative currently active for this table.
            string muid = newMuid ?? CreateUniqueMuid();

            return new ms_ProcessedCRSD
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                Level = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Level"),
                FlowArea = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "FlowArea"),
                Radii = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Radii"),
                StorageWidth = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "StorageWidth"),
                AdditionalSurfaceArea = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "AdditionalSurfaceArea"),
                ResistanceFactor = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ResistanceFactor")
            };
        }

        protected override bool ValidationRequired()
        {
            return false;
        }

        public override IRowData GetRow(string muid)
        {
            var rowData = Get(muid) as ms_ProcessedCRSD;
            // When the MUID is not found, the buffer is returned untouched, so it still holds the
            // values left by the previous call.
            if (rowData == null) return _currentRow;

            _currentRow.MUID = rowData.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = rowData.MUID;
            _currentRow.Data[_columns.GetIndex("CrsId")] = rowData.CrsId;
            // Sqn is written with ToString, while the hydraulic values are formatted by their
            // column definitions in the user's units.
            _currentRow.Data[_columns.GetIndex("Sqn")] = rowData.Sqn.ToString();
            _currentRow.Data[_columns.GetIndex("Level")] = _columns["Level"].GetValueInUserUnitAsString(rowData.Level);
            _currentRow.Data[_columns.GetIndex("FlowArea")] = _columns["FlowArea"].GetValueInUserUnitAsString(rowData.FlowArea);
            _currentRow.Data[_columns.GetIndex("Radii")] = _columns["Radii"].GetValueInUserUnitAsString(rowData.Radii);
            _currentRow.Data[_columns.GetIndex("StorageWidth")] = _columns["StorageWidth"].GetValueInUserUnitAsString(rowData.StorageWidth);
            _currentRow.Data[_columns.GetIndex("AdditionalSurfaceArea")] = _columns["AdditionalSurfaceArea"].GetValueInUserUnitAsString(rowData.AdditionalSurfaceArea);
            _currentRow.Data[_columns.GetIndex("ResistanceFactor")] = _columns["ResistanceFactor"].GetValueInUserUnitAsString(rowData.ResistanceFactor);
            //Conveyence is calculated value
            _currentRow.Data[_columns.GetIndex("Conveyence")] = _columns["Conveyence"].GetValueInUserUnitAsString(CalculateConvegence(rowData));

            return FillRowValuesForUserDefinedColumns(_currentRow);

        }

        private double? CalculateConvegence(ms_ProcessedCRSD rowData)
        {
            double conv = -999;
            // A null input counts as 0, so any missing factor makes the result 0. For example,
            // FlowArea 2, Radii 8 and ResistanceFactor 3 give 2 × 8^(2/3) × 3 = 2 × 4 × 3 = 24.
            conv = (rowData.FlowArea ?? 0) * System.Math.Pow(rowData.Radii ?? 0, (2.0/3.0)) * (rowData.ResistanceFactor ?? 0);
            return conv;
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID gives no command instead of an exception.
            if (string.IsNullOrEmpty(muid))
                return null;

            return new SqnDelete(this, muid, "CrsId", "Sqn");
        }

        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            // Without a field map no record is created, and the caller gets null.
            if (fields == null)
                return null;

            var assetData = CreateRowData() as ms_ProcessedCRSD;
            if (assetData == null)
                return null;

            // The caller receives the generated MUID through ref before the supplied fields are
            // applied to the record.
            newMuid = assetData.MUID;

            SetFieldsData(assetData, fields);

            return new SqnInsert(this, assetData, "CrsId", "Sqn");
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (column == "Sqn")
            {
                int? sqn = null;

                // A null value clears the sequence number. Any other text goes through
                // Convert.ToInt32, which throws FormatException for text such as "abc" and
                // OverflowException for values outside the Int32 range.
                if (newValue != null)
                    sqn = Convert.ToInt32(newValue);

                return new SetValueSqn(this, muid, column, sqn);
            }

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        #endregion
    }
}
