/*
 * Describes the mw_ppatternd table as 26 read-only columns and turns one stored mw_PPattern record
 * into a row of display strings. The constructor registers the columns once. GetRow later finds
 * each one by name, so a value's position in the row follows the order of registration, not the
 * order of assignment. New records get a generated MUID and the AltID of the current alternative,
 * and neither insert hook adds anything table-specific. GetRow refills and returns the same
 * _currentRow object on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using Convert = System.Convert;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Binds BaseTable to mw_PPattern, so records returned by Get can be cast to that type in
    /// GetRow.
    /// </summary>
    public class MwPPatternTable : BaseTable<mw_PPattern>
    {
        public MwPPatternTable()
        {
            // _tableName is also the key passed to the scenario manager in CreateRowData, so
            // changing it changes which alternative new rows are assigned to.
            _tableName = "mw_ppatternd";
            // MUID alone uses the ID and Identification resource texts; every other column reuses
            // the Description text for both labels.
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, isReadOnly: true));
            _columns.Add(new ColumnDefinition("UseAbsDateTime", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Int32, isReadOnly: true));
            _columns.Add(new ColumnDefinition("StartTime", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("Duration", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("TypeNo", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Int32, isReadOnly: true));
            _columns.Add(new ColumnDefinition("Category", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, isReadOnly: true));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String, isReadOnly: true));
            // Seven day columns, MonF to SunF, then twelve month columns, JanF to DecF, follow,
            // all as doubles.
            _columns.Add(new ColumnDefinition("MonF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("TueF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("WedF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("ThuF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("FriF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("SatF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("SunF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("JanF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("FebF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("MarF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("AprF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("MayF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("JunF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("JulF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("AugF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("SepF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("OctF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("NovF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
            _columns.Add(new ColumnDefinition("DecF", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.Double, isReadOnly: true));
        }

        /// <summary>
        /// Adds no table-specific work to the insert command; the ref command is left as the base
        /// built it.
        /// </summary>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            return;
        }

        /// <summary>
        /// Returns null, so this table supplies no multi-insert command of its own.
        /// </summary>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            return null;
        }

        public override string CreateUniqueMuid()
        {
            // Generated MUIDs start with the PPattern_ prefix, which is passed to the base
            // overload.
            return CreateUniqueMuid("PPattern_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A supplied MUID is used as given, even if it is empty; only null triggers
            // generation.
            var muid = newMuid ?? CreateUniqueMuid();
            // Only MUID and AltID are set, with AltID taken from the current alternative for
            // mw_ppatternd; every other field keeps the default of mw_PPattern.
            return new mw_PPattern
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
            };
        }
        /// <summary>
        /// Fills the shared _currentRow from the stored record and returns it once the user-defined
        /// columns have been added.
        /// </summary>
        public override IRowData GetRow(string muid)
        {
            var msmPPattern = (mw_PPattern)Get(muid);
            if (msmPPattern == null)
            {
                // When no record matches, _currentRow comes back untouched, so it still holds
                // whatever the previous call wrote into it.
                return _currentRow;
            }
            _currentRow.MUID = msmPPattern.MUID;
            // Each value is placed by looking up its column name, so the alphabetical order of
            // these assignments need not match the constructor's order. _currentRow.Data must
            // already have a slot for every index returned here.
            var index = _columns.GetIndex("MUID"); ;
            _currentRow.Data[index] = msmPPattern.MUID;
            index = _columns.GetIndex("UseAbsDateTime");
            _currentRow.Data[index] = msmPPattern.UseAbsDateTime.ToString();
            index = _columns.GetIndex("AprF");; 
            _currentRow.Data[index] = msmPPattern.AprF.ToString();
            index = _columns.GetIndex("AugF");
            _currentRow.Data[index] = msmPPattern.AugF.ToString();
            index = _columns.GetIndex("Category");;
            _currentRow.Data[index] = msmPPattern.Category.ToString();
            index = _columns.GetIndex("DecF");
            _currentRow.Data[index] = msmPPattern.DecF.ToString();
            index = _columns.GetIndex("Description");
            _currentRow.Data[index] = msmPPattern.Description.ToString();
            index = _columns.GetIndex("Duration");
            // Numeric fields use plain ToString, so their text follows the current culture's
            // number format rather than an invariant one.
            _currentRow.Data[index] = msmPPattern.Duration.ToString();
            index = _columns.GetIndex("FebF");
            _currentRow.Data[index] = msmPPattern.FebF.ToString();
            index = _columns.GetIndex("FriF");
            _currentRow.Data[index] = msmPPattern.FriF.ToString();
            index = _columns.GetIndex("JanF");
            _currentRow.Data[index] = msmPPattern.JanF.ToString();
            index = _columns.GetIndex("JulF");
            _currentRow.Data[index] = msmPPattern.JulF.ToString();
            index = _columns.GetIndex("JunF");
            _currentRow.Data[index] = msmPPattern.JunF.ToString();
            index = _columns.GetIndex("MarF");
            _currentRow.Data[index] = msmPPattern.MarF.ToString();
            index = _columns.GetIndex("MayF");
            _currentRow.Data[index] = msmPPattern.MayF.ToString();
            index = _columns.GetIndex("MonF");
            _currentRow.Data[index] = msmPPattern.MonF.ToString();
            index = _columns.GetIndex("NovF");
            _currentRow.Data[index] = msmPPattern.NovF.ToString();
            index = _columns.GetIndex("OctF");
            _currentRow.Data[index] = msmPPattern.OctF.ToString();
            index = _columns.GetIndex("SatF");
            _currentRow.Data[index] = msmPPattern.SatF.ToString();
            index = _columns.GetIndex("SepF");
            _currentRow.Data[index] = msmPPattern.SepF.ToString();
            index = _columns.GetIndex("SunF");
            _currentRow.Data[index] = msmPPattern.SunF.ToString();
            index = _columns.GetIndex("ThuF");
            _currentRow.Data[index] = msmPPattern.ThuF.ToString();
            index = _columns.GetIndex("TueF");
            _currentRow.Data[index] = msmPPattern.TueF.ToString();
            index = _columns.GetIndex("TypeNo");
            _currentRow.Data[index] = msmPPattern.TypeNo.ToString();
            index = _columns.GetIndex("StartTime");
            _currentRow.Data[index] = msmPPattern.StartTime.ToString();
            index = _columns.GetIndex("WedF");
            // WedF is the last of the 26 registered columns to be written; every column added in
            // the constructor gets a value before user-defined columns are handled.
            _currentRow.Data[index] = msmPPattern.WedF.ToString();

            //Fill values for user defined columns
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

    }
}
