/*
 * Exposes the msm_SWQPollutant records as a data table. The constructor registers the table with
 * its column collection, defines each column with its label, category and unit item, and sizes a
 * shared row buffer to that layout. CreateRowData builds a new record carrying two configured
 * defaults and the table's current alternative, and the insert overrides hand records to
 * DataSourceBase. GetRow reads a stored record by MUID and writes it into the shared buffer as
 * strings, formatting the numeric values through their column definitions, before the base class
 * adds user-defined column values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    internal class MsmSWQPollutantTable : BaseTable<msm_SWQPollutant>
    {
        #region Constructor
        /// <summary>
        ///     Initializes a new instance of the <see cref="MsmSWQPollutantTable" /> class.
        /// </summary>
        public MsmSWQPollutantTable()
        {
            _tableName = "msm_SWQPollutant";
            // The table is set as the collection's MuTable before any column is added.
            _columns.MuTable = this;
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            // MethodNo is built with the domain form of ColumnDefinition, with isDomain set,
            // editable, and with no domain filter field.
            _columns.Add(
                new ColumnDefinition("MethodNo", Resources.MsmLossParTable_Method, Resources.DataTable_Surface_runoff_pollutants,
                                     DbType.Int32, isDomain: true, isReadOnly: false, domainFilterField: null));
            _columns.Add(new ColumnDefinition("CatchmentID", Resources.Catchment_ID, Resources.DataTable_Surface_runoff_pollutants, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ComponentID", Resources.MsmSWQPollutant_ComponentID, Resources.DataTable_Surface_runoff_pollutants, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("SRCConc", Resources.MsmSWQPollutant_SRCConc, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("FRCConc", Resources.MsmSWQPollutant_FRCConc, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TOTConc", Resources.MsmSWQPollutant_TOTConc, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("SRCDataSetID", Resources.MsmSWQPollutant_SRCDataSetID, Resources.DataTable_Surface_runoff_pollutants, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("FRCDataSetID", Resources.MsmSWQPollutant_FRCDataSetID, Resources.DataTable_Surface_runoff_pollutants, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("TOTDataSetID", Resources.MsmSWQPollutant_TOTDataSetID, Resources.DataTable_Surface_runoff_pollutants, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("K", Resources.MsmSWQPollutant_K, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("ADWPini", Resources.MsmSWQPollutant_ADWPini, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIAntecedentDryWeatherPeriod, false, false, false, false));
            _columns.Add(new ColumnDefinition("ADWPmin", Resources.MsmSWQPollutant_ADWPmin, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIAntecedentDryWeatherPeriod, false, false, false, false));
            _columns.Add(new ColumnDefinition("Exponent", Resources.Exponent, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            // Only ADWPini, ADWPmin and EventThreshold carry a specific unit item; the other value
            // columns use eumIItemUndefined.
            _columns.Add(new ColumnDefinition("EventThreshold", Resources.MsmSWQPollutant_EventThreshold, Resources.DataTable_Surface_runoff_pollutants, DbType.Double, eumItem.eumIDischarge, false, false, false, false));

            // Both the default column count and the buffer length come from the columns added
            // above, so a new built-in column belongs before these lines or it gets no slot in the
            // buffer.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }


        public override string Description
        {
            // Description and TableDisplayName return the same resource text.
            get { return Resources.DataTable_Surface_runoff_pollutants; }
        }

        public override string TableDisplayName
        {
            get { return Resources.DataTable_Surface_runoff_pollutants; }
        }

        #endregion

        #region Overridden Methods
        /// <summary>
        /// The multi insert specific.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="IDbCommand"/>.
        /// </returns>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // First() throws InvalidOperationException when the sequence is empty. The first
            // element is cast with as and passed along with the whole sequence.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_SWQPollutant);
        }

        /// <summary>
        /// The insert specific.
        /// </summary>
        /// <param name="msmData">
        /// The msm data.
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as cast yields null for any other record type, and that null is still passed on
            // to Insert.
            var rainfallData = msmData as msm_SWQPollutant;
            _dataTables.DataSourceBase.Insert(rainfallData, ref command);
        }

        /// <summary>
        /// The create unique muid.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string CreateUniqueMuid()
        {
            // The prefix is passed to the base generator, which builds a MUID for this table from
            // it.
            return CreateUniqueMuid("SWQ_Pollutant_");
        }

        /// <summary>
        /// The create row data.
        /// </summary>
        /// <param name="newMuid">
        /// The new muid.
        /// </param>
        /// <returns>
        /// The <see cref="IMUData"/>.
        /// </returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only ADWPmin and ADWPini get configured defaults. The method, catchment, component,
            // concentrations, dataset IDs, K, Exponent and EventThreshold stay at their type
            // defaults until edited. AltID binds the record to the alternative currently active
            // for this table.
            string muid = newMuid ?? CreateUniqueMuid();
            var defaultRowData = new msm_SWQPollutant
                {
                    MUID = muid, 
                    ADWPmin = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ADWPmin"), 
                    ADWPini = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ADWPini"),
                    AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
                };
            return defaultRowData;
        }

        /// <summary>
        /// The get row.
        /// </summary>
        /// <param name="muid">
        /// The muid.
        /// </param>
        /// <returns>
        /// The <see cref="IRowData"/>.
        /// </returns>
        public override IRowData GetRow(string muid)
        {
            var bcData = Get(muid) as msm_SWQPollutant;
            // For an unknown MUID the buffer is returned unchanged, so it still holds the row
            // written by the previous call.
            if (bcData == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = bcData.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = bcData.MUID;
            // Convert.ToString turns a null MethodNo into an empty string, and a value such as 2
            // into "2".
            _currentRow.Data[_columns.GetIndex("MethodNo")] = Convert.ToString(bcData.MethodNo);
            // The string columns are copied as stored. Slots come from GetIndex, so the write
            // order does not have to follow the layout, where CatchmentID comes before
            // ComponentID.
            _currentRow.Data[_columns.GetIndex("ComponentID")] = bcData.ComponentID;
            _currentRow.Data[_columns.GetIndex("CatchmentID")] = bcData.CatchmentID;
            // Each numeric value is turned into its display string by its own column definition,
            // in the user's unit for that column's unit item.
            _currentRow.Data[_columns.GetIndex("SRCConc")] = _columns["SRCConc"].GetValueInUserUnitAsString(bcData.SRCConc);
            _currentRow.Data[_columns.GetIndex("FRCConc")] = _columns["FRCConc"].GetValueInUserUnitAsString(bcData.FRCConc);
            _currentRow.Data[_columns.GetIndex("TOTConc")] = _columns["TOTConc"].GetValueInUserUnitAsString(bcData.TOTConc);
            _currentRow.Data[_columns.GetIndex("SRCDataSetID")] = bcData.SRCDataSetID;
            _currentRow.Data[_columns.GetIndex("FRCDataSetID")] = bcData.FRCDataSetID;
            _currentRow.Data[_columns.GetIndex("TOTDataSetID")] = bcData.TOTDataSetID;
            _currentRow.Data[_columns.GetIndex("K")] = _columns["K"].GetValueInUserUnitAsString(bcData.K);
            _currentRow.Data[_columns.GetIndex("ADWPini")] = _columns["ADWPini"].GetValueInUserUnitAsString(bcData.ADWPini);
            _currentRow.Data[_columns.GetIndex("ADWPmin")] = _columns["ADWPmin"].GetValueInUserUnitAsString(bcData.ADWPmin);
            _currentRow.Data[_columns.GetIndex("Exponent")] = _columns["Exponent"].GetValueInUserUnitAsString(bcData.Exponent);
            _currentRow.Data[_columns.GetIndex("EventThreshold")] = _columns["EventThreshold"].GetValueInUserUnitAsString(bcData.EventThreshold);

            // The base method fills in the values of user-defined columns, and its result is what
            // the caller receives.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
        #endregion Overridden Methods
    }
}
