/*
 * Defines the msm_ECOLABComponent table: its seven columns, how a new component row is created,
 * how a stored record is copied into the shared row buffer for display, and what a valid row
 * needs. Each row refers to an ECO Lab template by ECOLABTemplateID. Editing StateVariableID goes
 * through a command group that also sets the hidden integer ID. That ID is looked up in the
 * template file named by the matching msm_ECOLABTemplate row. Single and bulk inserts are passed
 * on to the data source base with the concrete row type.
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
using LANNOLOR.Generic.MikeZero.DFS;
using LANNOLOR.Generic.MikeZero.EUM;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmECOLABComponent : BaseTable<msm_ECOLABComponent>
    {
        public MsmECOLABComponent()
        {
            // The table name is also the key given to the scenario manager in CreateRowData to
            // find the current alternative.
            _tableName = "msm_ECOLABComponent";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification,
                DbType.String, eumItem.eumIItemUndefined));
             _columns.Add(new ColumnDefinition("ECOLABTemplateID", Resources.ECO_Lab_template_ID, Resources.DataTable_Identification,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("StateVariableID", Resources.MsmECOLABComponent_ECO_Lab_state_variable, Resources.Initial_value,
                DbType.String, eumItem.eumIItemUndefined));
            // Hidden integer ID: in this class it is only written by the StateVariableID edit path
            // in GetSetValueCommand, when the new value is found in the template file.
            _columns.Add(new ColumnDefinition("ID", DbType.Int32, isHiddenColumn: true));
            _columns.Add(new ColumnDefinition("ADComponentID", Resources.MsmECOLABComponent_AD_component, Resources.Initial_value,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("ConversionFactor", Resources.MsmECOLABComponent_Conversion_factor, Resources.Initial_value,
                DbType.Double, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description,
              DbType.String, 256));
            // Records the seven built-in columns as the default count and sizes the reusable row
            // buffer to match, so GetIndex results for these names always fall inside Data.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.MsmECOLABComponentDescription; }
        }

        public override string TableDisplayName
        {
            get { return Resources.ECOLABComponentDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            msm_ECOLABComponent item = msmData as msm_ECOLABComponent;
            _dataTables.DataSourceBase.Insert(item, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is passed as the type sample for the bulk insert, so an empty
            // sequence makes First() throw InvalidOperationException.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ECOLABComponent);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("ECOLAB_Component_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // With no MUID given, a fresh one with the "ECOLAB_Component_" prefix is generated.
            string muid = newMuid ?? CreateUniqueMuid();
            return new msm_ECOLABComponent
            {
                MUID = muid,
                AltID = DataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ConversionFactor = 1
            };
        }

        public override IRowData GetRow(string muid)
        {
            // An unknown MUID returns the shared _currentRow untouched, so it still holds whatever
            // row was read last. Every call returns the same object.
            msm_ECOLABComponent row = Get(muid) as msm_ECOLABComponent;
            if (row == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("StateVariableID")] = row.StateVariableID;
            _currentRow.Data[_columns.GetIndex("ID")] = row.ID.ToString();
            _currentRow.Data[_columns.GetIndex("ADComponentID")] = row.ADComponentID;
            string columnName = "ConversionFactor";
            // Convert.ToString formats the double with the current culture.
            _currentRow.Data[_columns.GetIndex(columnName)] = Convert.ToString(row.ConversionFactor);
            columnName = "ECOLABTemplateID";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.ECOLABTemplateID;
            columnName = "Description";
            _currentRow.Data[_columns.GetIndex(columnName)] = row.Description;
            // Built-in columns are filled first, then the base class fills any user-defined
            // columns on the same buffer.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override bool DoValidateRow(IMUData row)
        {
            // Rows of another type are not checked and count as valid.
            var element = row as msm_ECOLABComponent;
            if (element == null)
            {
                return true;
            }

            var dictionary = new Dictionary<string, string>();
            // Each missing reference adds one message keyed by its column name. For example, with
            // both IDs empty the dictionary gets two entries, they are stored under the row's
            // MUID, and the method returns false.
            if (string.IsNullOrEmpty(element.ECOLABTemplateID))
            {
                dictionary.Add("ECOLABTemplateID", Resources.MsmECOLABComponent_Invalid_ECO_Lab_template_id);
            }
            if (string.IsNullOrEmpty(element.ADComponentID))
            {
                dictionary.Add("ADComponentID", Resources.MsmECOLABComponent_Invalid_AD_component_id);
            }
            if (dictionary.Count > 0)
            {
                validationInfo.Add(element.MUID, dictionary);
            }
            return dictionary.Count == 0;
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A state variable edit becomes a group: the string value is always set, and the
            // hidden ID is added only on a match.
            if (column == "StateVariableID")
            {
                CommandGroup group = new CommandGroup(DataTables, true);
                SetValueString command = new SetValueString(this, muid, column, newValue);
                group.Add(command);
                // Follows the row's template ID to the template table, reads its TemplateFilename,
                // and parses that file for component nodes, mapping each name to an integer.
                string templateID = GetString(muid, "ECOLABTemplateID");
                string templatePath = DataTables["msm_ECOLABTemplate"].GetString(templateID, "TemplateFilename");
                var componentIDs = Amelia.SharedComponents.ECOLABTemplateParser.GetECOLABTemplateIDByType(templatePath, Amelia.SharedComponents.ECOLABNodeType.Component);

                // If the new name is not in the template, only StateVariableID changes and ID
                // keeps its old value. For example, a name that maps to 3 sets both the string and
                // ID = 3.
                if (componentIDs.ContainsKey(newValue))
                {
                    SetValueInt command2 = new SetValueInt(this, muid, "ID", componentIDs[newValue]);
                    group.Add(command2);
                }
                return group;
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
