/*
 * Maps the parent msm_OnGrade table, whose rows hold only a MUID, onto BaseTable and keeps its
 * child rows consistent. Generated MUIDs use the "Capture_" prefix, and CreateRowData stamps each
 * record with the current alternative's AltID. Single and multiple deletes are built as cascade
 * commands that list msm_OnGradeD, linked through CaptureID, as related rows and msm_CurbInlet's
 * CaptureID as a field to validate. Renaming a MUID to an unused value is sent to RenameMuid with
 * both msm_OnGradeD and msm_CurbInlet as related tables; every other edit goes to the base table.
 */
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
    ///  Implementation of BaseTable based on msm_OnGrade Type Class.
    /// </summary>
    /// <seealso cref="LANNOLOR.Amelia.DataModule.Services.DataTables.BaseTable{LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes.msm_OnGrade}" />
    public class MsmOnGradeTable : BaseTable<msm_OnGrade>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MsmOnGradeTable"/> class.
        /// </summary>
        public MsmOnGradeTable()
        {
            _tableName = "msm_OnGrade";
            // MUID is the only built-in column, so each row shows one value before any
            // user-defined columns.
            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID,
                    Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.DefaultColumnCount = _columns.Count;
            // The buffer is sized after the column is added so that later user-defined columns can
            // be counted from DefaultColumnCount.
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
            // Passes "Capture_" to the base overload so generated MUIDs carry that prefix.
            return CreateUniqueMuid("Capture_");
        }
        /// <summary>
        /// Creates a row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        /// <returns>IMUData.</returns>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // A caller-supplied MUID, even an empty one, is kept; only null makes a new one.
            string muid = newMuid ?? CreateUniqueMuid();

            msm_OnGrade newData = new msm_OnGrade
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
            var row = (msm_OnGrade)Get(muid);
            // With no match, the shared buffer is returned unchanged, still holding the previous
            // row's values.
            if (row == null)
                return _currentRow;

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID;

            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        ///<inheritdoc/>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element's type is passed alongside the batch; an empty sequence makes
            // First throw InvalidOperationException.
            return this._dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_OnGrade);
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // A record of another type becomes null through the as cast and is still passed to
            // Insert.
            var data = msmData as msm_OnGrade;

            _dataTables.DataSourceBase.Insert(data, ref command);
        }
        
        ///<inheritdoc/>
        public override IDBCommand GetDeleteCommand(string muid)
        {
            // Null or empty MUIDs yield no command.
            if (string.IsNullOrEmpty(muid))
                return null;

            // Related rows are found in msm_OnGradeD through their CaptureID column.
            var relationTables = new Dictionary<string, IEnumerable<string>>
                                    {
                                        {"msm_OnGradeD", new[] {"CaptureID"}}
                                    };
            // msm_CurbInlet is given only as a table and field to validate, not as a related table
            // for the cascade.
            var structTables = new Dictionary<string, IEnumerable<string>>
                                    {
                                        {"msm_CurbInlet", new[] {"CaptureID"}}
                                    };
            return new DeleteCascade(this, muid, relationTables, relevantTableFieldsToValidate: structTables);
        }


        /// <inheritdoc />
        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // A null or empty list yields no command, so callers must handle a null result.
            if (muids == null || muids.Count == 0)
                return null;

            // The same relation and validation tables as the single delete are used, so both paths
            // treat the child tables the same way.
            var relationTables = new Dictionary<string, IEnumerable<string>>
                                    {
                                        {"msm_OnGradeD", new[] {"CaptureID"}}
                                    };
            var structTables = new Dictionary<string, IEnumerable<string>>
                                    {
                                        {"msm_CurbInlet", new[] {"CaptureID"}}
                                    };
            return new MultiDeleteCascade(this, muids, relationTables, relevantTableFieldsToValidate: structTables);
           
        }

        ///<inheritdoc/>
        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // A null or empty MUID yields no command for any column.
            if (string.IsNullOrEmpty(muid))
                return null;

            switch (column)
            {
                case "MUID":
                    // A rename only goes to RenameMuid when the new value is not already a MUID;
                    // if it is taken, control falls through to the base command.
                    if (!IsMUIDExist(newValue))
                    {
                        // Both msm_OnGradeD and msm_CurbInlet are listed here, so their CaptureID
                        // values are handed to RenameMuid together with the old and new MUID.
                        var relationTables = new Dictionary<string, IEnumerable<string>>
                                    {
                                        {"msm_OnGradeD", new[] {"CaptureID"}},
                                        {"msm_CurbInlet", new[] {"CaptureID"}}
                                    };
                        return new RenameMuid(this, muid, newValue, relationTables);
                    }
                    break;
            }
            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

    }
}
