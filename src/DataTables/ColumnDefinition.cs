using System;
using System.Data;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Math.Expression;
using System.Reflection;
using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Describes one table column: its storage type, display header and category, unit conversion
    /// data, domain or drop-down source, and an optional derived expression.
    /// </summary>
    public class ColumnDefinition : IColumnDefinition
    {
        public const int DigitalAfterDecimal = 4;
        private readonly string _field;
        private readonly string _domainFilterField;
        private readonly eumItem _eumItem;
        private readonly DbType _dbType;
        private readonly int _statusCodeType;
        private readonly bool _isDomain;
        private readonly bool _isDropDownList;
        private readonly bool _isReadOnly;
        private readonly bool _isUserDefined;
        private readonly bool _isDerived;
        private readonly bool _isHiddenColumn;
        private readonly int _userUnitKey;
        private readonly int _sIunitKey;
        private readonly string _userUnitDescription;
        private readonly string _eumTypeDesc;
        private readonly string _category;
        private readonly string _dropDownSourceTable;
        private readonly string _dropDownSourceField;
        private string _header;

        private string _dynamicEumTypeControlTable;
        private string _dynamicEumTypeControlField;
        private Dictionary<int, EumTypeInfo> _dynamicEumTypes;

        private MathExpression _mathExpression;

        private ColumnDefinitions _columns;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition" /> class.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dbType">Type of the database.</param>
        /// <param name="isHiddenColumn">if set to <c>true</c> [is hidden column].</param>
        public ColumnDefinition(string field, DbType dbType, bool isHiddenColumn = true)
        {
            _header = string.Empty;
            // Field, header and category names are interned because the same names recur across
            // many column definitions.
            _field = string.Intern(field);
            _category = Properties.Resources.DataTable_Identification;
            _mathExpression = null;
            _eumItem = eumItem.eumIItemUndefined;
            _dbType = dbType;
            _statusCodeType = -1;
            _isDomain = false;
            _isDropDownList = false;
            _isReadOnly = false;
            _isDerived = false;
            _isUserDefined = false;
            _isHiddenColumn = isHiddenColumn;
            MaxCharNum = 40;
            _domainFilterField = null;
            _dropDownSourceTable = null;
            _dropDownSourceField = null;
            _dynamicEumTypeControlTable = null;
            _dynamicEumTypeControlField = null;
            _dynamicEumTypes = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition" /> class.
        /// By default Nullable is false
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="header">The header.</param>
        /// <param name="category">The category.</param>
        /// <param name="statusCodeType">Type of the status code.</param>
        public ColumnDefinition(string field, string header, string category, int statusCodeType)
        {
            _header = string.Intern(header);
            _field = string.Intern(field);
            _category = string.Intern(category);
            _mathExpression = null;
            _eumItem = eumItem.eumIItemUndefined;
            _dbType = DbType.Int32;
            _statusCodeType = statusCodeType;
            _isDomain = false;
            _isDropDownList = false;
            _isReadOnly = false;
            _isDerived = false;
            _isUserDefined = false;
            _isHiddenColumn = false;
            MaxCharNum = 40;
            _domainFilterField = null;
            _dropDownSourceTable = null;
            _dropDownSourceField = null;
            _dynamicEumTypeControlTable = null;
            _dynamicEumTypeControlField = null;
            _dynamicEumTypes = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition"/> class.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="header">The header.</param>
        /// <param name="category">The category.</param>
        /// <param name="dbType">Type of the database.</param>
        /// <param name="isDomain">if set to <c>true</c> [is domain].</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="domainFilterField">The domain filter field.</param>
        public ColumnDefinition(string field, string header, string category, DbType dbType, bool isDomain, bool isReadOnly = false, string domainFilterField = null)
        {
            _header = string.Intern(header);
            _field = string.Intern(field);
            _category = string.Intern(category);
            _mathExpression = null;
            // A domain column gets the domain EUM item, so the unit lookups below also run for it.
            _eumItem = isDomain ? eumItem.eumIDomain : eumItem.eumIItemUndefined;
            _dbType = dbType;
            _statusCodeType = -1;
            _isDomain = isDomain;
            _isDropDownList = false;
            _isReadOnly = isReadOnly;
            _isDerived = false;
            _isUserDefined = false;
            _isHiddenColumn = false;
            MaxCharNum = 40;
            _domainFilterField = domainFilterField;
            _dropDownSourceTable = null;
            _dropDownSourceField = null;
            _dynamicEumTypeControlTable = null;
            _dynamicEumTypeControlField = null;
            _dynamicEumTypes = null;
            // User unit, SI unit and type description are resolved once here; any failed lookup
            // throws, so a column with a defined item never holds half its unit data.
            if (_eumItem != eumItem.eumIItemUndefined)
            {
                EUMWrapper.eumGetItemUserUnit((int)_eumItem, out _userUnitKey);

                bool status;
                status = EUMWrapper.eumGetUnitAbbreviation(_userUnitKey, out _userUnitDescription);
                if (!status) throw new Exception("eumGetUnitAbbreviation failed");

                string sIunitDescription;
                // Entry 1 of the item's unit sequence is taken as the SI unit that stored values
                // are kept in.
                status = EUMWrapper.eumGetItemUnitSeq((int)_eumItem, 1, out _sIunitKey, out sIunitDescription);
                if (!status) throw new Exception("eumGetItemUnitSeq failed");

                status = EUMWrapper.eumGetItemTypeKey((int)_eumItem, out _eumTypeDesc);
                if (!status) throw new Exception("eumGetItemTypeKey failed");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition"/> class.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="header">The header.</param>
        /// <param name="category">The category.</param>
        /// <param name="dbType">Type of the database.</param>
        /// <param name="eumItem">The eum item.</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="isDerived">if set to <c>true</c> [is derived].</param>
        /// <param name="isUserDefined">if set to <c>true</c> [is user defined].</param>
        /// <param name="isHidden">if set to <c>true</c> [is hidden].</param>
        public ColumnDefinition(string field, string header, string category, DbType dbType, eumItem eumItem = eumItem.eumIItemUndefined, bool isReadOnly = false, bool isDerived = false, bool isUserDefined = false, bool isHidden = false)
        {
            _header = string.Intern(header);
            _field = string.Intern(field);
            _category = string.Intern(category);
            _mathExpression = null;
            _eumItem = eumItem;
            _dbType = dbType;
            _statusCodeType = -1;
            MaxCharNum = 40;
            _isDomain = false;
            _isDropDownList = false;
            _isReadOnly = isReadOnly;
            _isDerived = isDerived;
            _isUserDefined = isUserDefined;
            _isHiddenColumn = isHidden;
            _domainFilterField = null;
            _dropDownSourceTable = null;
            _dropDownSourceField = null;
            _dynamicEumTypeControlTable = null;
            _dynamicEumTypeControlField = null;
            _dynamicEumTypes = null;

            if (eumItem != eumItem.eumIItemUndefined)
            {
                EUMWrapper.eumGetItemUserUnit((int)eumItem, out _userUnitKey);

                bool status;
                status = EUMWrapper.eumGetUnitAbbreviation(_userUnitKey, out _userUnitDescription);
                if (!status) throw new Exception("eumGetUnitAbbreviation failed");

                string sIunitDescription;
                status = EUMWrapper.eumGetItemUnitSeq((int)eumItem, 1, out _sIunitKey, out sIunitDescription);
                if (!status) throw new Exception("eumGetItemUnitSeq failed");

                status = EUMWrapper.eumGetItemTypeKey((int)eumItem, out _eumTypeDesc);
                if (!status) throw new Exception("eumGetItemTypeKey failed");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition"/> class.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="header">The header.</param>
        /// <param name="category">The category.</param>
        /// <param name="dbType">Type of the database.</param>
        /// <param name="maxCharNum">The maximum character num.</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="isUserDefined">if set to <c>true</c> [is user defined].</param>
        /// <param name="expression">The expression.</param>
        public ColumnDefinition(string field, string header, string category, DbType dbType, int? maxCharNum, bool isReadOnly = false, bool isUserDefined = false, string expression = null)
        {
            _header = string.Intern(header);
            _field = string.Intern(field);
            _category = string.Intern(category);
            _mathExpression = null;
            _eumItem = eumItem.eumIItemUndefined;
            _dbType = dbType;
            _statusCodeType = -1;
            MaxCharNum = maxCharNum;
            _isDomain = false;
            _isDropDownList = false;
            _isReadOnly = isReadOnly;
            _isDerived = false;
            _isUserDefined = isUserDefined;
            _isHiddenColumn = false;
            _domainFilterField = null;
            _dropDownSourceTable = null;
            _dropDownSourceField = null;
            _dynamicEumTypeControlTable = null;
            _dynamicEumTypeControlField = null;
            _dynamicEumTypes = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition"/> class.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="header">The header.</param>
        /// <param name="category">The category.</param>
        /// <param name="dbType">Type of the database.</param>
        /// <param name="isDropDownList">if set to <c>true</c> [is drop down list].</param>
        /// <param name="dropDownSourceTable">The drop down source table.</param>
        /// <param name="dropDownSourceField">The drop down source field.</param>
        public ColumnDefinition(string field, string header, string category, DbType dbType, bool isDropDownList, string dropDownSourceTable, string dropDownSourceField)
        {
            _header = string.Intern(header);
            _field = string.Intern(field);
            _category = string.Intern(category);
            _mathExpression = null;
            _eumItem = eumItem.eumIItemUndefined;
            _dbType = dbType;
            _statusCodeType = -1;
            MaxCharNum = 40;
            _isDomain = false;
            _isDropDownList = isDropDownList;
            _isReadOnly = false;
            _isDerived = false;
            // This constructor leaves the user-defined flag unset, so it keeps the default of
            // false.
            _isHiddenColumn = false;
            _domainFilterField = null;
            _dropDownSourceTable = dropDownSourceTable;
            _dropDownSourceField = dropDownSourceField;
            _dynamicEumTypeControlTable = null;
            _dynamicEumTypeControlField = null;
            _dynamicEumTypes = null;
        }

        #endregion constructor

        #region Properties

        /// <summary>
        /// Unit description
        /// </summary>
        /// <value>The user unit description.</value>
        public string UserUnitDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(_userUnitDescription))
                    return string.Format("[{0}]", _userUnitDescription);
                return string.Empty;
            }
        }
        /// <summary>
        /// EumType description e.g. "Elevation"
        /// </summary>
        /// <value>The eum type desc.</value>
        public string EumTypeDesc
        {
            get
            {
                if (!string.IsNullOrEmpty(_eumTypeDesc))
                    return string.Format("[{0}]", _eumTypeDesc);
                return string.Empty;
            }
        }

        /// <summary>
        /// Display column hearder
        /// </summary>
        /// <value>The header.</value>
        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
            }
        }

        /// <summary>
        /// The unit suffix is added only when a user unit exists, e.g. header "Diameter" with unit
        /// "mm" gives "Diameter [mm]".
        /// </summary>
        public string HeaderWithUnit
        {
            get { 
                if (!string.IsNullOrEmpty(_userUnitDescription))
                    return string.Format("{0} [{1}]", _header, _userUnitDescription);
                return string.Format("{0}", _header);
            }
        }

        /// <summary>
        /// The field name in a data table
        /// </summary>
        public string Field
        {
            get { return _field; }
        }

        /// <summary>
        /// The filter field name of a domain field. It is use to filter the domain results. For example
        /// to filter the results of setup names with type "timestep control".
        /// </summary>
        public string DomainFilterField
        {
            get { return _domainFilterField; }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get { return _category; }
        }

        /// <summary>
        /// Gets the expr.
        /// </summary>
        /// <value>The expr.</value>
        public string Expression
        {
            get
            {
                if (_mathExpression != null)
                    return _mathExpression.Expression;
                return null;
            }
        }

        /// <summary>
        /// Gets the math expr.
        /// </summary>
        /// <value>The math expr.</value>
        public MathExpression MathExpr
        {
            get { return _mathExpression; }
        }

        /// <summary>
        /// A status code used in a messagebox. Only used by the EditTimesUI to produce a massage box
        /// as a way of wrap up.
        /// </summary>
        public int StatusCodeType
        {
            get { return _statusCodeType; }
        }

        /// <summary>
        /// The DbType of a column field. e.g. String, Int32, DateTime
        /// </summary>
        public DbType DbType
        {
            get { return _dbType; }
        }

        /// <summary>
        /// The EUM item type name
        /// </summary>
        public string EumItemName
        {
            get { return _eumItem.ToString(); }
        }

        /// <summary>
        /// The EUM item code
        /// </summary>
        public eumItem EumItem
        {
            get { return _eumItem; }
        }

        /// <summary>
        /// Indicate whether it is a domain field
        /// </summary>
        public bool IsDomain
        {
            get { return _isDomain; }
        }

        /// <summary>
        /// Indicate whether it is a readonly field
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        /// <summary>
        /// Indicate whether it is a derived field
        /// </summary>
        public bool IsDerived
        {
            get { return _isDerived; }
        }

        /// <summary>
        /// Indicates whether the column is a user defined field
        /// </summary>
        public bool IsUserDefined
        {
            get { return _isUserDefined; }
        }

        /// <summary>
        /// Determines whether [is hidden column].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is hidden column]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsHiddenColumn
        {
            get { return _isHiddenColumn; }
        }

        /// <summary>
        /// The maximum number of characters of a string value for a field. This is
        /// used to determine the maximum number of characters allowed.
        /// </summary>
        public int? MaxCharNum { get; private set; }

        public ColumnDefinitions Columns
        {
            set { _columns = value; }
        }

        public string DynamicEumTypeControlField
        {
            get { return _dynamicEumTypeControlField; }
            set { _dynamicEumTypeControlField = value; }
        }

        public string DynamicEumTypeControlTable
        {
            get { return _dynamicEumTypeControlTable; }
            set { _dynamicEumTypeControlTable = value; }
        }

        #endregion

        /// <summary>
        /// Can be called more than once to add further control values; a control value already
        /// present throws from Dictionary.Add.
        /// </summary>
        public ColumnDefinition SetDynamicEumTypes(List<KeyValuePair<int, eumItem>> eumTyps)
        {
            if (_dynamicEumTypes == null)
                _dynamicEumTypes = new Dictionary<int, EumTypeInfo>();

            foreach (var kvp in eumTyps)
            {
                EumTypeInfo eumTypeInfo = new EumTypeInfo() {eumItem = kvp.Value};
                // An undefined item is still stored, but with unit keys left at zero, so
                // conversions for that control value return the value unchanged.
                if (kvp.Value != eumItem.eumIItemUndefined)
                {
                    EUMWrapper.eumGetItemUserUnit((int) kvp.Value, out eumTypeInfo.userUnitKey);
                    bool status = EUMWrapper.eumGetUnitAbbreviation(eumTypeInfo.userUnitKey, out eumTypeInfo.userUnitDescription);
                    if (!status) throw new Exception("eumGetUnitAbbreviation failed");
                    string sIunitDescription;
                    status = EUMWrapper.eumGetItemUnitSeq((int) kvp.Value, 1, out eumTypeInfo.sIunitKey, out sIunitDescription);
                    if (!status) throw new Exception("eumGetItemUnitSeq failed");
                    status = EUMWrapper.eumGetItemTypeKey((int)kvp.Value, out eumTypeInfo.eumUnitName);
                    if (!status) throw new Exception("eumGetItemTypeKey failed");
                }
                _dynamicEumTypes.Add(kvp.Key, eumTypeInfo);
            }
            return this;
        }

        /// <summary>
        /// The control value is read from the row object when one is given, otherwise from the
        /// stored table by id.
        /// </summary>
        private int? GetDynamicEumTypeControlValue(string muid, IMUData rowData = null)
        {
            if (string.IsNullOrEmpty(muid))
                return null;

            // Without a control table the control field sits on this table; with one, the row's
            // foreign key is followed into the control table.
            if (string.IsNullOrEmpty(_dynamicEumTypeControlTable))
            {
                if (rowData == null)
                {
                    return _columns.MuTable.GetInt(muid, _dynamicEumTypeControlField);
                }
                else
                {
                    // The property is found by reflection on the row's type; if the row has no
                    // such property, null is returned.
                    PropertyInfo pi = rowData.GetType().GetProperty(_dynamicEumTypeControlField);
                    if (pi != null)
                        return (int?)pi.GetValue(rowData, null);
                }
            }
            else
            {
                string foreignKeyValue = null;
                // The table must be a BaseMuTable, because the foreign key field is only available
                // on that type.
                string foreignKeyField = ((BaseMuTable)_columns.MuTable).ForeignKeyField;
                if (rowData == null)
                {
                    foreignKeyValue = _columns.MuTable.GetString(muid, foreignKeyField);
                }
                else
                {
                    PropertyInfo pi = rowData.GetType().GetProperty(foreignKeyField);
                    if (pi != null)
                        foreignKeyValue = (string)pi.GetValue(rowData, null);
                }

                if (!string.IsNullOrEmpty(foreignKeyValue))
                    return _columns.MuTable.DataTables[_dynamicEumTypeControlTable].GetInt(foreignKeyValue, _dynamicEumTypeControlField);
            }
            return null;
        }

        public EumTypeInfo GetDynamicEumTypeInfo(int? controlValue)
        {

            if (_dynamicEumTypes == null || controlValue == null)
                return null;

            // A control value with no registered entry yields null, which the converters treat as
            // no conversion.
            if (_dynamicEumTypes.ContainsKey((int)controlValue))
                return _dynamicEumTypes[(int)controlValue];

            return null;
        }

        public EumTypeInfo GetDynamicEumTypeInfo(string muid, IMUData rowData=null)
        {
            if (string.IsNullOrEmpty(_dynamicEumTypeControlField) || string.IsNullOrEmpty(muid))
                return null;

            int? controlValue = GetDynamicEumTypeControlValue(muid, rowData);
            return GetDynamicEumTypeInfo(controlValue);
        }

        /// <summary>
        /// Changes the expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>the expression is a derived field</returns>
        public bool UpdateExpression(string expression)
        {
            // Only derived columns accept an expression; for others nothing changes and false is
            // returned.
            if (IsDerived)
            {
                CreateMathExpressionEngineWithVariables(expression);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates the math expression engine with variables.
        /// </summary>
        /// <param name="expression">The expression.</param>
        public void CreateMathExpressionEngineWithVariables(string expression)
        {
            // The expression needs the sibling column list to type its variables, so nothing is
            // built until Columns has been set.
            if (_columns == null)
                return;
            MathExpression me = new MathExpression(expression);
            IList<ExpressionError> parseErrors = me.Parse();
            // On parse or compile errors the previous expression is kept unchanged and no error is
            // reported to the caller.
            if (parseErrors != null && parseErrors.Count > 0)
                return;

            IList<string> variables = me.ExpressionVariables;
            ExpressionFactory factory = new ExpressionFactory();
            foreach (string v in variables)
            {
                int index = _columns.GetIndex(v);
                if (index >= 0)
                {
                    DbType columnDbType = _columns[index].DbType;
                    switch (columnDbType)
                    {
                        case DbType.String:
                            var var = factory.CreateVariable<string>(v);
                            me.AddVariable(var);
                            break;
                        case DbType.Double:
                            var varD = factory.CreateVariable<double>(v);
                            me.AddVariable(varD);
                            break;
                        case DbType.Int32:
                            var varI32 = factory.CreateVariable<Int32>(v);
                            me.AddVariable(varI32);
                            break;
                        case DbType.DateTime:
                            var varT = factory.CreateVariable<DateTime>(v);
                            me.AddVariable(varT);
                            break;
                        default:
                            // Only string, double, Int32 and DateTime columns may be used as
                            // variables; any other type, or a name that is not a column, throws.
                            throw (new Exception("Unsupported data type: " + columnDbType));
                    }
                }
                else
                {
                    throw (new Exception("Property '" + v + "' not available"));
                }
            }
            IList<ExpressionError> compileErrors = me.Compile();
            if (compileErrors == null || compileErrors.Count == 0)
                _mathExpression = me;
        }

        /// <summary>
        /// Converts the value to user unit.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="muid"></param>
        /// <param name="eumTypeInfo"></param>
        /// <returns></returns>
        public double? ConvertValueToUserUnit(double? x, string muid = null, EumTypeInfo eumTypeInfo=null)
        {
            if (x == null)
                return null;
            
            double valueUnitConv;

            // An explicit type info wins over the dynamic control field, which wins over the
            // column's own units.
            if (eumTypeInfo != null)
            {
                // A unit key of zero or less, or equal user and SI keys, means there is nothing to
                // convert.
                if (eumTypeInfo.userUnitKey <= 0 || eumTypeInfo.sIunitKey == eumTypeInfo.userUnitKey)
                    return x;

                if (!EUMWrapper.eumConvertUnit(eumTypeInfo.sIunitKey, x.Value, eumTypeInfo.userUnitKey, out valueUnitConv))
                    throw (new Exception("eumConvertUnit failed"));

                return valueUnitConv;
            }

            // The dynamic lookup is by id only, so the stored row is read, not any unsaved row
            // data.
            if (!string.IsNullOrEmpty(_dynamicEumTypeControlField))
            {
                eumTypeInfo = GetDynamicEumTypeInfo(muid);
                if (eumTypeInfo == null || eumTypeInfo.userUnitKey <= 0 || eumTypeInfo.sIunitKey == eumTypeInfo.userUnitKey)
                    return x;

                if (!EUMWrapper.eumConvertUnit(eumTypeInfo.sIunitKey, x.Value, eumTypeInfo.userUnitKey, out valueUnitConv))
                    throw (new Exception("eumConvertUnit failed"));

                return valueUnitConv;
            }


            if (_userUnitKey <= 0 || _sIunitKey == _userUnitKey)
                return x;

            if (!EUMWrapper.eumConvertUnit(_sIunitKey, x.Value, _userUnitKey, out valueUnitConv))
                throw (new Exception("eumConvertUnit failed"));

            return valueUnitConv;
        }

        /// <summary>
        /// Converts the user value to SI unit.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="muid"></param>
        /// <param name="eumTypeInfo"></param>
        /// <returns></returns>
        public double? ConvertValueToSIUnit(double? x, string muid = null, EumTypeInfo eumTypeInfo=null)
        {
            // NaN is treated like a missing value and becomes null before any conversion.
            if (x == null || double.IsNaN((double)x))
                return null;

            double valueUnitConv;
            if (eumTypeInfo != null)
            {
                if (eumTypeInfo.userUnitKey <= 0 || eumTypeInfo.sIunitKey == eumTypeInfo.userUnitKey)
                    return x;

                if (!EUMWrapper.eumConvertUnit(eumTypeInfo.userUnitKey, x.Value, eumTypeInfo.sIunitKey, out valueUnitConv))
                    throw (new Exception("eumConvertUnit failed"));

                return valueUnitConv;
            }

            if (!string.IsNullOrEmpty(_dynamicEumTypeControlField))
            {
                eumTypeInfo = GetDynamicEumTypeInfo(muid);
                if (eumTypeInfo == null || eumTypeInfo.userUnitKey <= 0 || eumTypeInfo.sIunitKey == eumTypeInfo.userUnitKey)
                    return x;

                if (!EUMWrapper.eumConvertUnit(eumTypeInfo.userUnitKey, x.Value, eumTypeInfo.sIunitKey, out valueUnitConv))
                    throw (new Exception("eumConvertUnit failed"));

                return valueUnitConv;
            }

            if (_userUnitKey <= 0 || _sIunitKey == _userUnitKey)
                return x;

            if (!EUMWrapper.eumConvertUnit(_userUnitKey, x.Value, _sIunitKey, out valueUnitConv))
                throw (new Exception("eumConvertUnit failed"));

            return valueUnitConv;
        }

        /// <summary>
        /// Gets the value as a string.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="n">The n.</param>
        /// <returns></returns>
        public static string GetValueAsString(double? x, int n = DigitalAfterDecimal)
        {
            if (x == null)
                return "";
            // n = -1 turns off fixed decimals; otherwise n digits are shown, e.g. 2.5 with the
            // default 4 gives "2.5000" in the current culture.
            if (n != -1)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F" + n + "}", x);
            
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", x);
        }

        public string GetValueInUserUnitAsString(double? x, int n = DigitalAfterDecimal, EumTypeInfo typeInfo=null)
        {
            if (x == null)
                return "";

            // No id is passed, so a dynamic unit is applied only when a type info is given;
            // otherwise the column's own units are used.
            double? xUser = ConvertValueToUserUnit(x, null, typeInfo);

            if (n != -1)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F" + n + "}", xUser);
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", xUser);
        }

        public string GetValueInUserUnitAsString(int? x, EumTypeInfo eumTypeInfo=null)
        {
            if (x == null)
                return "";

            // The converted value is cast back to int, so any fraction from the conversion is
            // truncated; the text uses invariant culture, unlike the double overload.
            int? xUser = (int?)ConvertValueToUserUnit((int?) x, null, eumTypeInfo);
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", xUser);
        }
    }
}
