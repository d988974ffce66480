/*
 * Keeps a lookup table of numbered status codes grouped by type number, where each row pairs a
 * type number and a code number with a display name. CreateDefaultRecords seeds the standard set,
 * and GetStatusCodesByType, GetStatusCodeName and GetStatusCodeFromName read codes back either by
 * querying the data source or from an in-memory cache that UpdateStatusCodeCache must fill first.
 * Edits to a code number and row deletions are returned as command groups. Besides the base
 * change, each group also queues an UpdateIntFieldsByValue command over a per-type map of other
 * tables and integer fields that hold the code. The caller-set StatusCodeType property decides the
 * type given to new rows and the type checked for duplicate code numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Derives row storage, lookups and the generic set, insert and delete commands from BaseTable
    /// over m_StatusCode. This class adds the column layout, the seed rows, the code lookups and
    /// the code-aware edit and delete commands.
    /// </summary>
    internal class MStatusCode : BaseTable<m_StatusCode>, IMStatusCode
    {
        /// <summary>
        /// Per-type cache of display lists, each mapping a code number to its "N: name" text. It is
        /// filled only by UpdateStatusCodeCache and read only when a caller passes
        /// useStatusCodeCache = true. Nothing else in this class refreshes it, so inserts, edits
        /// and deletes made after the last update are not reflected until UpdateStatusCodeCache
        /// runs again.
        /// </summary>
        private Dictionary<StatusCodeTypeEnum, SortedList<int, string>> _statusCodeCache = new Dictionary<StatusCodeTypeEnum, SortedList<int, string>>();

        /// <summary>
        /// Declares the four built-in columns in a fixed order and sizes the shared row buffer to
        /// match. GetRow later looks up each column's slot in that buffer by name through
        /// _columns.GetIndex.
        /// </summary>
        public MStatusCode()
        {
            _tableName = "m_StatusCode";
            // MUID and StatusCodeTypeNo are declared with the short ColumnDefinition form. The two
            // columns below use the longer form, which takes resource-based texts for the code and
            // its name.
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("StatusCodeTypeNo", DbType.Int32, true));
            _columns.Add(new ColumnDefinition("StatusCodeNo", Properties.Resources.MStatusCode_Code, Properties.Resources.DataTable_Type, DbType.Int32, false, false, null));
            _columns.Add(new ColumnDefinition("StatusCodeName", Properties.Resources.MStatusCode_Code_name, Properties.Resources.DataTable_Description, DbType.String, 40, false, false, null));
            // Records how many columns are built in (four at this point), so the base class can
            // tell these apart from any columns appended later. FillRowValuesForUserDefinedColumns
            // in GetRow depends on that split.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer has one string slot per built-in column. GetRow overwrites it on every
            // successful call rather than allocating a new row.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Gets or sets the status code used by the UI
        /// </summary>
        public int StatusCodeType { get; set; }

        #region Overrides of BaseTable<m_StatusCode>

        /// <summary>
        /// Inserts the a DBMS specific data object to the model
        /// </summary>
        /// <param name="msmData">Data to insert</param>
        /// <param name="command">The command</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The cast to the concrete m_StatusCode selects the matching Insert overload on the
            // data source, which receives the command by reference.
            var data = msmData as m_StatusCode;
            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        /// <summary>
        /// Inserts the a DBMS specific data objects to the model.
        /// </summary>
        /// <param name="data">Data to insert</param>
        /// <returns>A command</returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The whole sequence is passed together with its first item cast to m_StatusCode.
            // First() throws InvalidOperationException when the sequence is empty, so callers must
            // pass at least one row.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as m_StatusCode);
        }

        /// <summary>
        /// Creates the unique muid.
        /// </summary>
        /// <returns></returns>
        public override string CreateUniqueMuid()
        {
            // Uses the same "Status_Code_" prefix as the seed rows in CreateDefaultRecords, whose
            // MUIDs run from Status_Code_1 upward.
            return CreateUniqueMuid("Status_Code_");
        }

        /// <summary>
        /// Creates a row data
        /// </summary>
        /// <param name="newMuid">Muid for the created row data.</param>
        /// <returns>A row data</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is used as given; only a null one is replaced by a generated
            // MUID.
            var muid = newMuid ?? CreateUniqueMuid();
            // The new row takes its AltID from the scenario manager's current alternative for this
            // table. Its type number is copied from StatusCodeType, so that property must be set
            // before rows are created. Otherwise it keeps its current value, which is 0 for a
            // fresh instance.
            var row = new m_StatusCode { MUID = muid, AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID, StatusCodeTypeNo = StatusCodeType };
            return row;
        }

        /// <summary>
        /// Returns true if validation is required before adding new IMUData to the data set
        /// </summary>
        /// <returns></returns>
        protected override bool ValidationRequired()
        {
            // Returning false tells the base class that no validation step is needed before rows
            // of this table are added.
            return false;
        }

        /// <summary>
        /// Gets the row identified by the muid
        /// </summary>
        /// <param name="muid">Muid of the row</param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            // Get returns null for an unknown MUID; the cast to m_StatusCode is a direct cast, not
            // an as-cast.
            var data = (m_StatusCode) Get(muid) ;
            // When no row matches, the shared buffer is returned unchanged, so it still holds
            // whatever the last successful call wrote into it.
            if(data == null)
                return _currentRow;
            _currentRow.MUID = data.MUID;
            // Each field goes into the slot found by column name. Numeric fields are turned into
            // text with Convert.ToString, which yields an empty string when the nullable value is
            // null.
            _currentRow.Data[_columns.GetIndex("MUID")] = data.MUID;
            _currentRow.Data[_columns.GetIndex("StatusCodeTypeNo")] = Convert.ToString(data.StatusCodeTypeNo);
            _currentRow.Data[_columns.GetIndex("StatusCodeNo")] = Convert.ToString(data.StatusCodeNo);
            _currentRow.Data[_columns.GetIndex("StatusCodeName")] = data.StatusCodeName;
            // The base fills any user-defined columns beyond the built-in four and returns the row
            // that callers receive.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        /// <summary>
        /// Creates the default records.
        /// </summary>
        public override void CreateDefaultRecords()
        {
            // All existing rows are cleared first, so calling this again rebuilds the seed set
            // from scratch instead of adding a second copy.
            ClearRecords();

            // count numbers the seed MUIDs in insertion order across all types. For example, the
            // first Insert gets Status_Code_1, and the last of the 81 rows gets Status_Code_81.
            var count = 1;
            m_StatusCode row;

            #region Status Code Type 1 "Data Status"

            // Status Code Type - Code :1 StatusCod 'Data status    

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 1, StatusCodeName = Properties.Resources.Model };
            // Type 1 gets thirteen codes, 1 to 13, with MUIDs Status_Code_1 to Status_Code_13.
            // Unlike rows from CreateRowData, the seed rows set no AltID.
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 2, StatusCodeName = Properties.Resources.MStatusCode_GIS };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 3, StatusCodeName = Properties.Resources.MStatusCode_Imported };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 4, StatusCodeName = Properties.Resources.MStatusCode_Inserted };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 5, StatusCodeName = Properties.Resources.MStatusCode_Modified };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 6, StatusCodeName = Properties.Resources.MStatusCode_Calibrated };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 7, StatusCodeName = Properties.Resources.MStatusCode_Verified };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 8, StatusCodeName = Properties.Resources.MStatusCode_Erroneous };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 9, StatusCodeName = Properties.Resources.MStatusCode_Unknown };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 10, StatusCodeName = Properties.Resources.MStatusCode_Other };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 11, StatusCodeName = Properties.Resources.MStatusCode_Interpolated };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 12, StatusCodeName = Properties.Resources.MStatusCode_Need_Site_Inspection };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 1, StatusCodeNo = 13, StatusCodeName = Properties.Resources.MStatusCode_As_built_drawings };
            Insert(row, null, true);

            #endregion

            #region Status Code Type 2 "Supply Status" - Subtype 1 "Demand Type - Subtype"

            // Type 2 starts at MUID Status_Code_14. Its six codes, 1 to 6, take Status_Code_14 to
            // Status_Code_19.
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 1, StatusCodeName = Properties.Resources.MStatusCode_Domestic_WW };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 2, StatusCodeName = Properties.Resources.MStatusCode_Industrial_WW };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 3, StatusCodeName = Properties.Resources.MStatusCode_Public_WW };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 4, StatusCodeName = Properties.Resources.MStatusCode_Infiltration };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 5, StatusCodeName = Properties.Resources.MStatusCode_Other };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 6, StatusCodeName = Properties.Resources.MStatusCode_Commercial_WW };
            Insert(row, null, true);

            #endregion

            #region Status Code Type 2 "Supply Status" - Subtype 101-120 "Categories"

            // Type 2 continues with twenty codes, 101 to 120, whose names are the category
            // resource text followed by the number. For example, code 105 is named with the
            // category text plus "5". These take MUIDs Status_Code_20 to Status_Code_39.
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 101, StatusCodeName = Properties.Resources.MStatusCode_Category + "1" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 102, StatusCodeName = Properties.Resources.MStatusCode_Category + "2" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 103, StatusCodeName = Properties.Resources.MStatusCode_Category + "3" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 104, StatusCodeName = Properties.Resources.MStatusCode_Category + "4" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 105, StatusCodeName = Properties.Resources.MStatusCode_Category + "5" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 106, StatusCodeName = Properties.Resources.MStatusCode_Category + "6" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 107, StatusCodeName = Properties.Resources.MStatusCode_Category + "7" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 108, StatusCodeName = Properties.Resources.MStatusCode_Category + "8" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 109, StatusCodeName = Properties.Resources.MStatusCode_Category + "9" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 110, StatusCodeName = Properties.Resources.MStatusCode_Category + "10" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 111, StatusCodeName = Properties.Resources.MStatusCode_Category + "11" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 112, StatusCodeName = Properties.Resources.MStatusCode_Category + "12" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 113, StatusCodeName = Properties.Resources.MStatusCode_Category + "13" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 114, StatusCodeName = Properties.Resources.MStatusCode_Category + "14" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 115, StatusCodeName = Properties.Resources.MStatusCode_Category + "15" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 116, StatusCodeName = Properties.Resources.MStatusCode_Category + "16" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 117, StatusCodeName = Properties.Resources.MStatusCode_Category + "17" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 118, StatusCodeName = Properties.Resources.MStatusCode_Category + "18" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 119, StatusCodeName = Properties.Resources.MStatusCode_Category + "19" };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 2, StatusCodeNo = 120, StatusCodeName = Properties.Resources.MStatusCode_Category + "20" };
            Insert(row, null, true);

            #endregion

            #region Status Code Type 3 "Model Run Status"

            // Status Code Type - Code :3 'Modeldata
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 3, StatusCodeNo = 1, StatusCodeName = Properties.Resources.MStatusCode_Overall };
            // Type 3 has a single code, 1, with MUID Status_Code_40.
            Insert(row, null, true);

            #endregion

            #region Status Code Type 4 "Network Status"

            // Status Code Type - Code :4 'Network
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 4, StatusCodeNo = 1, StatusCodeName = Properties.Resources.MStatusCode_WasteWater };
            // Type 4 has five codes, 1 to 5, with MUIDs Status_Code_41 to Status_Code_45.
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 4, StatusCodeNo = 2, StatusCodeName = Properties.Resources.MStatusCode_Storm_Water };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 4, StatusCodeNo = 3, StatusCodeName = Properties.Resources.MStatusCode_Combined };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 4, StatusCodeNo = 4, StatusCodeName = Properties.Resources.MStatusCode_Rising_Main };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 4, StatusCodeNo = 5, StatusCodeName = Properties.Resources.MStatusCode_Overland_Flow };
            Insert(row, null, true);

            #endregion

            #region Status Code Type 5 "Net Run Status"

            // Status Code Type - Code :5 'Netrundat
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 1, StatusCodeName = Properties.Resources.Model };
            // Type 5 repeats the names of type 1 codes 1 to 12 under the same numbers, stopping
            // before the thirteenth. Its MUIDs are Status_Code_46 to Status_Code_57.
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 2, StatusCodeName = Properties.Resources.MStatusCode_GIS };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 3, StatusCodeName = Properties.Resources.MStatusCode_Imported };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 4, StatusCodeName = Properties.Resources.MStatusCode_Inserted };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 5, StatusCodeName = Properties.Resources.MStatusCode_Modified };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 6, StatusCodeName = Properties.Resources.MStatusCode_Calibrated };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 7, StatusCodeName = Properties.Resources.MStatusCode_Verified };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 8, StatusCodeName = Properties.Resources.MStatusCode_Erroneous };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 9, StatusCodeName = Properties.Resources.MStatusCode_Unknown };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 10, StatusCodeName = Properties.Resources.MStatusCode_Other };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 11, StatusCodeName = Properties.Resources.MStatusCode_Interpolated };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 5, StatusCodeNo = 12, StatusCodeName = Properties.Resources.MStatusCode_Need_Site_Inspection };
            Insert(row, null, true);

            #endregion

            #region Status Code Type 6 "Asset Control Status"

            // Status Code Type - Code :6 'Asscontrol    
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 1, StatusCodeName = Properties.Resources.Model };
            // Type 6 repeats all thirteen type 1 names under the same numbers, with MUIDs
            // Status_Code_58 to Status_Code_70.
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 2, StatusCodeName = Properties.Resources.MStatusCode_GIS };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 3, StatusCodeName = Properties.Resources.MStatusCode_Imported };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 4, StatusCodeName = Properties.Resources.MStatusCode_Inserted };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 5, StatusCodeName = Properties.Resources.MStatusCode_Modified };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 6, StatusCodeName = Properties.Resources.MStatusCode_Calibrated };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 7, StatusCodeName = Properties.Resources.MStatusCode_Verified };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 8, StatusCodeName = Properties.Resources.MStatusCode_Erroneous };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 9, StatusCodeName = Properties.Resources.MStatusCode_Unknown };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 10, StatusCodeName = Properties.Resources.MStatusCode_Other };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 11, StatusCodeName = Properties.Resources.MStatusCode_Interpolated };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 12, StatusCodeName = Properties.Resources.MStatusCode_Need_Site_Inspection };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 6, StatusCodeNo = 13, StatusCodeName = Properties.Resources.MStatusCode_As_built_drawings };
            Insert(row, null, true);

            #endregion

            #region Status Code Type 7 "Water Use"

            // Type 7 has eleven codes, 1 to 11, with MUIDs Status_Code_71 to Status_Code_81.
            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 1, StatusCodeName = Properties.Resources.MStatusCode_Residential };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 2, StatusCodeName = Properties.Resources.MStatusCode_Industrial };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 3, StatusCodeName = Properties.Resources.MStatusCode_Commercial };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 4, StatusCodeName = Properties.Resources.MStatusCode_Leakage };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 5, StatusCodeName = Properties.Resources.MStatusCode_Supply };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 6, StatusCodeName = Properties.Resources.MStatusCode_Groundwater };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 7, StatusCodeName = Properties.Resources.MStatusCode_Surface };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 8, StatusCodeName = Properties.Resources.MStatusCode_Recycled };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 9, StatusCodeName = Properties.Resources.MStatusCode_Desalination };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 10, StatusCodeName = Properties.Resources.MStatusCode_Metered };
            Insert(row, null, true);

            row = new m_StatusCode { MUID = String.Format("Status_Code_{0}", count++), StatusCodeTypeNo = 7, StatusCodeNo = 11, StatusCodeName = Properties.Resources.MStatusCode_Other };
            // This is the last seed row, bringing the total to 13 + 26 + 1 + 5 + 12 + 13 + 11 = 81
            // rows.
            Insert(row, null, true);

            #endregion
        }

        /// <summary>
        /// Gets the status codes by type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="useStatusCodeCache">Use status code cache</param>
        /// <returns>A sortedlist with an int and a string: {int}:{string}</returns>
        public SortedList<int, string> GetStatusCodesByType(StatusCodeTypeEnum type, bool useStatusCodeCache = false)
        {
            // The cache path never queries the data source. It gives back only what
            // UpdateStatusCodeCache stored last.
            if(useStatusCodeCache)
            {
                // The cached SortedList instance itself is returned, not a copy, so a caller that
                // changes it changes the cache too.
                if (_statusCodeCache.ContainsKey(type))
                    return _statusCodeCache[type];
                // A type missing from the cache, including every type before UpdateStatusCodeCache
                // has run, yields a new empty list rather than null.
                return new SortedList<int, string>();
            }

            // SortedList keeps its entries ordered by code number, whatever order the rows arrive
            // in.
            var dictionary = new SortedList<int, string>();
            var typeNo = (int) type;
            // status codes
            var whereStatusCodeType = string.Format("{0} = {1}", (object) "StatusCodeTypeNo", (object) typeNo);
            // Fetches StatusCodeNo and StatusCodeName, in that order, for every row of the type.
            // For type 2 the filter reads "StatusCodeTypeNo = 2". The result is keyed by MUID,
            // with each value list holding the two fields in the requested order.
            Dictionary<string, List<object>> allRows = GetMuidAndFieldsWhereOrder(new List<string>{"StatusCodeNo", "StatusCodeName"}, whereStatusCodeType, null, true);
            foreach (var pair in allRows)
            {
                // Index 0 is StatusCodeNo and index 1 is StatusCodeName, following the field list
                // passed to the query above.
                int? no = (int?) pair.Value[0];
                string name = (string) pair.Value[1];
                // Rows without a code number are skipped. If two rows share a code number, only
                // the first one enumerated is kept, so Add never throws on a duplicate key. Each
                // kept value is formatted as "N: name"; for example, code 5 named "Modified"
                // becomes "5: Modified".
                if(no != null && !dictionary.ContainsKey(no.Value))
                    dictionary.Add(no.Value, String.Format("{0}: {1}", no.Value, name));
            }
            // A type with no rows yields an empty list, never null.
            return dictionary;
        }

        /// <summary>
        /// Updates the status code cache.
        /// </summary>
        public void UpdateStatusCodeCache()
        {
            // The cache is emptied before rebuilding, so types that no longer have rows drop out
            // of it.
            _statusCodeCache.Clear();
            // Every distinct type number present in the table drives one query below. Types with
            // no rows get no cache entry.
            List<int?> stateTypeNos = GetDistinctInts("StatusCodeTypeNo");
            foreach (var stateTypeNo in stateTypeNos)
            {
                // A row without a type number has no key to file it under and is ignored.
                if (stateTypeNo == null) continue;
                // The cast accepts any integer, so a type number with no named enum member is
                // still cached under that numeric value.
                var type = (StatusCodeTypeEnum)stateTypeNo.Value;
                if(!_statusCodeCache.ContainsKey(type))
                {
                    // Each entry is built through the non-cache path of GetStatusCodesByType, so
                    // it runs one data source query per type.
                    _statusCodeCache.Add(type, GetStatusCodesByType(type));
                }
            }
        }

        /// <summary>
        /// Gets the status code name.
        /// </summary>
        /// <param name="statusCodeType">Type of the status code.</param>
        /// <param name="statusCode">The status code.</param>
        /// <returns>Returns status code name</returns>
        public string GetStatusCodeName(int statusCodeType, int statusCode)
        {
            // Builds a filter such as "StatusCodeTypeNo = 1 AND StatusCodeNo = 5" from the two
            // integers.
            var where = string.Format("{0} = {1} AND {2} = {3}", "StatusCodeTypeNo", statusCodeType, "StatusCodeNo", statusCode);
            // This always queries the data source. There is no cache path here.
            var names = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(_tableName, "StatusCodeName", where);
            // If more than one row matches, the first name returned is used. No match yields null.
            if (names.Count > 0) return names[0];
            return null;
        }

        /// <summary>
        /// Gets the status code no from the name.
        /// </summary>
        /// <param name="statusCodeType">Type of the status code.</param>
        /// <param name="statusCodeName">Name of the status code.</param>
        /// <param name="useStatusCodeCache">Use status code cache</param>
        /// <returns>Returns the status code no</returns>
        public int? GetStatusCodeFromName(int statusCodeType, string statusCodeName, bool useStatusCodeCache = false)
        {
            // The cache path compares the name against the cached "N: name" strings as they stand.
            // Unlike the query path below, it strips no prefix and does no quote handling.
            if(useStatusCodeCache)
            {
                var type = (StatusCodeTypeEnum) statusCodeType;
                if (_statusCodeCache.ContainsKey(type))
                {
                    var sortedList = _statusCodeCache[type];
                    // A match requires the whole formatted entry. For example, "5: Modified" finds
                    // key 5 in its type's list, while "Modified" alone finds nothing.
                    if(sortedList != null && sortedList.ContainsValue(statusCodeName))
                    {
                        // The ContainsValue check above guarantees an entry exists here, so First
                        // does not throw. First returns the lowest code whose text equals the
                        // given name ignoring case.
                        var pair = sortedList.First(x => x.Value.Equals(statusCodeName, StringComparison.OrdinalIgnoreCase));
                        return pair.Key;
                    }
                }
                // Null is returned when the type is not cached or the text matches no cached
                // entry.
                return null;
            }

            // On the query path, a null or empty name returns null before any query runs.
            if (string.IsNullOrEmpty(statusCodeName))
                return null;
            // index points just past the first colon, or is 0 when there is none. For example, "5:
            // Modified" gives index 2, while "Modified" gives 0 and the whole string is used.
            var index = statusCodeName.IndexOf(':') + 1;
            // Everything after the first colon is kept, single quotes are doubled so the name can
            // sit inside a quoted SQL literal, and the result is trimmed. For example, "5:
            // Modified" becomes "Modified", and "O'Neil" becomes "O''Neil".
            statusCodeName = statusCodeName.Substring(index, statusCodeName.Length - index).Replace("'", "''").Trim();
            // Builds a filter such as "StatusCodeTypeNo = 1 AND StatusCodeName = 'Modified'". The
            // name is placed inside single quotes.
            var where = string.Format("{0} = {1} AND {2} = '{3}'", "StatusCodeTypeNo", statusCodeType, "StatusCodeName", statusCodeName);
            // The comparison itself happens in the data source, so whether it ignores case depends
            // on that data source rather than on this code.
            var numb = _dataTables.DataSourceBase.GetIntsWhereAndOrdered(_tableName, "StatusCodeNo", where);
            // The first matching code number is returned, or null when none matches.
            if (numb.Count > 0) return numb[0];
            return null;
        }


        /// <summary>
        /// Adds rules for edits to StatusCodeNo on top of the base validation. Any other field, or
        /// a value the base already rejected, returns the base result and message unchanged.
        /// </summary>
        public override bool UITextValueValidating(string muid, string field, string text, out string msg)
        {
            var success = base.UITextValueValidating(muid, field, text, out msg);
            // The extra checks run only when the base accepted the value and the field is
            // StatusCodeNo.
            if (success && field == "StatusCodeNo")
            {
                // An empty or null code is rejected with a message, overriding the base result.
                if (string.IsNullOrEmpty(text))
                {
                    msg = "Status code can't be empety.";
                    return false;
                }
               
                // The duplicate check runs only when the field has a column definition.
                IColumnDefinition column = Columns[field];
                if (column != null)
                {
                    int code;
                    // Text that does not parse as an integer is not rejected here. It passes with
                    // the base result.
                    if (Int32.TryParse(text, out code))
                    {
                        // The duplicate check uses the caller-set StatusCodeType, not the type of
                        // the row being edited. A number already used within that type fails
                        // validation, including the number the edited row already holds.
                        if (_IsStatusCodeNoExist(StatusCodeType, code))
                        {
                            msg = "The specified status code already exists";
                            return false;
                        }
                    }
                }
            }
            // At this point the base result stands, together with any message the base produced.
            return success;
        }

        /// <summary>
        /// Reports whether any row of the given type already has the given code number, by asking
        /// the data source for matching MUIDs.
        /// </summary>
        private bool _IsStatusCodeNoExist(int statusCodeTypeNo, int statusCodeNo)
        {
            // Produces a filter such as "StatusCodeTypeNo=1 and StatusCodeNo=5". The outer
            // string.Format receives no arguments beyond the already formatted text.
            var whereClause = string.Format(string.Format("{0}={1} and {2}={3}","StatusCodeTypeNo",statusCodeTypeNo,"StatusCodeNo",statusCodeNo));
            var exists = _dataTables.DataSourceBase.GetStringsWhereAndOrdered(TableName, "MUID", whereClause);
            // One or more matching MUIDs means the code number is taken.
            return exists.Count > 0;
        }
        #endregion

        #region Overrides of BaseTable<m_StatusCode>

        /// <summary>
        /// Gets the DbCommand for setting a value
        /// </summary>
        /// <param name="muid">The muid of the row to set a value in</param>
        /// <param name="column">The column/field name to set a value in</param>
        /// <param name="newValue">The new value</param>
        /// <param name="coalescingValue">The coalescing value to be used in database set clauses. Use null for no string concatenation (change to the field value)</param>
        /// <returns>A db command instance.</returns>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Only changes to StatusCodeNo get extra handling. Every other column goes straight to
            // the base command at the end.
            if (column == "StatusCodeNo")
            {
                m_StatusCode dataRow = Get(muid) as m_StatusCode;
                // The extra handling needs an existing row with both numbers set and not negative.
                // Comparisons on a null nullable are false, so a missing number also falls through
                // to the plain base command.
                if (dataRow != null && dataRow.StatusCodeTypeNo != null && dataRow.StatusCodeTypeNo > -1 && dataRow.StatusCodeNo > -1 && dataRow.StatusCodeNo != null)
                {
                    // The group collects the base set command first and then, if the new value
                    // qualifies, the command for the tables that reference the code.
                    CommandGroup group = new CommandGroup(_dataTables, true);
                    // The row's own value change is always the first member of the group.
                    group.Add(base.GetSetValueCommand(muid, column, newValue, coalescingValue));

                    // Each type listed in the switch maps table names to the integer fields that
                    // store codes of that type. Types not listed leave the map null.
                    Dictionary<string, IEnumerable<string>> otherTablesAndFields = null;
                    // The switch maps the type number to the tables and fields that hold codes of
                    // that type. DataStatus and NetworkTypes cover the same nine tables through
                    // Element_S and NetTypeNo, SupplyDemand covers two load tables through
                    // LoadCategoryNo, and ModelRun covers nodes and stations through SubModelNo.
                    switch (dataRow.StatusCodeTypeNo.Value)
                    {
                        case (int)StatusCodeTypeEnum.DataStatus:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_Node", new[] {"Element_S"}},
                                                                              {"msm_Link", new[] {"Element_S"}},
                                                                              {"msm_Catchment", new[] {"Element_S"}},
                                                                              {"m_Station", new[] {"Element_S"}},
                                                                              {"msm_CurbInlet", new[] {"Element_S"}},
                                                                              {"msm_Orifice", new[] {"Element_S"}},
                                                                              {"msm_Pump", new[] {"Element_S"}},
                                                                              {"msm_Valve", new[] {"Element_S"}},
                                                                              {"msm_Weir", new[] {"Element_S"}}
                                                                          };
                            break;
                        case (int)StatusCodeTypeEnum.SupplyDemand:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_BBoundary", new[] {"LoadCategoryNo"}},
                                                                              {"msm_LoadPoint", new[] {"LoadCategoryNo"}}
                                                                          };
                            break;
                        case (int)StatusCodeTypeEnum.ModelRun:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_Node", new[] {"SubModelNo"}},
                                                                              {"m_Station", new[] {"SubModelNo"}}
                                                                          };
                            break;
                        case (int)StatusCodeTypeEnum.NetworkTypes:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_Node", new[] {"NetTypeNo"}},
                                                                              {"msm_Link", new[] {"NetTypeNo"}},
                                                                              {"msm_Catchment", new[] {"NetTypeNo"}},
                                                                              {"m_Station", new[] {"NetTypeNo"}},
                                                                              {"msm_CurbInlet", new[] {"NetTypeNo"}},
                                                                              {"msm_Orifice", new[] {"NetTypeNo"}},
                                                                              {"msm_Pump", new[] {"NetTypeNo"}},
                                                                              {"msm_Valve", new[] {"NetTypeNo"}},
                                                                              {"msm_Weir", new[] {"NetTypeNo"}}
                                                                          };
                            break;
                    }

                    int convertedInt = -1;
                    // The follow-up command is queued only when newValue parses as an integer
                    // other than -1. An unparsable value or "-1" leaves a group holding just the
                    // base set command.
                    if (Int32.TryParse(newValue, out convertedInt) && convertedInt != -1)
                    {
                        // The command carries the row's old code, the parsed new code and the
                        // table/field map, which is null for unlisted types.
                        UpdateIntFieldsByValue changeOldValueCommand = new UpdateIntFieldsByValue(this, dataRow.StatusCodeNo.Value, convertedInt, otherTablesAndFields);
                        group.Add(changeOldValueCommand);
                    }

                    // The group is returned as a single command, containing the set and possibly
                    // the follow-up.
                    return group;
                }
            }

            // This is the fallback for other columns and for rows that fail the checks above.
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        /// <summary>
        /// Gets the a DBMS specific command for deleting the row identified by the specified muid
        /// </summary>
        /// <param name="muid">The muid of the row to get the delete command for</param>
        /// <returns>A db command instance, or null if no command can be provided (e.g. if NUllable is false for a field)</returns>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID produces no command at all.
            if (string.IsNullOrEmpty(muid))
                return null;
            // The group holds the row's delete followed by, when possible, the update of
            // referencing fields.
            CommandGroup group = new CommandGroup(_dataTables, true);

            // The row is read before the delete command is built, because its type and code decide
            // the follow-up. A missing row gives null here.
            m_StatusCode dataRow = Get(muid) as m_StatusCode;
            // Add the delete command
            Delete deleteCommand = new Delete(this, muid);
            // The delete is queued even when the row could not be found, in which case the group
            // holds only this command.
            group.Add(deleteCommand);

            // Find the otherTables to update int fields in
            Dictionary<string, IEnumerable<string>> otherTablesAndFields = null;
            // The same type-to-table map as in GetSetValueCommand is used here. Unknown rows, rows
            // with no type and unlisted types leave the map null.
            if (dataRow != null && dataRow.StatusCodeTypeNo != null)
                switch (dataRow.StatusCodeTypeNo.Value)
                {
                    case (int) StatusCodeTypeEnum.DataStatus:
                        otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                      {
                                                                          {"msm_Node", new[] {"Element_S"}},
                                                                          {"msm_Link", new[] {"Element_S"}},
                                                                          {"msm_Catchment", new[] {"Element_S"}},
                                                                          {"m_Station", new[] {"Element_S"}},
                                                                          {"msm_CurbInlet", new[] {"Element_S"}},
                                                                          {"msm_Orifice", new[] {"Element_S"}},
                                                                          {"msm_Pump", new[] {"Element_S"}},
                                                                          {"msm_Valve", new[] {"Element_S"}},
                                                                          {"msm_Weir", new[] {"Element_S"}}
                                                                      };
                        break;
                    case (int) StatusCodeTypeEnum.SupplyDemand:
                        otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                      {
                                                                          {"msm_BBoundary", new[] {"LoadCategoryNo"}},
                                                                          {"msm_LoadPoint", new[] {"LoadCategoryNo"}}
                                                                      };
                        break;
                    case (int) StatusCodeTypeEnum.ModelRun:
                        otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                      {
                                                                          {"msm_Node", new[] {"SubModelNo"}},
                                                                          {"m_Station", new[] {"SubModelNo"}}
                                                                      };
                        break;
                    case (int) StatusCodeTypeEnum.NetworkTypes:
                        otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                      {
                                                                          {"msm_Node", new[] {"NetTypeNo"}},
                                                                          {"msm_Link", new[] {"NetTypeNo"}},
                                                                          {"msm_Catchment", new[] {"NetTypeNo"}},
                                                                          {"m_Station", new[] {"NetTypeNo"}},
                                                                          {"msm_CurbInlet", new[] {"NetTypeNo"}},
                                                                          {"msm_Orifice", new[] {"NetTypeNo"}},
                                                                          {"msm_Pump", new[] {"NetTypeNo"}},
                                                                          {"msm_Valve", new[] {"NetTypeNo"}},
                                                                          {"msm_Weir", new[] {"NetTypeNo"}}
                                                                      };
                        break;
                }

            // A follow-up is queued only when the row exists and has a code number.
            if (dataRow != null && dataRow.StatusCodeNo != null)
            {
                // The new value passed is null, unlike in GetSetValueCommand where it is the
                // parsed new code. The old code is taken from the row read before the delete.
                UpdateIntFieldsByValue changeOldValueCommand = new UpdateIntFieldsByValue(this, dataRow.StatusCodeNo.Value, null, otherTablesAndFields);
                group.Add(changeOldValueCommand);
            }

            // The group returned holds the delete and, when one was built, the follow-up command.
            return group;
        }

        /// <summary>
        /// Gets the a DBMS specific command for deleting the rows identified by the specified muids
        /// </summary>
        /// <param name="muids">The muids of the rows to get the delete command for</param>
        /// <returns>A db command instance, or null if no command can be provided (e.g. if NUllable is false for a field in one of the datarows)</returns>
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // All rows are removed by one MultiDelete added first, followed by one
            // reference-update command per row that qualifies.
            CommandGroup group = new CommandGroup(_dataTables, true);
            // The MultiDelete receives the full list as given, including MUIDs that match no row.
            MultiDelete multiDeleteCommand = new MultiDelete(this, muids);
            group.Add(multiDeleteCommand);
            foreach (string muid in muids)
            {
                // Each row is read while building the group. The commands are only constructed
                // here, so the reads come before any queued command runs.
                m_StatusCode dataRow = Get(muid) as m_StatusCode;
                // MUIDs with no row contribute nothing beyond their part of the MultiDelete.
                if(dataRow == null)
                    continue;

                // The map is rebuilt for each row, because rows in one call can belong to
                // different types and so reference different tables.
                Dictionary<string, IEnumerable<string>> otherTablesAndFields = null;
                if (dataRow.StatusCodeTypeNo != null)           
                    switch (dataRow.StatusCodeTypeNo.Value)
                    {
                        case (int) StatusCodeTypeEnum.DataStatus:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_Node", new[] {"Element_S"}},
                                                                              {"msm_Link", new[] {"Element_S"}},
                                                                              {"msm_Catchment", new[] {"Element_S"}},
                                                                              {"m_Station", new[] {"Element_S"}},
                                                                              {"msm_CurbInlet", new[] {"Element_S"}},
                                                                              {"msm_Orifice", new[] {"Element_S"}},
                                                                              {"msm_Pump", new[] {"Element_S"}},
                                                                              {"msm_Valve", new[] {"Element_S"}},
                                                                              {"msm_Weir", new[] {"Element_S"}}
                                                                          };
                            break;
                        case (int) StatusCodeTypeEnum.SupplyDemand:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_BBoundary", new[] {"LoadCategoryNo"}},
                                                                              {"msm_LoadPoint", new[] {"LoadCategoryNo"}}
                                                                          };
                            break;
                        case (int) StatusCodeTypeEnum.ModelRun:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_Node", new[] {"SubModelNo"}},
                                                                              {"m_Station", new[] {"SubModelNo"}}
                                                                          };
                            break;
                        case (int) StatusCodeTypeEnum.NetworkTypes:
                            otherTablesAndFields = new Dictionary<string, IEnumerable<string>>
                                                                          {
                                                                              {"msm_Node", new[] {"NetTypeNo"}},
                                                                              {"msm_Link", new[] {"NetTypeNo"}},
                                                                              {"msm_Catchment", new[] {"NetTypeNo"}},
                                                                              {"m_Station", new[] {"NetTypeNo"}},
                                                                              {"msm_CurbInlet", new[] {"NetTypeNo"}},
                                                                              {"msm_Orifice", new[] {"NetTypeNo"}},
                                                                              {"msm_Pump", new[] {"NetTypeNo"}},
                                                                              {"msm_Valve", new[] {"NetTypeNo"}},
                                                                              {"msm_Weir", new[] {"NetTypeNo"}}
                                                                          };
                            break;
                    }

                // Rows without a code number get no follow-up. The others get one with a null new
                // value, as in GetDeleteCommand.
                if (dataRow.StatusCodeNo != null)
                {
                    UpdateIntFieldsByValue changeOldValueCommand = new UpdateIntFieldsByValue(this, dataRow.StatusCodeNo.Value, null, otherTablesAndFields);
                    group.Add(changeOldValueCommand);
                }
            }

            // An empty list still yields a group holding a single MultiDelete over no MUIDs.
            return group;
        }
        #endregion

    }
}
