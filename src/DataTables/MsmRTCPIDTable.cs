/*
 * Manages a table of PID parameter records, each with an identifier, a proportional factor,
 * integration and derivation times and three alpha coefficients. The constructor registers the
 * column definitions and sizes a single reusable row buffer to match. GetRow later fills that
 * buffer by looking up each column's index by name and converting the numeric values to strings in
 * the user's units. CreateRowData builds a new record from configured per-column defaults, tagged
 * with the current alternative's AltID. The insert overrides pass typed records on to the data
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents;
using System.Data;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Services.Subscription.SubscribeTable;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// MsmRTCPIDTable
    /// </summary>
    public class MsmRTCPIDTable : BaseTable<msm_RTCPID>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MsmRTCPIDTable()
        {
            // The table name is the key for the per-column default lookups in CreateRowData and
            // for the current-alternative lookup, so it must stay in step with those.
            _tableName = "msm_RTCPID";

            // The order of these Add calls sets each column's position, which GetRow finds again
            // by name. ITime and DTime are given a duration unit item and PFactor a
            // non-dimensional one, which GetValueInUserUnitAsString uses when GetRow formats them;
            // the alphas carry no unit item.
            _columns.Add(new ColumnDefinition("MUID", Properties.Resources.DataTable_ID, Properties.Resources.DataTable_Identification, DbType.String, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("PFactor", Properties.Resources.MsmRTCPIDTable_Proportionality, Properties.Resources.Parameters, DbType.Double, eumItem.eumINonDimFactor, false, false, false, false));
            _columns.Add(new ColumnDefinition("ITime", Properties.Resources.MsmRTCPIDTable_Integration, Properties.Resources.Parameters, DbType.Double, eumItem.eumIDuration, false, false, false, false));
            _columns.Add(new ColumnDefinition("DTime", Properties.Resources.MsmRTCPIDTable_Derivation, Properties.Resources.Parameters, DbType.Double, eumItem.eumIDuration, false, false, false, false));
            _columns.Add(new ColumnDefinition("Alpha1", Properties.Resources.MsmRTCPIDTable_Alpha1, Properties.Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Alpha2", Properties.Resources.MsmRTCPIDTable_Alpha2, Properties.Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));
            _columns.Add(new ColumnDefinition("Alpha3", Properties.Resources.MsmRTCPIDTable_Alpha3D, Properties.Resources.Parameters, DbType.Double, eumItem.eumIItemUndefined, false, false, false, false));

            // Records how many columns are defined here, counted before any later additions to the
            // collection.
            _columns.DefaultColumnCount = _columns.Count;
            // One string slot per column; GetRow overwrites and returns this same array on every
            // call, so a row kept by a caller changes on the next lookup.
            _currentRow.Data = new string[_columns.Count];
        }

        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get { return Properties.Resources.MsmRTCPIDTableDescription; }
        }

        /// <summary>
        /// The table display name
        /// </summary>
        public override string TableDisplayName
        {
            get { return Properties.Resources.RTCPIDTableDisplayName; }
        }

        /// <summary>
        /// Inserts the specific.
        /// </summary>
        /// <param name="msmData">The MSM data.</param>
        /// <param name="command">The command.</param>
        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            // The as cast gives the compiler the msm_RTCPID type, so it picks the matching Insert
            // overload.
            msm_RTCPID xData = msmData as msm_RTCPID;
            _dataTables.DataSourceBase.Insert(xData, ref command);
        }

        /// <summary>
        /// Creates a command inserting several rows.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element only steers the typed MultiInsert overload; First throws on an
            // empty sequence, so callers must pass at least one row.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_RTCPID);
        }

        /// <summary>
        /// Create a new unique muid.
        /// </summary>
        public override string CreateUniqueMuid()
        {
            // New identifiers are built by the base method from the "RTCPID_" prefix.
            return CreateUniqueMuid("RTCPID_");
        }

        /// <summary>
        /// Creates the row data.
        /// </summary>
        /// <param name="newMuid">The new muid.</param>
        public override IMUData CreateRowData(string newMuid = null)
        {
            // Only null triggers generation; a caller-supplied value, even an empty string, is
            // used as given.
            var _newMuid = newMuid ?? CreateUniqueMuid();

            // AltID links the record to the alternative currently active for this table, and each
            // parameter takes its configured default, looked up by table and column name.
            var data = new msm_RTCPID { MUID = _newMuid, AltID = _dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                PFactor = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "PFactor"),
                ITime = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "ITime"),
                DTime = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "DTime"),
                Alpha1 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Alpha1"),
                Alpha2 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Alpha2"),
                Alpha3 = AmeliaDefaultValues.GetDefaultValueDouble(_tableName, "Alpha3")
            };
            return data;
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns>IRowData.</returns>
        public override IRowData GetRow(string muid)
        {
            msm_RTCPID data = (msm_RTCPID)Get(muid);
            // For an unknown MUID the buffer is returned untouched, so it still holds the previous
            // row's values, or nulls if none was read yet.
            if (data == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = data.MUID;

            // Indices are resolved by name, so reordering the constructor's Add calls does not
            // misplace values here.
            int index = _columns.GetIndex("MUID");
            _currentRow.Data[index] = data.MUID;

            index = _columns.GetIndex("PFactor");
            // Doubles are converted to the user's display unit before being stored as strings.
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.PFactor);

            index = _columns.GetIndex("ITime");
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.ITime);

            index = _columns.GetIndex("DTime");
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.DTime);

            index = _columns.GetIndex("Alpha1");
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.Alpha1);

            index = _columns.GetIndex("Alpha2");
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.Alpha2);

            index = _columns.GetIndex("Alpha3");
            _currentRow.Data[index] = (_columns[index] as ColumnDefinition).GetValueInUserUnitAsString(data.Alpha3);

            // The base class fills any user-defined columns after the built-in ones.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }
    }
}
