/*
 * Holds initial conditions for AD components, each row pointing to a component in msm_ADComponent
 * through ComponentID and placed either at a single node or on a node selection. The constructor
 * fixes the column layout, and GetRow and CreateRowData fill fields of that layout, with GetRow
 * locating each slot by column name. The unit item of the initial-condition value is not fixed: it
 * follows the TypeNo of the referenced component through a lookup table set on that column.
 * Validation checks the placement fields against ConnectionTypeNo and always requires an existing
 * component before handing over to the base checks.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmADComponentIni : BaseTable<msm_ADComponentIni>
    {
        #region Constructors

        public MsmADComponentIni()
        {
            _tableName = "msm_ADComponentIni";
            // Marks ComponentID as the column linking rows here to the component table; the
            // component table's rename and delete commands list this same table and column.
            ForeignKeyField = "ComponentID";
            _columns.MuTable = this;
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ComponentID", Resources.MsmADComponentIni_ComponentID, Resources.DataTable_Misc, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ConnectionTypeNo", Resources.Connection_Type, Resources.DataTable_Misc, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("NodeListFile", Resources.Node_List_File, Resources.DataTable_Misc, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined));
            _columns.Add(new ColumnDefinition("NodeID", Resources.Node_ID, Resources.DataTable_Misc, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined));
            // eumIConcentration is the item declared for the column, and the two Dynamic
            // properties point it at the TypeNo column of msm_ADComponent as the value that
            // selects its unit item through the mapping below.
            var eumTypeColumn = new ColumnDefinition("InitCondLocalValue", Resources.MsmADComponentIni_Initial_Condition, Resources.DataTable_Misc,
                                                     DbType.Double, LANNOLOR.Generic.MikeZero.eumItem.eumIConcentration)
            {
                DynamicEumTypeControlField = "TypeNo",
                DynamicEumTypeControlTable = "msm_ADComponent"
            };
            // Maps a component TypeNo to the unit item for the initial condition; for example a
            // component with TypeNo 4 gives eumITemperature, and TypeNo 1 and 2 both give
            // eumINumberPerVolume. Values 3 and 6 have no entry here.
            var typeEumMapping = new Dictionary<int, LANNOLOR.Generic.MikeZero.eumItem>
                {
                    {1,LANNOLOR.Generic.MikeZero.eumItem.eumINumberPerVolume},
                    {2,LANNOLOR.Generic.MikeZero.eumItem.eumINumberPerVolume},
                    {4,LANNOLOR.Generic.MikeZero.eumItem.eumITemperature},
                    {5,LANNOLOR.Generic.MikeZero.eumItem.eumIBacteriaConc},
                    {7,LANNOLOR.Generic.MikeZero.eumItem.eumIMassPerVolume100},
                    {8,LANNOLOR.Generic.MikeZero.eumItem.eumIBiomass}
                };
            eumTypeColumn.SetDynamicEumTypes(typeEumMapping.ToList());
            _columns.Add(eumTypeColumn);
            // Set only after the last column is added, so the default count and the row buffer
            // both cover all six columns; GetRow writes into _currentRow.Data by GetIndex, so a
            // column added after this line would have no slot in the array.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count()];
        }

        #endregion

        #region Properties

        public override string Description
        {
            get { return Resources.ADComponentIniDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.ADComponentIniDisplayName; }
        }

        #endregion

        #region Overriden Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var msm_ADComponentIni = msmData as msm_ADComponentIni;
           
            _dataTables.DataSourceBase.Insert(msm_ADComponentIni, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ADComponentIni);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Condition_");
        }

        /// <summary>
        /// Creates the data of a new row to be inserted in the table.
        /// Sets the muid if input is not null or empty 
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation of a "Condition_" MUID; an empty string is kept as the
            // MUID.
            string uniqueMuid = newMuid ?? CreateUniqueMuid();
            var currentAltId = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID;

            // New rows take the current alternative's AltID and the configured default
            // ConnectionTypeNo, which DoValidateRow later uses to decide whether NodeID or
            // NodeListFile must be filled.
            var newRowData = new msm_ADComponentIni
            {
                MUID = uniqueMuid,
                AltID = currentAltId,
                ConnectionTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ConnectionTypeNo")
            };
            return newRowData;
        }

        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_ADComponentIni;
            // When no row has this MUID, the shared _currentRow is returned as it stands, still
            // holding the values written by the previous successful call.
            if (data == null)
                return _currentRow;

            // Fields are written into the _currentRow buffer reused across calls rather than into
            // a new object.
            _currentRow.MUID = data.MUID;

            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;

            index = _columns.GetIndex("ComponentID");
            _currentRow.Data[index] = Convert.ToString(data.ComponentID);

            index = _columns.GetIndex("ConnectionTypeNo");
            _currentRow.Data[index] = Convert.ToString(data.ConnectionTypeNo);

            index = _columns.GetIndex("NodeListFile");
            _currentRow.Data[index] = Convert.ToString(data.NodeListFile);

            index = _columns.GetIndex("InitCondLocalValue");
            var column = _columns[index] as ColumnDefinition;
            // Formatted through its column definition so the stored value appears in the user
            // unit, which for this column follows the referenced component's TypeNo.
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.InitCondLocalValue);

            index = _columns.GetIndex("NodeID");
            _currentRow.Data[index] = Convert.ToString(data.NodeID);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
        protected override bool DoValidateRow(IMUData row)
        {
            var data = row as msm_ADComponentIni;
            // Rows of any other type are reported as valid and skip the base checks too.
            if (data == null)
                return true;

            // Maps column name to message for this row; no key can be added twice, since the
            // branches below touch NodeID or NodeListFile but never both, and ComponentID is
            // checked once.
            var currentRowValidationInfo = new Dictionary<string, string>();

            // ConnectionTypeNo 2 places the condition at one node, so NodeID must name an active
            // msm_Node; values other than 2 and 3 need no placement field.
            if (data.ConnectionTypeNo == 2)
            {
                if (String.IsNullOrEmpty(data.NodeID))
                    currentRowValidationInfo.Add("NodeID", Resources.Node_ID_should_not_be_empty);
                else
                {
                    // BaseMuTable._nodeIds, when filled, serves as a cached set of node IDs; when
                    // it is null each row queries the msm_Node table instead.
                    bool isValid = BaseMuTable._nodeIds == null ? _dataTables["msm_Node"].IsMuidExistInActive(data.NodeID) : BaseMuTable._nodeIds.Contains(data.NodeID);

                    if (!isValid)
                        currentRowValidationInfo.Add("NodeID", Resources.NodeID_is_invalid);
                }
            }

            else if(data.ConnectionTypeNo == 3)
            {
                // ConnectionTypeNo 3 uses a selection: NodeListFile must name an m_Selection entry
                // that contains msm_Node items.
                if(String.IsNullOrEmpty(data.NodeListFile))
                    currentRowValidationInfo.Add("NodeListFile", Resources.MuTable_Selection_ID_should_not_be_empty);
                else
                {
                    var selectionTable = (IMSSelectionTable)_dataTables["m_Selection"];
                    // The cached _selectionListToTables map is used when present; a selection
                    // missing from it counts as invalid rather than falling back to the selection
                    // table.
                    bool isValid = BaseMuTable._selectionListToTables == null
                                       ? selectionTable.GetTablesInSelection(data.NodeListFile).Contains("msm_Node")
                                       : BaseMuTable._selectionListToTables.ContainsKey(data.NodeListFile) &&
                                         BaseMuTable._selectionListToTables[data.NodeListFile].Contains("msm_Node");
                    if (!isValid)
                        currentRowValidationInfo.Add("NodeListFile", Resources.MuTable_Selection_ID_is_invalid);
                }
            }
           
            // ComponentID is required whatever the connection type, and must exist among the
            // active rows of msm_ADComponent.
            if(String.IsNullOrEmpty(data.ComponentID))
                currentRowValidationInfo.Add("ComponentID", Resources.ADComponent_ID_should_not_be_empty);
            else
            {
                bool isValid = _dataTables["msm_ADComponent"].IsMuidExistInActive(data.ComponentID);

                if (!isValid)
                    currentRowValidationInfo.Add("ComponentID", Resources.ADComponent_ID_not_exist);
            }

            // Messages are filed under the row's MUID only when at least one check failed.
            if (currentRowValidationInfo.Count > 0)
                validationInfo.Add(row.MUID, currentRowValidationInfo);


            // Because && short-circuits, the base validation runs only when this row had no errors
            // of its own.
            return currentRowValidationInfo.Count == 0 && base.DoValidateRow(row);
        }

        #endregion
    }
}
