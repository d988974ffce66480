/*
 * Defines the table behaviour for ECO Lab coefficient records: the column set, new records,
 * conversion of a record into the shared _currentRow string buffer, and inserts passed on to the
 * data source. Setting CoeffID takes a separate path. That path builds a command group that also
 * sets the integer ID column, using a name-to-ID map read from the coefficient's template file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableColumnsDefinition;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    class MsmECOLABCoeff : BaseTable<msm_ECOLABCoeff>
    {
        public MsmECOLABCoeff()
        {
            _tableName = "msm_ECOLABCoeff";
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID,
                Properties.Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("ECOLABTemplateID", Properties.Resources.ECO_Lab_template_ID,
                Properties.Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("CoeffID", Properties.Resources.MsmECOLABCoeff_Coefficient_ID,
                Properties.Resources.Initial_value, DbType.String));
            // This ID column is set together with CoeffID in GetSetValueCommand.
            _columns.Add(new ColumnDefinition("ID", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("Value", Properties.Resources.MsmECOLABCoeff_Global_value,
                Properties.Resources.Initial_value, DbType.Double));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description,
                Properties.Resources.DataTable_Description, DbType.String, 256));
            // Recorded after the last built-in column, so it holds the number of columns this
            // constructor defines.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Properties.Resources.CoeffDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Properties.Resources.CoeffDisplayName; }
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // With the as cast, an object of another type is passed on as null.
            var coeff = msmData as msm_ECOLABCoeff;
            _dataTables.DataSourceBase.Insert(coeff, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ECOLABCoeff);
        }

        public override string CreateUniqueMuid()
        {
            // No prefix is added to generated MUIDs.
            return CreateUniqueMuid("");
        }

        /// <summary>
        /// Only MUID and AltID are set; every other field keeps its initial value.
        /// </summary>
        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();
            return new msm_ECOLABCoeff
                {
                    MUID = muid,
                    AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
                };      
        }

        public override IRowData GetRow(string muid)
        {          
            var coeff = Get(muid) as msm_ECOLABCoeff;
            // When the MUID is not found, returns _currentRow without writing to it.
            if (coeff == null)
                return _currentRow;
            _currentRow.MUID = coeff.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = coeff.MUID;

            string s = "Value";
            // Value is formatted through its column definition; the other columns are copied as
            // plain strings.
            _currentRow.Data[_columns.GetIndex(s)] = ((ColumnDefinition) _columns[s])
                .GetValueInUserUnitAsString(coeff.Value);          
            s = "CoeffID";
            _currentRow.Data[_columns.GetIndex(s)] = coeff.CoeffID;
            s = "ID";
            _currentRow.Data[_columns.GetIndex(s)] = coeff.ID.ToString();
            s = "ECOLABTemplateID";          
            _currentRow.Data[_columns.GetIndex(s)] = coeff.ECOLABTemplateID;
            s = "Description";          
            _currentRow.Data[_columns.GetIndex(s)] = coeff.Description;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Setting CoeffID returns a command group rather than a single command. All other columns
        /// take the base path.
        /// </summary>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            if (column == "CoeffID")
            {
                // This will change the ID field, which means some additional logic has to take place in implementors.

                var retCommand = new CommandGroup(DataTables, true);

                // The CoeffID change is added to the group first; the ID change is added after it
                // only when a match is found.
                SetValueString setValNam = new SetValueString(this, muid, column, newValue);
                retCommand.Add(setValNam);

                // Follows the coefficient's template ID to the msm_ECOLABTemplate row, then reads
                // that row's TemplateFilename.
                string templateId = GetString(muid, "ECOLABTemplateID");
                string templateFileName = DataTables["msm_ECOLABTemplate"].GetString(templateId, "TemplateFilename");

                // Parses the template file for entries of type BL, giving a map from coefficient
                // name to integer ID.
                var mapOfNamesToIds =
                    ECOLABTemplateParser.GetECOLABTemplateIDByType(templateFileName, ECOLABNodeType.BL);
                // When newValue is not in the map, only CoeffID changes and ID keeps its previous
                // value.
                if (mapOfNamesToIds.ContainsKey(newValue))
                {
                    SetValueInt setValID = new SetValueInt(this, muid, "ID", mapOfNamesToIds[newValue]);
                    retCommand.Add(setValID);
                }

                return retCommand;
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
