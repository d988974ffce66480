/*
 * Describes the material table to the generic table layer: five columns registered in a fixed
 * order, a typed insert and multi-insert that pass ms_Material rows to the data source, and a MUID
 * rename that also rewrites MaterialID in msm_Link. CreateDefaultRecords wipes the table and
 * inserts nine preset materials. GetRow copies one stored record into the shared _currentRow
 * buffer, placing each value at its column's index. The column list and the buffer size set in the
 * constructor must therefore stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;  
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsMaterialTable : BaseTable<ms_Material>
    {
        public MsMaterialTable()
        {
            _tableName = "ms_Material";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID,
                Resources.DataTable_Identification,
                DbType.String, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("Manning", Resources.Manning,
                Resources.Initial_value,
                DbType.Double, (eumItem)100030, false, false, false, false));
            _columns.Add(new ColumnDefinition("EQRough", Resources.MsMaterialTable_EQ_rough,
                Resources.Initial_value,
                DbType.Double, (eumItem) 100137, false, false, false, false)); 
            _columns.Add(new ColumnDefinition("HWCoef", Resources.MsMaterialTable_HW_coefficient,
                Resources.Initial_value,
                DbType.Double, (eumItem)999, false, false, false, false));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description,
                Resources.DataTable_Description,
                DbType.String, 255, false, false, null));
            // Taken after the last Add so it counts all five columns defined here.
            _columns.DefaultColumnCount = _columns.Count;
            // Buffer reused by every GetRow call; its length must match the column count, since
            // GetRow writes into it by column index.
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.MaterialTableDisplayName; }
        }
        
        public override string TableDisplayName
        {
            get { return Resources.MaterialTableDisplayName; }
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Only a rename to a MUID not already in the table takes the cascading path; renaming
            // to an existing MUID, and edits to any other column, go to the base command.
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                // Maps each dependent table to the columns holding this table's MUID, so the
                // rename also updates msm_Link.MaterialID.
                var dependantColumns = new Dictionary<string, IEnumerable<string>>
                { {"msm_Link", new[] {"MaterialID"}}};
                return new RenameMuid(this, muid, newValue, dependantColumns);
           
            }

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var sediementRow = msmData as ms_Material;
            // The cast selects the data source's ms_Material overload; the command is passed by
            // ref so the data source can assign it.
            _dataTables.DataSourceBase.Insert(sediementRow, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws on an empty sequence, so callers must pass at least one row; that row
            // only serves to pick the typed overload.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as ms_Material);
        }

        public override void CreateDefaultRecords()
        {
            // Clearing first keeps repeated calls from stacking a second set of presets.
            ClearRecords();
            // Arguments are MUID, Manning, EQRough and HWCoef; this row stores 77, 0.001 and 120,
            // and its MUID is the resource text itself.
            _CreateDefaultRecord(Resources.MsMaterialTable_Cement_Mortar, 77, 0.001, 120);
            _CreateDefaultRecord(Resources.MsMaterialTable_Ceramics, 70, 0.0025, 110);
            _CreateDefaultRecord(Resources.MsMaterialTable_Concrete_Normal, 75, 0.0015, 120);
            _CreateDefaultRecord(Resources.MsMaterialTable_Concrete_Rough, 68, 0.003, 100);
            _CreateDefaultRecord(Resources.MsMaterialTable_Concrete_Smooth, 85, 0.0005, 140);
            _CreateDefaultRecord(Resources.MsMaterialTable_Iron_cast, 70, 0.0025, 120);
            _CreateDefaultRecord(Resources.MsMaterialTable_Iron_wrought, 65, 0.0035, 100);
            _CreateDefaultRecord(Resources.MsMaterialTable_Plastic, 80, 0.001, 140);
            _CreateDefaultRecord(Resources.MsMaterialTable_Stone, 85, 0.001, 130);
        }

        private void _CreateDefaultRecord(string muid, double? manning, double? eqRough, double? hwCoeff)
        {
            var r = new ms_Material
            {
                MUID = muid,
                Manning = manning,
                EQRough = eqRough,
                HWCoef = hwCoeff
            };
            Insert(r, null, true);
        }

        public override string CreateUniqueMuid()
        {
            // Generated MUIDs start with Material_.
            return CreateUniqueMuid("Material_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            var muid = newMuid ?? CreateUniqueMuid();

            // New rows join whichever alternative the scenario manager reports as current for this
            // table; the material values stay unset.
            return new ms_Material
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID 
            };
        }

        public override IRowData GetRow(string muid)
        {
            var row = (ms_Material)Get(muid, false, false);
            // A missing MUID returns the buffer untouched, still holding the last row loaded.
            if (row == null)
                return _currentRow;
                 
            _currentRow.MUID = row.MUID;
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = row.MUID;

            index = _columns.GetIndex("Manning");
            // Numeric values are converted to the user's unit before being turned into text.
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.Manning, 4);

            index = _columns.GetIndex("EQRough");       
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.EQRough, 4);

            index = _columns.GetIndex("HWCoef");
            _currentRow.Data[index] = ((ColumnDefinition) _columns[index]).GetValueInUserUnitAsString(row.HWCoef, 4);

            index = _columns.GetIndex("Description");
            _currentRow.Data[index] = row.Description;

            // The filled buffer is passed on for user-defined columns, and that call's result is
            // what callers receive.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
