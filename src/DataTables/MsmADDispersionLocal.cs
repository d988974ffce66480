/*
 * Holds local dispersion settings that apply to a single link or to a selection of links, with the
 * same four parameters as the global dispersion table. ConnectionTypeNo decides which placement
 * field matters: DoValidateRow requires LinkID for type 1 and LinkListFile for type 2, checking
 * each against the link table or the selection table. New rows get the current alternative and a
 * configured default connection type, and GetRow copies a stored row into a shared display buffer,
 * formatting the parameters through their column definitions.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmADDispersionLocal : BaseTable<msm_ADDispersionLocal>
    {
        #region Constructors

        public MsmADDispersionLocal()
        {
            _tableName = "msm_ADDispersionLocal";
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined, false, false, false, false));
            // ConnectionTypeNo is the column DoValidateRow branches on; only values 1 and 2
            // trigger a placement check.
            _columns.Add(new ColumnDefinition("ConnectionTypeNo", Resources.Connection_Type, Resources.DataTable_Misc, DbType.Int32, true, false, null));
            _columns.Add(new ColumnDefinition("LinkListFile", Resources.Node_List_File, Resources.DataTable_Misc, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined));
            _columns.Add(new ColumnDefinition("LinkID", Resources.Link_ID, Resources.DataTable_Misc, DbType.String, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined));
            _columns.Add(new ColumnDefinition("DispFactor", Resources.Dispersion_Factor, Resources.DataTable_Misc, DbType.Double, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Exponent", Resources.Exponent, Resources.DataTable_Misc, DbType.Double, LANNOLOR.Generic.MikeZero.eumItem.eumIitemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("MinDispCoef", Resources.MsmADDispersion_Min_dispersion_coef, Resources.DataTable_Misc, DbType.Double, LANNOLOR.Generic.MikeZero.eumItem.eumIDispersionCoefficients, false, false, false, false));
            _columns.Add(new ColumnDefinition("MaxDispCoef", Resources.MsmADDispersion_Max_dispersion_coef, Resources.DataTable_Misc, DbType.Double, LANNOLOR.Generic.MikeZero.eumItem.eumIDispersionCoefficients, false, false, false, false));
         
            // Set after the eighth and last column so the row buffer has a slot for every name
            // GetRow looks up.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count()];
        }

        #endregion

        #region Properties

        public override string Description
        {
            get { return Resources.ADDispersionLocalDisplayName; }
        }

        public override string TableDisplayName
        {
            get { return Resources.ADDispersionLocalDisplayName; }
        }

        #endregion

        #region Methods

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            var addisloc = msmData as msm_ADDispersionLocal;
           
            _dataTables.DataSourceBase.Insert(addisloc, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return _dataTables.DataSourceBase.MultiInsert(data,
                                                          data.First() as msm_ADDispersionLocal);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("Local_Dispersion_");
        }

        /// <summary>
        /// Creates the data of a new row to be inserted in the table.
        /// Sets the muid if input is not null or empty 
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns></returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null produces a generated "Local_Dispersion_" MUID; an empty string is kept as
            // given.
            var uniqueMuid = newMuid ?? CreateUniqueMuid();
            var currentAltId = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID;

            // The default ConnectionTypeNo comes from AmeliaDefaultValues for this table, so which
            // placement field a new row must fill depends on that configured value.
            var newRowData = new msm_ADDispersionLocal
            {
                MUID = uniqueMuid,
                AltID = currentAltId,
                ConnectionTypeNo = AmeliaDefaultValues.GetDefaultValueInt(_tableName, "ConnectionTypeNo")
            };
            return newRowData;
        }

        public override IRowData GetRow(string muid)
        {
            var data = Get(muid) as msm_ADDispersionLocal;
            // For an unknown MUID the shared buffer is returned unchanged, still holding the
            // previous row's values.
            if (data == null)
                return _currentRow;

            _currentRow.MUID = data.MUID;

            var index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;

            index = _columns.GetIndex("ConnectionTypeNo");
            _currentRow.Data[index] = Convert.ToString(data.ConnectionTypeNo);

            index = _columns.GetIndex("LinkListFile");
            _currentRow.Data[index] = Convert.ToString(data.LinkListFile);

            index = _columns.GetIndex("LinkID");
            _currentRow.Data[index] = data.LinkID;

            index = _columns.GetIndex("DispFactor");
            var column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.DispFactor);

            index = _columns.GetIndex("Exponent");
            column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.Exponent);

            // MaxDispCoef is filled before MinDispCoef; the order does not matter since slots are
            // found by column name.
            index = _columns.GetIndex("MaxDispCoef");
            column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.MaxDispCoef);

            index = _columns.GetIndex("MinDispCoef");
            column = _columns[index] as ColumnDefinition;
            _currentRow.Data[index] = column.GetValueInUserUnitAsString(data.MinDispCoef);

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
        protected override bool DoValidateRow(IMUData row)
        {
            var data = row as msm_ADDispersionLocal;
            // A row of another type passes without running the base checks.
            if (data == null)
                return true;

            var currentRowValidationInfo = new Dictionary<string, string>();

            // ConnectionTypeNo 1 targets one link, so LinkID must be filled and name an active
            // msm_Link row.
            if (data.ConnectionTypeNo == 1)
            {
                if (String.IsNullOrEmpty(data.LinkID))
                    currentRowValidationInfo.Add("LinkID", Resources.MsmRTCSensorTable_Link_ID_should_not_be_empty);
                else
                {
                    // The cached BaseMuTable._linkIds is used when set; otherwise each row queries
                    // the msm_Link table directly.
                    bool isValid = BaseMuTable._linkIds == null ? _dataTables["msm_Link"].IsMuidExistInActive(data.LinkID) : BaseMuTable._linkIds.Contains(data.LinkID);

                    if (!isValid)
                        currentRowValidationInfo.Add("LinkID", Resources.Link_ID_is_invalid);
                }
            }

            else if (data.ConnectionTypeNo == 2)
            {
                // ConnectionTypeNo 2 targets a selection, which must exist and include msm_Link
                // items.
                if (String.IsNullOrEmpty(data.LinkListFile))
                    currentRowValidationInfo.Add("LinkListFile", Resources.MuTable_Selection_ID_should_not_be_empty);
                else
                {
                    var selectionTable = (IMSSelectionTable)_dataTables["m_Selection"];
                    // With the cached map present, a selection absent from it is invalid without
                    // consulting m_Selection; without the cache the selection table is asked which
                    // tables the selection covers.
                    bool isValid = BaseMuTable._selectionListToTables == null
                                       ? selectionTable.GetTablesInSelection(data.LinkListFile).Contains("msm_Link")
                                       : BaseMuTable._selectionListToTables.ContainsKey(data.LinkListFile) &&
                                         BaseMuTable._selectionListToTables[data.LinkListFile].Contains("msm_Link");
                    if (!isValid)
                        currentRowValidationInfo.Add("LinkListFile", Resources.MuTable_Selection_ID_is_invalid);
                }
            }

            // Messages are stored under the MUID only when a check failed; rows with any other
            // ConnectionTypeNo reach here with an empty dictionary, since no field here is
            // required regardless of type.
            if (currentRowValidationInfo.Count > 0)
                validationInfo.Add(row.MUID, currentRowValidationInfo);


            // Because && short-circuits, the base checks run only when no placement error was
            // found.
            return currentRowValidationInfo.Count == 0 && base.DoValidateRow(row);
        }


        #endregion
    }
}
