/*
 * Defines the msm_ECOLABForcing table, where each row names a forcing from an ECO Lab template and
 * holds either a constant value or time series settings: type, file name and item. New rows get
 * only a generated MUID and the current alternative's ID. GetRow copies a stored record into the
 * shared string buffer, showing Value in the user's unit. Editing ForcingID sets the forcing name
 * and, when the name is found among the forcing nodes of the template file, the hidden integer ID
 * as well. Inserts go to the data source base with the concrete row type.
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
using LANNOLOR.Generic.MikeZero.EUM;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmECOLABForcing : BaseTable<msm_ECOLABForcing>
    {
        public MsmECOLABForcing()
        {
            // The table name is also the key used to fetch the current alternative in
            // CreateRowData.
            _tableName = "msm_ECOLABForcing";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification,
                DbType.String, eumItem.eumIItemUndefined));
             _columns.Add(new ColumnDefinition("ECOLABTemplateID", Resources.ECO_Lab_template_ID, Resources.DataTable_Identification,
                DbType.String, eumItem.eumIItemUndefined));
            // ForcingID, TSTypeNo, Value, TSFileName and TSItemID share one category taken from
            // the resources.
            string detailsCategory = Resources.MsmECOLABForcing_Forcing;
            _columns.Add(new ColumnDefinition("ForcingID", Resources.MsmECOLABForcing_Forcing_ID, detailsCategory,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("ID", DbType.Int32, isHiddenColumn: true));
            _columns.Add(new ColumnDefinition("TSTypeNo", Resources.MsmECOLABForcing_TS_Type, detailsCategory,
                DbType.Int32, true));
            _columns.Add(new ColumnDefinition("Value", Resources.MsmECOLABForcing_Value, detailsCategory,
                DbType.Double, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("TSFileName", Resources.File_name, detailsCategory,
                DbType.String, 256));
            // TSItemNo is hidden and TSItemID read-only. No code in this class writes either of
            // them; GetRow only displays them.
            _columns.Add(new ColumnDefinition("TSItemNo", DbType.Int32, isHiddenColumn: true));
            _columns.Add(new ColumnDefinition("TSItemID", Resources.MsmECOLABForcing_Item, detailsCategory,
                DbType.String, eumItem.eumIItemUndefined, isReadOnly: true));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description,
              DbType.String, 256));

            // Fixes the ten built-in columns as the default count and sizes the reusable row
            // buffer to match.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.ForcingDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.ForcingDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            msm_ECOLABForcing item = msmData as msm_ECOLABForcing;
            _dataTables.DataSourceBase.Insert(item, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is passed as the type sample for the bulk insert, so an empty
            // sequence makes First() throw InvalidOperationException.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ECOLABForcing);
        }

        public override string CreateUniqueMuid()
        {
            // Unlike the component and template tables, no prefix text is passed when generating a
            // MUID here.
            return CreateUniqueMuid("");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is used as given; otherwise a new unique one is generated.
            string muid = newMuid ?? CreateUniqueMuid();
            return new msm_ECOLABForcing
            {
                MUID = muid,
                AltID = DataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
        }

        public override IRowData GetRow(string muid)
        {
            // An unknown MUID returns the shared _currentRow unchanged, still holding the last row
            // that was read.
            msm_ECOLABForcing row = Get(muid) as msm_ECOLABForcing;
            if (row == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;

            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;

            string columnName = "ForcingID";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.ForcingID;

            columnName = "ID";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.ID.ToString();

            columnName = "ECOLABTemplateID";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.ECOLABTemplateID;

            columnName = "Value";
            // The stored double is converted through the column definition into a string in the
            // user's unit, not written as a raw number.
            _currentRow.Data[_columns.GetIndex(columnName)] = _columns[columnName].GetValueInUserUnitAsString(row.Value);

            columnName = "TSTypeNo";
            // Integer fields become strings with Convert.ToString or ToString, since the row
            // buffer holds only strings.
            _currentRow.Data[_columns.GetIndex(columnName)] = Convert.ToString(row.TSTypeNo);

            columnName = "TSFileName";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.TSFileName;

            columnName = "TSItemNo";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.TSItemNo.ToString();

            columnName = "TSItemID";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.TSItemID;

            columnName = "Description";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.Description;

            // The base class then fills any user-defined columns on the same buffer.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, 
            string coalescingValue = null)
        {
            // A forcing edit is grouped: the string value is always set, and the hidden ID is
            // added only when the template knows the name.
            if (column == "ForcingID")
            {
                CommandGroup group = new CommandGroup(DataTables, true);

                SetValueString command = new SetValueString(this, muid, column, newValue);
                group.Add(command);
                
                // Reads the template ID from this row, the file path from the msm_ECOLABTemplate
                // row with that MUID, and then parses that file for forcing nodes, giving a
                // name-to-integer map.
                string templateID = GetString(muid, "ECOLABTemplateID");
                string templatePath = DataTables["msm_ECOLABTemplate"].GetString(templateID, "TemplateFilename");
                var forcingIDs = Amelia.SharedComponents.ECOLABTemplateParser.GetECOLABTemplateIDByType(templatePath, Amelia.SharedComponents.ECOLABNodeType.Forcing);
                
                // If the name is missing from the map, ID keeps its previous value while ForcingID
                // takes the new text.
                if (forcingIDs.ContainsKey(newValue))
                {
                    SetValueInt command2 = new SetValueInt(this, muid, "ID", forcingIDs[newValue]);
                    group.Add(command2);
                }
                return group;
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
