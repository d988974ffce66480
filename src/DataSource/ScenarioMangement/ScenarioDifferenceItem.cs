/*
 * Holds one recorded field change, identified by table, MUID, field name and the AltID that
 * recorded it, plus the compared values. The engine loads these once and mutates the same
 * instances on every comparison, filling in the values and ParentAlternative. Results from an
 * earlier comparison therefore persist until they are overwritten.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataTables.ScenarioMangement;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.ScenarioMangement
{
    public class ScenarioDifferenceItem : IScenarioDifferenceItem
    {
        #region Fields

        private string _muid;
        private string _tableName;
        private string _fieldName;
        private int _altid;
        /// <summary>
        /// Set by the engine to where this item's chain meets the other compared chain;
        /// GetDbValueInParentAlternative reads the other side's value from it.
        /// </summary>
        private Alternative _parentAlternative;
        private object _valueInScenario1;
        private object _valueInScenario2;

        #endregion

        #region Public Properties & Events

        public string MUID
        {
            get { return _muid; }
            set { _muid = value; }
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public int Altid
        {
            get { return _altid; }
            set { _altid = value; }
        }

        public object ValueInScenario1
        {
            get { return _valueInScenario1; }
            set { _valueInScenario1 = value; }
        }

        public object ValueInScenario2
        {
            get { return _valueInScenario2; }
            set { _valueInScenario2 = value; }
        }

        public Alternative ParentAlternative
        {
            get { return _parentAlternative; }
            set { _parentAlternative = value; }
        }

        #endregion
    }
}
