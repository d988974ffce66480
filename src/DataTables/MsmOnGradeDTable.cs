/*
 * Maps rows of the msm_OnGradeD table, each tied to a parent capture through CaptureID and ordered
 * by Sqn, onto the generic BaseTable machinery. The constructor fixes the column layout that
 * GetRow fills by name into one reused row buffer. New records get a MUID and the current
 * alternative's AltID from CreateRowData, and GetInsertCommand builds on that. Insert, delete and
 * Sqn edits go out as command objects that are given the CaptureID and Sqn column names, while
 * other edits and persistence go through the base table and the data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    ///  Implementation of BaseTable based on msm_OnGradeD Type Class. 
    /// </summary>
    /// <seealso cref="LANNOLOR.Amelia.DataModule.Services.DataTables.BaseTable{LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.msm_OnGradeD}" />
    /// <seealso cref="LANNOLOR.Amelia.DataModule.Interface.Services.IMSMSecondTable" />
    /// <seealso cref="LANNOLOR.Amelia.DataModule.Interface.Services.IMUTable" />
    public class MsmOnGradeDTable : BaseTable<msm_OnGradeD>, IMSMSecondTable, IMUTable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmOnGradeDTable"/> class.
        /// </summary>
        public MsmOnGradeDTable()
        {
            _tableName = "msm_OnGradeD";
            // The first three columns use the short constructor overload, while QQRelationID and
            // Slope also carry display resources and a unit item; the order of these Add calls
            // sets each column's index in the row data array.
            _columns.Add(new ColumnDefinition("MUID", DbType.String, true));
            _columns.Add(new ColumnDefinition("CaptureID", DbType.String, true)); 
            _columns.Add(new ColumnDefinition("Sqn", DbType.String, true));
            _columns.Add(new ColumnDefinition("QQRelationID", Resources.MsmOnGradeTable_QQID, 
                Resources.DataTable_Misc, DbType.String, eumItem.eumIItemUndefined, false, false, false, false ));
            _columns.Add(new ColumnDefinition("Slope", Resources.MsmOnGradeTable_Slope,
                Resources.DataTable_Misc, DbType.Double, (eumItem)100516, false, false, false, false));
            // DefaultColumnCount records how many columns are built in, before any user-defined
            // ones are appended.
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer must be sized after every built-in column is added; an array allocated
            // earlier would be too short for the later GetIndex writes in GetRow.
            _currentRow.Data = new string[_columns.Count];
        }
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.OnGradeDTableDisplayName; }
        }
        ///<inheritdoc/>
        public override string TableDisplayName
        {
            get { return Resources.OnGradeDTableDisplayName; }
        }
        /// <summary>
        /// Creates a unique MUID
        /// </summary>
        /// <returns>System.String.</returns>
        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid(string.Empty);
        }
        /// <summary>
        /// Creates a row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns>IMUData.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation; an empty string passed in is kept as the MUID.
            string muid = newMuid ?? CreateUniqueMuid();

            // AltID is taken from the scenario manager's current alternative for _tableName, so
            // the constructor must already have set the table name.
            msm_OnGradeD newData = new msm_OnGradeD
            {
                MUID = muid,
                AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID
            };
            return newData;
        }
        /// <summary>
        /// Check whether validation required when save the data to database
        /// </summary>
        /// <returns>true or false.</returns>
        protected override bool ValidationRequired()
        {
            return false;
        }
        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData.</returns>
        public override IRowData GetRow(string muid)
        {
            // When no record matches, the shared buffer is handed back as it is, still holding
            // whatever the last successful call wrote.
            var row = (msm_OnGradeD)Get(muid);
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;
            _currentRow.Data[_columns.GetIndex("CaptureID")] = row.CaptureID;
            _currentRow.Data[_columns.GetIndex("Sqn")] = row.Sqn.ToString();
            _currentRow.Data[_columns.GetIndex("QQRelationID")] = row.QQRelationID;
            // Slope is stored as a double and shown through the column's user-unit conversion,
            // with 4 passed as the formatting argument.
            _currentRow.Data[_columns.GetIndex("Slope")] = _columns["Slope"].GetValueInUserUnitAsString(row.Slope, 4);

            // Built-in values are written first so the base method can add values for the
            // user-defined columns after them.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        ///<inheritdoc/>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The whole batch is passed along with its first element cast to msm_OnGradeD; First
            // throws InvalidOperationException on an empty sequence.
            return this._dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_OnGradeD);
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as cast yields null for any other record type, and that null is passed on to
            // Insert.
            var data = msmData as msm_OnGradeD;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }

        ///<inheritdoc/>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID produces no command rather than a delete.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Deletion is handed to SqnDelete together with the CaptureID and Sqn column names.
            return new SqnDelete(this, muid, "CaptureID", "Sqn");
        }

        ///<inheritdoc/>
        public override IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            // No MUID is passed, so a fresh one is always generated here; a null from the cast
            // yields no command.
            var newData = CreateRowData() as msm_OnGradeD;
            if (newData == null)
                return null;

            // The caller receives the new MUID through the ref parameter before the supplied field
            // values are applied to the record.
            newMuid = newData.MUID;
            SetFieldsData(newData, fields);

            return new SqnInsert(this, newData, "CaptureID", "Sqn");
        }

        ///<inheritdoc/>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Sqn edits take their own path: null stays null, "7" becomes 7, and a non-numeric or
            // empty string throws FormatException from Convert.ToInt32.
            if (column == "Sqn")
                return new SetValueSqn(this, muid, column, newValue == null ? (int?)(null) : Convert.ToInt32(newValue));

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }
    }
}
