/*
 * Identifies a row by table, MUID and AltID for the difference results, with value equality over
 * all three so that rows can be deduplicated in hash sets.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    public class ScenarioDifferenceRow : IScenarioDifferenceRow
    {
        #region Fields

        private readonly string _muid;
        private readonly string _tableName;
        /// <summary>
        /// Settable because the engine rewrites it to the AltID where a deleted row originates.
        /// </summary>
        private int _altId;
        private IMUData _data;

        #endregion

        #region Constructors

        public ScenarioDifferenceRow(string tableName, string muid, int altId)
        {
            _tableName = tableName;
            _muid = muid;
            _altId = altId;
        }

        #endregion

        #region Public Properties & Events

        /// <summary>
        /// The name of the table
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
        }
        /// <summary>
        /// The MUID of the row
        /// </summary>
        public string MUID
        {
            get { return _muid; }
        }
        /// <summary>
        /// The AltID of the row
        /// </summary>
        public int AltId
        {
            get { return _altId; }
            set { _altId = value; }
        }
        /// <summary>
        /// The data of the row
        /// </summary>
        public IMUData Data
        {
            get { return _data; }
            set { _data = value; }
        }

        #endregion

        #region Public Methods

        public override bool Equals(object obj)
        {
            ScenarioDifferenceRow compareItem = obj as ScenarioDifferenceRow;
            if (compareItem == null)
            {
                return false;
            }
            // Matching on AltId as well means the same MUID stored under two alternatives counts
            // as two rows.
            return TableName == compareItem.TableName && MUID == compareItem.MUID && AltId == compareItem.AltId;
        }

        public override int GetHashCode()
        {
            // TableName and MUID must be non-null here, or this throws NullReferenceException.
            // Because AltId feeds the hash, changing it while the row sits in a HashSet or serves
            // as a dictionary key makes the row unfindable there.
            return TableName.GetHashCode() + MUID.GetHashCode() + AltId.GetHashCode();
        }

        #endregion

    }
}
