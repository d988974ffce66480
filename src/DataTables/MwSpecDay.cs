using System;
using System.Collections.Generic;
using System.Data;

using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface;

using Microsoft.Practices.ObjectBuilder;

using Npgsql;
using NpgsqlTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Table of special calendar days, each holding a pattern ID, a description and a start and end
    /// date.
    /// </summary>
    public class MwSpecDay: BaseTable<mw_SpecDay>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MwSpecDay" /> class.
        /// </summary>
        public MwSpecDay()
        {
            _tableName = "mw_specday";
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("PatternId", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String));
            _columns.Add(new ColumnDefinition("Description", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.String));
            // Startdate and Enddate reuse the description resources for their caption and group.
            _columns.Add(new ColumnDefinition("Startdate", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.DateTime));
            _columns.Add(new ColumnDefinition("Enddate", Properties.Resources.DataTable_Description, Properties.Resources.DataTable_Description, DbType.DateTime));
        }

        /// <summary>
        /// Insert the specific part of the SQL, if the table has any extra parameters
        /// </summary>
        /// <param name="msmData">The msm data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific( IMUData msmData, ref IDbCommand command )
        {
        }

        /// <summary>
        /// Insert the specific part of the SQL, if the table has any extra parameters
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        protected override IDbCommand MultiInsertSpecific( IEnumerable<IMUData> data )
        {
            return null;
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("SpecDay_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID is used as given; only a null one gets a generated "SpecDay_"
            // MUID.
            string muid = newMuid ?? CreateUniqueMuid();
            // The new row is an mw_SpecDay, tagged with the alternative
            // that is current for this table.
            return new mw_SpecDay { MUID = muid, AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID};
        }
         /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid">MUID</param>
        /// <returns></returns>
        public override IRowData GetRow(string muid)
        {
            mw_SpecDay mw_s = (mw_SpecDay)this.Get(muid);
            // An unknown MUID leaves _currentRow unchanged, so the caller gets whatever row was
            // last filled.
            if (mw_s == null)
            {
                //We don't need to update "_currentRow" because it's no change.
                return _currentRow;
            }

            _currentRow.MUID = mw_s.MUID;

            int fieldIndex;

            fieldIndex = this._columns.GetIndex("MUID");
            _currentRow.Data[fieldIndex] = mw_s.MUID;

            fieldIndex = this._columns.GetIndex("PatternId");
            _currentRow.Data[fieldIndex] = mw_s.PatternId;

            fieldIndex = this._columns.GetIndex("Startdate");
            // Dates are shown with ToString in the current culture, not converted to user units.
            _currentRow.Data[fieldIndex] = mw_s.StartDate.ToString();

            fieldIndex = this._columns.GetIndex("Enddate");
            _currentRow.Data[fieldIndex] = mw_s.EndDate.ToString();

            fieldIndex = this._columns.GetIndex("Description");
            _currentRow.Data[fieldIndex] = mw_s.Description;

            // User-defined columns are filled after the fixed ones into the same shared row
            // buffer.
            return this.FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
