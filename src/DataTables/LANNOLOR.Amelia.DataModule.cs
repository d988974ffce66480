/*
 * Provides the shared behaviour behind every model data table whose records are keyed by MUID,
 * reaching storage through the DataTableContainer and its DataSourceBase by table name. Subclasses
 * supply the table name, default columns, row creation and the table-specific insert; the base
 * adds user-defined and derived (expression) columns, SI/user-unit conversion, SQL where-clause
 * building for MUID and value queries, expression filtering and field calculation, and validation
 * of edited values. Edits are wrapped as command objects and run through the container's undo/redo
 * manager when one exists. Static buffers of node, link, catchment and selection ids are shared by
 * all table instances; BeforeWholeTableValidation creates them and AfterWholeTableValidation fills
 * them. DataTables must be assigned before nearly any member is used, because almost every method
 * dereferences _dataTables.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    using LANNOLOR.Amelia.DataModule.Interface.DataType;
    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.DataModule.Properties;
    using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
    using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
    using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
    using LANNOLOR.Amelia.SharedComponents;
    using LANNOLOR.Generic.MikeZero;
    using LANNOLOR.Math.Expression;
    using GeoAPI.Geometries;
    using GisSharpBlog.NetTopologySuite.Geometries;
    using GisSharpBlog.NetTopologySuite.IO;
    using Microsoft.Practices.CompositeUI;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using Point2D = LANNOLOR.Amelia.SharedComponents.Point2D;

    /// <summary>
    /// Subclasses set _tableName and fill _columns with their built-in columns, then implement row
    /// creation, single-row lookup and the table-specific insert; the rest of the behaviour reads
    /// and writes through _dataTables.DataSourceBase using _tableName as the target table.
    /// </summary>
    public abstract class BaseMuTable : IMUTable
    {
        /// <summary>
        /// The geometry factory and the WKB/WKT readers and writers are static, so a single
        /// instance of each is shared by every table object of every subclass.
        /// </summary>
        protected static GeometryFactory _geometryFactory = new GeometryFactory();

        protected static WKBWriter _wkbWriter = new WKBWriter();

        protected static WKBReader _wkbReader = new WKBReader();

        protected static WKTWriter _wktWriter = new WKTWriter();

        /// <summary>
        /// Acts as a flag: ValidateRow clears a row's stored validation messages only while this is
        /// 0, so a nonzero value keeps earlier messages during an asynchronous validation pass.
        /// </summary>
        protected int _ayncValidationInProgress = 0;
        /// <summary>
        /// The id buffers are static, so sets filled while one table is validated stay visible to
        /// every other table instance until ClearBufferMuids sets them back to null.
        /// </summary>
        protected static HashSet<string> _nodeIds;
        protected static HashSet<string> _linkIds;
        protected static HashSet<string> _catchmentIds;

        /// <summary>
        /// Maps each selection id to the set of table names that selection contains; filled only
        /// when an MSelectionTable finishes whole-table validation.
        /// </summary>
        protected static Dictionary<string, HashSet<string>> _selectionListToTables;
        /// <summary>
        /// Maps node MUID to its InvertLevel; only nodes whose InvertLevel is not null are added,
        /// so a missing key means no level was stored.
        /// </summary>
        protected static Dictionary<string, double?> _nodeBottomLevels;

        /// <summary>
        /// The first DefaultColumnCount entries are the table's built-in columns; user-defined
        /// columns are appended after them, which is why several loops start at DefaultColumnCount.
        /// </summary>
        protected readonly ColumnDefinitions _columns = new ColumnDefinitions();
        /// <summary>
        /// Lazily built cache of database fields that no built-in column covers, keyed by the
        /// lower-case names GetFieldInfo returns; null means not yet computed.
        /// </summary>
        private Dictionary<string, DbType> _userdefinedDbFields;
        protected DataTableContainer _dataTables;

        protected string _tableName;
        protected string _foreignKeyField;
        /// <summary>
        /// Next number tried by CreateUniqueMuid(prefix); it starts at 1 and only grows, so numbers
        /// already tried are never tried again by this instance.
        /// </summary>
        private int _newMuidCount = 1;
        protected int _altID;

        /// <summary>
        /// The Data array of this row buffer is recreated with the new column count each time
        /// columns are added or removed, so its length tracks the current column set.
        /// </summary>
        protected RowData _currentRow = new RowData { MUID = null, Data = null };

        /// <summary>
        /// Validation messages keyed by row MUID, each holding an inner string-to-string
        /// dictionary; ValidateRow drops a row's entry before revalidating it.
        /// </summary>
        protected readonly Dictionary<string, Dictionary<string, string>> validationInfo =
           new Dictionary<string, Dictionary<string, string>>();

        protected BaseMuTable()
        {
        }

        public abstract string CreateUniqueMuid();

        public abstract IMUData CreateRowData(string newMuid = null);

        public abstract IRowData GetRow(string muid);

        /// <summary>
        /// Returns the command it built for the whole batch; MultiInsertAltUnaware hands this
        /// straight back to its caller.
        /// </summary>
        protected abstract IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data);

        /// <summary>
        /// The command is passed by ref so a caller can pass null, receive the command the subclass
        /// creates, and reuse it for later rows; Insert disposes it only when it started as null.
        /// </summary>
        protected abstract void InsertSpecific(IMUData msmData, ref IDbCommand command);

        public abstract bool ValidatingWholeTable(bool asyncValidation = false);

        public abstract IEnumerable<IMUData> GetWhereWithoutUnitConversion(string whereContent, bool attachUserDefinedFields = false, bool geometry = true);
        public abstract IMUData Get(string muid, bool attachUserDefinedFields = false, bool unitConversion = true, int altId = -1);

        /// <summary>
        /// Lists the table's extra database fields with their DbType, built on first read from the
        /// data source's field info.
        /// </summary>
        public Dictionary<string, DbType> UserDefinedDBfields
        {
            get
            {
                // Computed only while the cache is null; afterwards the same dictionary is
                // returned and updated in place by the user-defined column methods.
                if (this._userdefinedDbFields == null)
                {
                    // Field names come back in lower case, so the bookkeeping columns geometry,
                    // altid and active are removed by their lower-case names.
                    Dictionary<string, Type> fieldInfo = this._dataTables.DataSourceBase.GetFieldInfo(this._tableName);
                    fieldInfo.Remove("geometry");
                    fieldInfo.Remove("altid");
                    fieldInfo.Remove("active");

                    ColumnDefinitions columnDefinitions = (ColumnDefinitions)this._columns;
                    // Removes every built-in column by its lower-cased Field; for example database
                    // fields muid, diameter and notes with built-in columns MUID and Diameter
                    // leave only notes.
                    for (int i = 0; i < columnDefinitions.DefaultColumnCount; i++)
                    {
                        fieldInfo.Remove(columnDefinitions[i].Field.ToLower());
                    }

                    this._userdefinedDbFields = new Dictionary<string, DbType>();
                    foreach (KeyValuePair<string, Type> item in fieldInfo)
                    {
                        // The type mapping throws InvalidDataException for any .NET type other
                        // than double, string, int or DateTime, so such a field makes this getter
                        // throw.
                        this._userdefinedDbFields.Add(item.Key, this._DataTypeToDbType(item.Value));
                    }
                }

                return this._userdefinedDbFields;
            }
            // Assigning null makes the next read rebuild the cache from the database.
            set { this._userdefinedDbFields = value; }
        }

        /// <summary>
        /// Both display properties default to the raw table name; subclasses may override them.
        /// </summary>
        public virtual string Description
        {
            get { return this._tableName; }
        }

        public virtual string TableDisplayName
        {
            get { return this._tableName; }
        }

        public IColumnDefinitions Columns
        {
            get { return this._columns; }
        }

        public IDataTableContainer DataTables
        {
            get { return this._dataTables; }
            // The setter casts to the concrete DataTableContainer, so assigning any other
            // IDataTableContainer implementation throws InvalidCastException.
            set { this._dataTables = (DataTableContainer)value; }
        }

        public string ForeignKeyField
        {
            get { return this._foreignKeyField; }
            set
            {
                this._foreignKeyField = value;
            }
        }

        public string TableName
        {
            get { return this._tableName; }
        }

        public int AltID
        {
            get { return this._altID; }
            set { this._altID = value; }
        }

        public int NewMuidCount
        {
            get { return this._newMuidCount; }
            set { this._newMuidCount = value; }
        }

        /// <summary>
        /// Returns null when the container has no WorkItem or the WorkItem has no map view accessor
        /// service registered.
        /// </summary>
        protected Rectangle CurrentMapExtent
        {
            get
            {
                Rectangle retVal = null;
                if (this._dataTables.WorkItem != null)
                {
                    LANNOLOR.Amelia.MapView.Interface.Services.IMapViewAccessor accessor = this._dataTables.WorkItem.Services.Get<LANNOLOR.Amelia.MapView.Interface.Services.IMapViewAccessor>();
                    if (accessor != null)
                    {
                        retVal = accessor.CurrentMapExtent;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Drops only the column definitions and shrinks the row buffer to the built-in columns;
        /// database fields and the UserDefinedDBfields cache are left as they are.
        /// </summary>
        public void ClearAllUserDefinedColumns()
        {
            ((ColumnDefinitions)this._columns).RemoveAllUserdefined();
            this._currentRow.Data = new string[this._columns.DefaultColumnCount];
        }

        /// <summary>
        /// Supports exactly four types; anything else, including long, float, bool or byte arrays,
        /// ends in the InvalidDataException below.
        /// </summary>
        private DbType _DataTypeToDbType(Type type)
        {
            if (type == typeof(double))
            {
                return DbType.Double;
            }


            if (type == typeof(string))
            {
                return DbType.String;
            }


            if (type == typeof(int))
            {
                return DbType.Int32;
            }

            if (type == typeof(DateTime))
            {
                return DbType.DateTime;
            }

            throw new InvalidDataException("The imported data type is not supported");
        }

        /// <summary>
        /// Delegates to the static data source helper so every table builds IN clauses the same
        /// way.
        /// </summary>
        public string BuildWhereInContent(string fieldName, IEnumerable<string> muids, bool notIN = false)
        {
            return DataSource.BaseDataSource.BuildWhereInContent(fieldName, muids, notIN);
        }

        /// <summary>
        /// Converts the built-in double columns of a record from SI to user units in place, reading
        /// and writing each value through the record property whose name equals the column's Field;
        /// user-defined columns are not touched.
        /// </summary>
        public virtual void ConvertToUserUnit(IMUData msmData)
        {
            for (int i = 0; i < this._columns.DefaultColumnCount; i++)
            {
                ColumnDefinition columnDefinitionI = (ColumnDefinition)this._columns[i];
                // Columns with no unit item or a non-double type need no conversion and are
                // skipped.
                if (columnDefinitionI.EumItem == eumItem.eumIItemUndefined)
                    continue;

                if (columnDefinitionI.DbType != System.Data.DbType.Double)
                    continue;

                PropertyInfo property = msmData.GetType().GetProperty(columnDefinitionI.Field);
                // The method returns here, so built-in columns after the first one without a
                // same-named property stay unconverted.
                if (property == null)
                    return;

                // The property is read as a nullable double, so a null value is passed to the
                // converter rather than skipped.
                double? val = (double?)property.GetValue(msmData, null);

                val = columnDefinitionI.ConvertValueToUserUnit(val, msmData.MUID);
                property.SetValue(msmData, val, null);
            }
        }

        /// <summary>
        /// Inverse of ConvertToUserUnit; Insert calls it before storing so the database holds SI
        /// values.
        /// </summary>
        public virtual void ConvertToSIUnit(IMUData msmData)
        {
            for (int i = 0; i < this._columns.DefaultColumnCount; i++)
            {
                ColumnDefinition columnDefinitionI = (ColumnDefinition)this._columns[i];
                if (columnDefinitionI.EumItem == eumItem.eumIItemUndefined)
                    continue;

                if (columnDefinitionI.DbType != System.Data.DbType.Double)
                    continue;

                PropertyInfo property = msmData.GetType().GetProperty(columnDefinitionI.Field);
                if (property == null)
                    return;

                double? val = (double?)property.GetValue(msmData, null);

                val = columnDefinitionI.ConvertValueToSIUnit(val, msmData.MUID);
                property.SetValue(msmData, val, null);
            }
        }

        /// <summary>
        /// Evaluates expression for every row matching whereExpression (or only the MUIDs in
        /// muidsSelected) and writes the result into fieldName through undoable set-value commands;
        /// stored variables come from the database in user units and derived ones from their column
        /// expressions.
        /// </summary>
        public void CalculateField(string fieldName, string expression, HashSet<string> muidsSelected, string whereExpression = null, Action<int> updateStatus = null)
        {
            ExpressionFactory factory = new ExpressionFactory();
            MathExpression mathExpression = new MathExpression(expression);
            // Parsing fills ExpressionVariables, which the loop below needs to know which columns
            // the expression refers to.
            mathExpression.Parse();
            IList<string> variableNames = mathExpression.ExpressionVariables;
            DbType dbType;
            foreach (string propertyNameI in variableNames)
            {
                // Every variable name must be a column of this table, otherwise the whole
                // calculation stops with an exception before any row is written.
                int index = this._columns.GetIndex(propertyNameI);
                if (index < 0)
                {
                    throw new Exception("Property '" + propertyNameI + "' not available");
                }

                dbType = this._columns[propertyNameI].DbType;
                // The variable's type follows the column's DbType; Decimal and any type not listed
                // throw, so the expression cannot reference such columns.
                switch (dbType)
                {
                    case System.Data.DbType.String:
                        Variable<string> stringVar = factory.CreateVariable<string>(propertyNameI);
                        mathExpression.AddVariable(stringVar);
                        break;

                    case System.Data.DbType.Double:
                        Variable<double> doubleVar = factory.CreateVariable<double>(propertyNameI);
                        mathExpression.AddVariable(doubleVar);
                        break;

                    case System.Data.DbType.Int32:
                        Variable<int> intVar = factory.CreateVariable<int>(propertyNameI);
                        mathExpression.AddVariable(intVar);
                        break;

                    case System.Data.DbType.DateTime:
                    case System.Data.DbType.Time:
                        Variable<DateTime> dateTimeVar = factory.CreateVariable<DateTime>(propertyNameI);
                        mathExpression.AddVariable(dateTimeVar);
                        break;

                    default:
                        throw new Exception("Unsupported data type: " + dbType);
                }  // switch
            }  // foreach

            // Compiled only after all variables are registered, since compilation needs each
            // variable's type.
            mathExpression.Compile();

            // split nondriver and driver variables
            List<string> nondriverVarNames = new List<string>();
            List<string> driverVarNames = new List<string>();
            foreach (KeyValuePair<string, IVariable> variableI in mathExpression.Variables)
            {
                // A derived column has no database field, so its values cannot be fetched with the
                // stored fields and are computed separately below.
                if (Columns[variableI.Key].IsDerived)
                {
                    driverVarNames.Add(variableI.Key);
                }
                else
                {
                    nondriverVarNames.Add(variableI.Key);
                }
            }

            // With no stored variable, the target field is fetched instead so the query still
            // returns one entry per row matching the filter, giving the set of MUIDs to write.
            bool noNondriverVar = nondriverVarNames.Count == 0;
            if (noNondriverVar)
            {
                nondriverVarNames.Add(fieldName);
            }

            // Values come back in nondriverVarNames order with double columns already converted to
            // user units, so the expression sees the same numbers the user sees.
            Dictionary<string, List<object>> muidFieldValues = this.GetMuidAndFieldsWhereOrder(nondriverVarNames, whereExpression, null, true);

            // Clearing the name and the fetched values keeps index 0 of each value list from being
            // read as a stored variable; derived values appended below then start at index 0 as
            // the binding loop expects.
            if (noNondriverVar) { nondriverVarNames.Clear(); foreach (List<object> valuesI in muidFieldValues.Values) valuesI.Clear(); }

            // Derived variables are not stored in the database, so their values
            // are calculated separately and appended to the fetched field values.
            foreach (string drivervarI in driverVarNames)
            {
                // Derived values are fetched with the same where filter as the stored ones.
                Dictionary<string, object> muidDerivedFieldValues = this.GetMuidAndDerivedFieldWhereOrder(drivervarI, whereExpression, null, true);
                // A derived column without an expression yields null and contributes no values.
                if (muidDerivedFieldValues == null)
                {
                    continue;
                }

                foreach (KeyValuePair<string, object> muidDervi in muidDerivedFieldValues)
                {
                    // Derived values are appended after the stored ones in each row's list,
                    // matching the order the binding loop reads them; a row missing from the
                    // stored result gets a new list.
                    if (muidFieldValues.ContainsKey(muidDervi.Key))
                    {
                        muidFieldValues[muidDervi.Key].Add(muidDervi.Value);
                    }
                    else
                    {
                        muidFieldValues.Add(muidDervi.Key, new List<object> { muidDervi.Value });
                    }
                }
            }

            // Only a batch of more than one row is wrapped in a container transaction; a single
            // row is written without one.
            if (muidFieldValues.Count > 1)
            {
                this._dataTables.BeginTransaction();
            }

            int currentCounter = 0;
            int nextCounterinPercentage = 0;
            // updateStatus(0) is called at roughly each tenth of the rows: with 250 rows the step
            // is 25, so calls happen at rows 0, 25, ... 225; with fewer than 10 rows the step is 1
            // and every row reports.
            foreach (KeyValuePair<string, List<object>> muidFVI in muidFieldValues)
            {
                if (updateStatus != null)
                    if (currentCounter == nextCounterinPercentage)
                    {
                        updateStatus(0);
                        nextCounterinPercentage += muidFieldValues.Count / 10 > 0 ? muidFieldValues.Count / 10 : 1;
                    }
                currentCounter++;

                // A null muidsSelected means every filtered row is written; otherwise rows outside
                // the set are skipped, though they still count toward progress.
                if (muidsSelected != null)
                {
                    if (!muidsSelected.Contains(muidFVI.Key))
                    {
                        continue;
                    }
                }

                // index walks each row's value list: stored variables first in nondriverVarNames
                // order, then derived ones in driverVarNames order, the same order the lists were
                // filled.
                int index = 0;
                foreach (string nondriverPropNameI in nondriverVarNames)
                {
                    IVariable expressionVariable = mathExpression.Variables[nondriverPropNameI];
                    // A null value becomes 0 for numbers, an empty string for text and
                    // DateTime.MinValue for dates, so the expression never receives null for those
                    // types.
                    if (muidFVI.Value[index] != null)
                    {
                        expressionVariable.Value = muidFVI.Value[index];
                    }
                    else if (expressionVariable.ResultType == typeof(double) || expressionVariable.ResultType == typeof(int))
                    {
                        expressionVariable.Value = (object)0;
                    }
                    else if (expressionVariable.ResultType == typeof(string))
                    {
                        expressionVariable.Value = (object)string.Empty;
                    }
                    else if (expressionVariable.ResultType == typeof(DateTime))
                    {
                        expressionVariable.Value = (object)DateTime.MinValue;
                    }
                    index++;
                }

                foreach (string driverPropNameI in driverVarNames)
                {
                    IVariable expressionVariable = mathExpression.Variables[driverPropNameI];
                    if (muidFVI.Value[index] != null)
                    {
                        expressionVariable.Value = muidFVI.Value[index];
                    }
                    else if (expressionVariable.ResultType == typeof(double) || expressionVariable.ResultType == typeof(int))
                    {
                        expressionVariable.Value = (object)0;
                    }
                    else if (expressionVariable.ResultType == typeof(string))
                    {
                        expressionVariable.Value = (object)string.Empty;
                    }
                    else if (expressionVariable.ResultType == typeof(DateTime))
                    {
                        expressionVariable.Value = (object)DateTime.MinValue;
                    }
                    index++;
                }

                // The result type follows the target column; Decimal and any unlisted type
                // evaluate nothing and write nothing for that row.
                dbType = this._columns[fieldName].DbType;
                switch (dbType)
                {
                    case System.Data.DbType.Decimal:
                        break;

                    case System.Data.DbType.String:
                        string str = mathExpression.Evaluate<string>();
                        // sender is null, bNotify true and usePlainCmd false, so the possibly
                        // overridden GetSetValueCommand builds the command and listeners are
                        // notified.
                        this.SetValueByCommand(muidFVI.Key, fieldName, str, null, true, false);
                        break;

                    case System.Data.DbType.Double:
                        double dval = mathExpression.Evaluate<double>();
                        // The double is formatted with the current culture because
                        // _GetSetValueCommand parses it back with the current culture and then
                        // converts it from user units to SI.
                        this.SetValueByCommand(muidFVI.Key, fieldName, dval.ToString(CultureInfo.CurrentCulture), null, true, false);
                        break;

                    case System.Data.DbType.Int32:
                        int ival = mathExpression.Evaluate<int>();
                        this.SetValueByCommand(muidFVI.Key, fieldName, ival.ToString(CultureInfo.CurrentCulture), null, true, false);
                        break;

                    case System.Data.DbType.DateTime:
                    case System.Data.DbType.Time:
                        DateTime dtval = mathExpression.Evaluate<DateTime>();
                        // DateTime results are formatted with the current culture's date format,
                        // matching the Convert.ToDateTime parse in _GetSetValueCommand.
                        this.SetValueByCommand(muidFVI.Key, fieldName, Convert.ToString(dtval, DateTimeFormatInfo.CurrentInfo), null, true, false);
                        break;
                }  // switch
            }  // foreach

            // Closes the transaction opened above under the same row-count condition.
            if (muidFieldValues.Count > 1)
            {
                this._dataTables.EndTransaction();
            }
        }

        /// <summary>
        /// Returns the tables holding network nodes for the active model: one node table for MU,
        /// four tables for MW, and null for MU_WithMW and any other option.
        /// </summary>
        protected IMUTable[] GetNetNodeTable()
        {
            MUModelOption activeModel = this._dataTables.ActiveModel;
            switch (activeModel)
            {
                case MUModelOption.MU:
                    return new IMUTable[]
                    {
                        this._dataTables["msm_Node"]
                    };

                case MUModelOption.MW:
                    return new IMUTable[]
                    {
                        this._dataTables["mw_Junction"],
                        this._dataTables["mw_Tank"],
                        this._dataTables["mw_Pump"],
                        this._dataTables["mw_Valve"]
                    };

                case MUModelOption.MU_WithMW:
                default:
                    return null;
            }
        }

        public List<string> GetMUIDs()
        {
            // Returns every MUID of the table as reported by the data source, without filter or
            // order.
            return this._dataTables.DataSource.GetMUIDs(this._tableName);
        }

        public List<string> GetMUIDs(string orderBy, bool orderByDescending)
        {
            // The data source takes an ascending flag, hence the negated descending argument.
            List<string> muids = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", null, orderBy, !orderByDescending);
            return muids;
        }

        public List<string> GetMUIDsWhere(string whereSql, string orderBy = null, bool orderByDescending = false)
        {
            List<string> muids = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", whereSql, orderBy, !orderByDescending);
            return muids;
        }

        /// <summary>
        /// Returns the MUIDs of rows whose searchFilterField equals one of members; null members
        /// gives null and an empty list gives an empty list, without a query.
        /// </summary>
        public List<string> GetMUIDs(string searchFilterField, List<string> members, string orderBy = null, bool orderByDescending = false)
        {
            if (members == null)
            {
                return null;
            }

            if (members.Count == 0)
            {
                return new List<string>();
            }

            // Above 100000 members no IN list is built; the field is read for all rows and matched
            // in memory against a HashSet, so the result keeps the query's order.
            if (members.Count > 100000)
            {
                List<string> muids = new List<string>();
                HashSet<string> memberSet = new HashSet<string>(members);
                var muidsAndSearchFilterField = this.GetMuidStringFieldsWhereOrder(searchFilterField, null, orderBy, !orderByDescending);
                foreach (var muidAndSearchfilterItem in muidsAndSearchFilterField)
                {
                    if (memberSet.Contains(muidAndSearchfilterItem.Value))
                    {
                        muids.Add(muidAndSearchfilterItem.Key);
                    }
                }
                return muids;
            }


            // Otherwise the members go into a single IN (or NOT IN when asked) clause built by the
            // data source helper.
            var inWhereSql = this.BuildWhereInContent(searchFilterField, members);
            List<string> result = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", inWhereSql, orderBy,
                                                                             !orderByDescending);
            return result;
        }

        /// <summary>
        /// Builds one comparison on searchFilterField: the data source's LIKE with wildcard
        /// handling for fuzzy search, or = for exact match.
        /// </summary>
        public List<string> GetMUIDs(string searchFilterField, string searchFilter, bool isFuzzySearch = true, string orderBy = null, bool orderByDescending = false)
        {
            IColumnDefinition filterFieldColumn = this.Columns[searchFilterField];
            // Non-string columns never use LIKE; an unknown field returns null here, which leaves
            // the fuzzy flag unchanged.
            if (filterFieldColumn != null && filterFieldColumn.DbType != System.Data.DbType.String)
            {
                isFuzzySearch = false;
            }

            string sqlWhere = string.Empty;
            // An empty field or filter leaves the where clause empty, so every MUID of the table
            // is returned.
            if (!string.IsNullOrEmpty(searchFilterField) && !string.IsNullOrEmpty(searchFilter))
            {
                var operatorSym = isFuzzySearch ? this._dataTables.DataSourceBase.GetLIKEStatment() : "=";
                if (isFuzzySearch)
                {
                    searchFilter = this._dataTables.DataSourceBase.HandleWildCard(searchFilter);
                }

                // Single quotes are doubled for the SQL literal: an exact filter a'b on Name gives
                // Name = 'a''b'.
                searchFilter = searchFilter.Replace("'", "''");
                sqlWhere = searchFilterField + " " + operatorSym + " '" + searchFilter + "'";
                if (isFuzzySearch)
                {
                    // ESCAPE '\' lets a backslash produced by HandleWildCard mark a literal
                    // wildcard character.
                    sqlWhere += @" ESCAPE '\'";
                }
            }

            List<string> result = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", sqlWhere, orderBy,
                                                                             !orderByDescending);
            return result;
        }

        /// <summary>
        /// Combines an optional fuzzy or exact first clause with an optional exact second clause,
        /// joined by AND only when both are present.
        /// </summary>
        public List<string> GetMUIDs(string searchFilterField, string searchFilter, string exactfilterField, string exactfilter, bool isFuzzySearch = false, string orderBy = null, bool orderByDescending = false)
        {
            IColumnDefinition filterFieldColumn;
            // Looks up the column only when a field name is given.
            if (!string.IsNullOrEmpty(searchFilterField))
            {
                filterFieldColumn = this.Columns[searchFilterField];
                if (filterFieldColumn != null && filterFieldColumn.DbType != System.Data.DbType.String)
                {
                    isFuzzySearch = false;
                }
            }

            string firstSqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(searchFilterField) && !string.IsNullOrEmpty(searchFilter))
            {
                var operatorSym = isFuzzySearch ? this._dataTables.DataSourceBase.GetLIKEStatment() : "=";
                if (isFuzzySearch)
                {
                    searchFilter = this._dataTables.DataSourceBase.HandleWildCard(searchFilter);
                }

                searchFilter = searchFilter.Replace("'", "''");
                firstSqlWhere = searchFilterField + " " + operatorSym + " '" + searchFilter + "'";
                if (isFuzzySearch)
                {
                    firstSqlWhere += @" ESCAPE '\'";
                }
            }

            string secondSqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(exactfilterField) && !string.IsNullOrEmpty(exactfilter))
            {
                exactfilter = exactfilter.Replace("'", "''");
                secondSqlWhere = exactfilterField + " = '" + exactfilter + "'";
            }

            // With just one clause set, no AND is added, so the where text is that clause alone.
            if ((firstSqlWhere != string.Empty) && (secondSqlWhere != string.Empty))
            {
                secondSqlWhere = " AND " + secondSqlWhere;
            }

            // Concatenates the clauses; when both are empty the query has no filter.
            var whereContent = string.Format(CultureInfo.InvariantCulture, "{0}{1}", firstSqlWhere, secondSqlWhere);
            List<string> result = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", whereContent, orderBy,
                                                                             !orderByDescending);
            return result;
        }

        /// <summary>
        /// Same as the two-filter overload with a third exact-match clause; any empty clause is
        /// left out of the final where text.
        /// </summary>
        public List<string> GetMUIDs(string searchFilterField, string searchFilter, string exactfilterField, string exactfilter, string exactFilterField2, string exactFilter2, bool isFuzzySearch = false, string orderBy = null, bool orderByDescending = false)
        {
            // The column lookup uses searchFilterField as given; a null result keeps the fuzzy
            // flag unchanged.
            var filterFieldColumn = this.Columns[searchFilterField];
            if (filterFieldColumn != null && filterFieldColumn.DbType != System.Data.DbType.String)
            {
                isFuzzySearch = false;
            }

            string firstSqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(searchFilterField) && !string.IsNullOrEmpty(searchFilter))
            {
                var operatorSym = isFuzzySearch ? this._dataTables.DataSourceBase.GetLIKEStatment() : "=";
                if (isFuzzySearch)
                {
                    searchFilter = this._dataTables.DataSourceBase.HandleWildCard(searchFilter);
                }

                searchFilter = searchFilter.Replace("'", "''");
                firstSqlWhere = searchFilterField + " " + operatorSym + " '" + searchFilter + "'";
                if (isFuzzySearch)
                {
                    firstSqlWhere += @" ESCAPE '\'";
                }
            }

            string secondSqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(exactfilterField) && !string.IsNullOrEmpty(exactfilter))
            {
                exactfilter = exactfilter.Replace("'", "''");
                secondSqlWhere = exactfilterField + " = '" + exactfilter + "'";
            }

            // The second clause gets a leading AND only when the first one is also present.
            if ((firstSqlWhere != string.Empty) && (secondSqlWhere != string.Empty))
            {
                secondSqlWhere = " AND " + secondSqlWhere;
            }

            string thridSqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(exactFilterField2) && !string.IsNullOrEmpty(exactFilter2))
            {
                exactFilter2 = exactFilter2.Replace("'", "''");
                thridSqlWhere = exactFilterField2 + " = '" + exactFilter2 + "'";
            }

            // An AND comes before the third clause when either earlier clause is set.
            if ((firstSqlWhere != string.Empty || secondSqlWhere != string.Empty) && (thridSqlWhere != string.Empty))
            {
                thridSqlWhere = " AND " + thridSqlWhere;
            }

            // For example Name LIKE 'x' plus Type = '1' with no third clause gives Name LIKE 'x'
            // ESCAPE '\' AND Type = '1'.
            var whereContent = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", firstSqlWhere, secondSqlWhere, thridSqlWhere);
            List<string> result = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", whereContent, orderBy,
                                                                             !orderByDescending);
            return result;
        }

        /// <summary>
        /// Returns the MUIDs of all rows for which the boolean expression evaluates to true; rows
        /// are read from the database and tested one by one in memory.
        /// </summary>
        public List<string> GetMUIDs(string expression)
        {
            // A null or empty expression means no filter and returns every MUID.
            if (string.IsNullOrEmpty(expression))
            {
                return this.GetMUIDs();
            }

            ExpressionFactory factory = new ExpressionFactory();
            MathExpression mathExpression = new MathExpression(expression);
            IList<ExpressionError> parseErrors = mathExpression.Parse();
            // Parse returns null when there are no errors; otherwise the exception reports the
            // error count and the first message.
            if (parseErrors != null)
            {
                throw new Exception("Parse error in math expression: " + parseErrors.Count
                    + " total, first: " + parseErrors[0].Message);
            }

            IList<string> variableNames = mathExpression.ExpressionVariables;
            DbType dbType;
            foreach (string propertyNameI in variableNames)
            {
                if (this.Columns.GetIndex(propertyNameI) < 0)
                {
                    throw new Exception("Property '" + propertyNameI + "' not available");
                }

                dbType = this.Columns[propertyNameI].DbType;

                // Domain columns are bound as strings so the expression compares against domain
                // names, not stored codes.
                if (this.Columns[propertyNameI].IsDomain)
                {
                    dbType = System.Data.DbType.String;
                }

                switch (dbType)
                {
                    case System.Data.DbType.String:
                        Variable<string> stringVar = factory.CreateVariable<string>(propertyNameI);
                        mathExpression.AddVariable(stringVar);
                        break;

                    case System.Data.DbType.Double:
                        Variable<double> doubleVar = factory.CreateVariable<double>(propertyNameI);
                        mathExpression.AddVariable(doubleVar);
                        break;

                    case System.Data.DbType.Int32:
                        Variable<int> intVar = factory.CreateVariable<int>(propertyNameI);
                        mathExpression.AddVariable(intVar);
                        break;

                    case System.Data.DbType.DateTime:
                    case System.Data.DbType.Time:
                        Variable<DateTime> dateTimeVar = factory.CreateVariable<DateTime>(propertyNameI);
                        mathExpression.AddVariable(dateTimeVar);
                        break;

                    default:
                        throw new Exception("Unsupported data type: " + dbType);
                }  // switch
            }  // foreach

            // Compile errors are reported the same way as parse errors.
            IList<ExpressionError> errors = mathExpression.Compile();
            if (errors != null)
            {
                throw new Exception("Parse error in math expression: " + errors.Count
                    + " total, first: " + errors[0].Message);
            }

            // split nondriver and driver variables
            List<string> nondriverVarNames = new List<string>();
            List<string> driverVarNames = new List<string>();
            foreach (KeyValuePair<string, IVariable> variableI in mathExpression.Variables)
            {
                if (this.Columns[variableI.Key].IsDerived)
                {
                    driverVarNames.Add(variableI.Key);
                }
                else
                {
                    nondriverVarNames.Add(variableI.Key);
                }
            }

            // Collects the domain of each variable's column; only columns that have one are
            // entered, and these drive the code-to-name translation below.
            Dictionary<string, Domain> domains = new Dictionary<string, Domain>();
            foreach (KeyValuePair<string, IVariable> variableI in mathExpression.Variables)
            {
                Domain domain = Domains.GetDomainForTableColumn(this._tableName, variableI.Key, null);
                if (domain != null)
                {
                    domains.Add(variableI.Key, domain);
                }
            }

            List<string> result = new List<string>();
            // Stored fields are fetched with no filter and with double columns already in user
            // units, so numeric comparisons use user-unit values.
            Dictionary<string, List<object>> muidFieldValues = this.GetMuidAndFieldsWhereOrder(nondriverVarNames);
            foreach (string drivervarI in driverVarNames)
            {
                // Derived values are computed for all rows and appended after the stored values,
                // as in CalculateField.
                Dictionary<string, object> muidDerivedFieldValues = this.GetMuidAndDerivedFieldWhereOrder(drivervarI);
                if (muidDerivedFieldValues == null)
                {
                    continue;
                }

                foreach (KeyValuePair<string, object> muidDervi in muidDerivedFieldValues)
                {
                    if (muidFieldValues.ContainsKey(muidDervi.Key))
                    {
                        muidFieldValues[muidDervi.Key].Add(muidDervi.Value);
                    }
                    else
                    {
                        muidFieldValues.Add(muidDervi.Key, new List<object> { muidDervi.Value });
                    }
                }
            }

            foreach (KeyValuePair<string, List<object>> muidFVI in muidFieldValues)
            {
                List<object> fieldValues = muidFVI.Value;

                int index = 0;
                foreach (string nondriverPropNameI in nondriverVarNames)
                {
                    IVariable expressionVariable = mathExpression.Variables[nondriverPropNameI];
                    Domain nonDriverDomain;
                    domains.TryGetValue(nondriverPropNameI, out nonDriverDomain);

                    // For a domain variable the stored integer code is replaced by its name; a
                    // code missing from the domain leaves the variable null, and Convert.ToInt32
                    // turns a null stored value into 0 before the lookup.
                    if (nonDriverDomain != null && mathExpression.Variables[nondriverPropNameI].ResultType == typeof(string))
                    {
                        string value;
                        nonDriverDomain.TryGetValue(Convert.ToInt32(fieldValues[index]), out value);
                        mathExpression.Variables[nondriverPropNameI].Value = value;
                    }
                    else if (fieldValues[index] != null)
                    {
                        // Non-domain values are bound as read; nulls get the per-type defaults
                        // below.
                        expressionVariable.Value = fieldValues[index];
                    }
                    else if (expressionVariable.ResultType == typeof(double) || expressionVariable.ResultType == typeof(int))
                    {
                        expressionVariable.Value = (object)0;
                    }
                    else if (expressionVariable.ResultType == typeof(string))
                    {
                        expressionVariable.Value = (object)string.Empty;
                    }
                    else if (expressionVariable.ResultType == typeof(DateTime))
                    {
                        expressionVariable.Value = (object)DateTime.MinValue;
                    }
                    index++;
                }

                // Derived values sit after all stored values in the row list, so index continues
                // from where the stored loop stopped.
                foreach (string driverPropNameI in driverVarNames)
                {
                    IVariable expressionVariable = mathExpression.Variables[driverPropNameI];
                    if (fieldValues[index] != null)
                    {
                        expressionVariable.Value = fieldValues[index];
                    }
                    else if (expressionVariable.ResultType == typeof(double) || expressionVariable.ResultType == typeof(int))
                    {
                        expressionVariable.Value = (object)0;
                    }
                    else if (expressionVariable.ResultType == typeof(string))
                    {
                        expressionVariable.Value = (object)string.Empty;
                    }
                    else if (expressionVariable.ResultType == typeof(DateTime))
                    {
                        expressionVariable.Value = (object)DateTime.MinValue;
                    }
                    index++;
                }

                // The result is cast to bool, so an expression that does not yield a boolean
                // throws InvalidCastException.
                if ((bool)mathExpression.Evaluate())
                {
                    string muidI = muidFVI.Key;
                    result.Add(muidI);
                }
            }

            return result;
        }

        /// <summary>
        /// The x and y coordinates are converted to SI before the spatial query; withinDist and
        /// excludeMuid are passed through unchanged.
        /// </summary>
        public string GetNearestMUID(double x, double y, double withinDist, string excludeMuid = null)
        {
            x = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(x);
            y = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(y);
            string result = this._dataTables.DataSourceBase.GetNearestMUID(this._tableName, x, y, withinDist, excludeMuid);
            return result;
        }

        /// <summary>
        /// Same coordinate conversion as GetNearestMUID; network type, selection set, extra where
        /// text and step divisor go to the data source unchanged.
        /// </summary>
        public string GetNearestConditionalMUID(double x, double y, double withinDist, int netWorkType, List<string> selectionSet = null, string sqlWhere = null, int initStepDivisor = 1)
        {
            x = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(x);
            y = GeoAPIHelper.ConvertGeoCoordicateToSIUnit(y);
            string result = this._dataTables.DataSourceBase.GetNearestConditionalMUID(this._tableName, x, y, withinDist, netWorkType, selectionSet, sqlWhere, initStepDivisor);
            return result;
        }

        /// <summary>
        /// The rectangle is passed to the data source as given, with no coordinate conversion.
        /// </summary>
        public List<string> GetBoxIntersectingMuids(Rectangle boundingBox)
        {
            List<string> result = this._dataTables.DataSourceBase.GetBoxIntersectingMuids(this._tableName, boundingBox);
            return result;
        }

        public List<string> GetPolygonIntersectingMuids(List<Point2D> polygon)
        {
            // The point list is turned into a WKB polygon before the intersection query.
            List<string> result = this._dataTables.DataSourceBase.GetIntersectingMuids(this._tableName, GeoAPIHelper.GetWKBPolygonPoints(polygon));
            return result;
        }

        public List<string> GetPolygonIntersectingMuids(IPolygon polygon)
        {
            // The GeoAPI polygon is encoded to WKB, with the helper's boolean argument set to
            // true.
            List<string> result = this._dataTables.DataSourceBase.GetIntersectingMuids(this._tableName, GeoAPIHelper.GetWKBIPolygon(polygon, true));
            return result;
        }

        public List<string> GetLineIntersectingMuids(List<Point2D> linePoints)
        {
            // The points are encoded as a WKB line string before the intersection query.
            byte[] wkbLine = GeoAPIHelper.GetWKBLinePoints(linePoints);
            List<string> result = this._dataTables.DataSourceBase.GetIntersectingMuids(this._tableName, wkbLine);
            return result;
        }

        public byte[] GetBoundingBox()
        {
            return this._dataTables.DataSource.GetBoundingBox(this._tableName);
        }

        /// <summary>
        /// Returns distinct values of a double column, sorted by that column and converted to user
        /// units; an unknown column yields an empty list.
        /// </summary>
        public List<double?> GetDistinctDoubles(string fieldToGet, bool orderAsc = true)
        {
            ColumnDefinition column = this._columns[fieldToGet] as ColumnDefinition;
            if (column == null)
            {
                return new List<double?>();
            }

            List<double?> values = this._dataTables.DataSourceBase.GetDoublesWhereAndOrdered(this.TableName, fieldToGet, null, fieldToGet, orderAsc, true);
            for (int i = 0; i < values.Count; i++)
            {
                // No MUID is passed, so the conversion cannot depend on a particular row.
                double? value = column.ConvertValueToUserUnit(values[i]);
                values[i] = value;
            }

            return values;
        }

        public List<int?> GetDistinctInts(string fieldToGet, bool orderAsc = true)
        {
            // Integer and string distinct values are returned exactly as stored, without unit
            // conversion.
            List<int?> values = this._dataTables.DataSourceBase.GetIntsWhereAndOrdered(this.TableName, fieldToGet, null, fieldToGet, orderAsc, true);
            return values;
        }

        public List<string> GetDistinctStrings(string fieldToGet, bool orderAsc = true)
        {
            List<string> values = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this.TableName, fieldToGet, null, fieldToGet, orderAsc, true);
            return values;
        }

        /// <summary>
        /// Returns distinct values of fieldToGet from rows passing the same fuzzy-or-exact filter
        /// that GetMUIDs(searchFilterField, searchFilter, ...) builds.
        /// </summary>
        public List<string> GetDistinctStringsFilteredOrder(string fieldToGet, string searchFilterField, string searchFilter, bool isFuzzySearch = true, string orderBy = null, bool orderByDescending = false)
        {
            IColumnDefinition filterFieldColumn = this.Columns[searchFilterField];
            if (filterFieldColumn != null && filterFieldColumn.DbType != DbType.String)
            {
                isFuzzySearch = false;
            }

            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(searchFilterField) && !string.IsNullOrEmpty(searchFilter))
            {
                var operatorSym = isFuzzySearch ? this._dataTables.DataSourceBase.GetLIKEStatment() : "=";
                if (isFuzzySearch)
                {
                    searchFilter = this._dataTables.DataSourceBase.HandleWildCard(searchFilter);
                }

                searchFilter = searchFilter.Replace("'", "''");
                sqlWhere = searchFilterField + " " + operatorSym + " '" + searchFilter + "'";
                if (isFuzzySearch)
                {
                    sqlWhere += " ESCAPE '\\'";
                }
            }

            List<string> values = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, fieldToGet, sqlWhere, orderBy,
                                                                                !orderByDescending, true);

            return values;
        }

        /// <summary>
        /// Returns distinct values of fieldToGet from rows matching up to two exact equality
        /// filters; empty pairs are left out and two clauses are joined with AND.
        /// </summary>
        public List<string> GetDistinctStringsFilteredOrder(string fieldToGet, string filterField, string filterValue, string filterField1, string filterValue1, string orderBy = null, bool orderByDescending = false)
        {
            var sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(filterField) && !string.IsNullOrEmpty(filterValue))
            {
                filterValue = filterValue.Replace("'", "''");
                sqlWhere = filterField + " = '" + filterValue + "'";
            }

            string sqlWhere1 = string.Empty;
            if (!string.IsNullOrEmpty(filterField1) && !string.IsNullOrEmpty(filterValue1))
            {
                filterValue1 = filterValue1.Replace("'", "''");
                sqlWhere1 = filterField1 + " = '" + filterValue1 + "'";
            }

            if ((sqlWhere != string.Empty) && (sqlWhere1 != string.Empty))
            {
                sqlWhere1 = " AND " + sqlWhere1;
            }

            sqlWhere = string.Format(CultureInfo.InvariantCulture, "{0}{1}", sqlWhere, sqlWhere1);

            List<string> values = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, fieldToGet, sqlWhere, orderBy,
                                                                                !orderByDescending, true);
            return values;
        }

        /// <summary>
        /// Returns, per MUID, the values of fieldsToGet in the same order as the list, with each
        /// double column converted to user units in place.
        /// </summary>
        public Dictionary<string, List<object>> GetMuidAndFieldsWhereOrder(List<string> fieldsToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            Dictionary<string, List<object>> values = this._dataTables.DataSourceBase.GetMuidAndFieldsWhereOrder(this, fieldsToGet, whereExpression, orderField, orderAsc);

            // check if need to convert to display unit
            foreach (KeyValuePair<string, List<object>> objectI in values)
            {
                for (int i = 0; i < fieldsToGet.Count; i++)
                {
                    // Conversion is positional: entry i of each value list belongs to
                    // fieldsToGet[i], so the lists must keep the order of fieldsToGet.
                    ColumnDefinition column = this._columns[fieldsToGet[i]] as ColumnDefinition;
                    if (column != null && column.DbType == System.Data.DbType.Double)
                    {
                        double? value = column.ConvertValueToUserUnit((double?)objectI.Value[i], objectI.Key);
                        objectI.Value[i] = value;
                    }
                }
            }  // foreach

            return values;
        }

        /// <summary>
        /// Computes a derived column for every row matching the filter by binding its stored
        /// dependency columns and evaluating the column's expression; returns null if the column or
        /// its expression is missing.
        /// </summary>
        public virtual Dictionary<string, object> GetMuidAndDerivedFieldWhereOrder(string derivedFieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            IColumnDefinition column = this._columns[derivedFieldToGet];
            if (column == null || column.MathExpr == null)
            {
                return null;
            }

            // The column's own MathExpr instance is reused, so variable values bound here remain
            // on that expression after the call.
            MathExpression mathExpr = column.MathExpr;
            Dictionary<string, object> returnValues = new Dictionary<string, object>();
            IList<string> dependentVariableNames = mathExpr.ExpressionVariables;
            DbType dbType = column.DbType;

            // Only the expression's dependency columns are fetched, in ExpressionVariables order,
            // which is the index order used below.
            Dictionary<string, List<object>> muidFieldValues = this._dataTables.DataSourceBase.GetMuidAndFieldsWhereOrder(this, dependentVariableNames, whereExpression, orderField, orderAsc);

            foreach (KeyValuePair<string, List<object>> muidFVI in muidFieldValues)
            {
                for (int i = 0; i < dependentVariableNames.Count; i++)
                {
                    string propName = dependentVariableNames[i];
                    // Each variable is read by its own column's type; a variable whose value is
                    // null keeps whatever value was bound for the row before.
                    switch (this._columns[propName].DbType)
                    {
                        case System.Data.DbType.Decimal:
                            break;

                        case System.Data.DbType.Double:
                            ColumnDefinition colnDef = this._columns[propName] as ColumnDefinition;
                            // Doubles are converted to user units so a derived value matches what
                            // the grid would show for the same row.
                            double? valueD = colnDef.ConvertValueToUserUnit((double?)muidFVI.Value[i], muidFVI.Key);
                            if (valueD != null)
                            {
                                mathExpr.Variables[propName].Value = (double)valueD;
                            }
                            break;

                        case System.Data.DbType.Int32:
                            int? valueInt = (int?)muidFVI.Value[i];
                            if (valueInt != null)
                            {
                                mathExpr.Variables[propName].Value = (int)valueInt;
                            }
                            break;

                        case System.Data.DbType.String:
                            string valueString = (string)muidFVI.Value[i];
                            if (valueString != null)
                            {
                                mathExpr.Variables[propName].Value = valueString;
                            }
                            break;

                        case System.Data.DbType.DateTime:
                        case System.Data.DbType.Time:
                            DateTime valueDateTime = (DateTime)muidFVI.Value[i];
                            mathExpr.Variables[propName].Value = valueDateTime;
                            break;
                    }  // switch
                }  // for

                // The result type follows the derived column's DbType; types not listed add no
                // entry for the row.
                switch (dbType)
                {
                    case System.Data.DbType.Double:
                        double dval = mathExpr.Evaluate<double>();
                        returnValues.Add(muidFVI.Key, dval);
                        break;

                    case System.Data.DbType.Int32:
                        int ival = mathExpr.Evaluate<int>();
                        returnValues.Add(muidFVI.Key, ival);
                        break;

                    case System.Data.DbType.String:
                        string str = mathExpr.Evaluate<string>();
                        returnValues.Add(muidFVI.Key, str);
                        break;

                    case System.Data.DbType.DateTime:
                    case System.Data.DbType.Time:
                        DateTime dtval = mathExpr.Evaluate<DateTime>();
                        returnValues.Add(muidFVI.Key, dtval);
                        break;

                }  // switch
            }  // foreach

            return returnValues;
        }

        public Dictionary<string, double?> GetMuidDoubleFieldsWhereOrder(string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            // Unknown columns give an empty dictionary rather than an exception.
            ColumnDefinition column = this._columns[fieldToGet] as ColumnDefinition;
            if (column == null)
            {
                return new Dictionary<string, double?>();
            }

            // only driver field can be filtered in a field filter.
            // The driver field means not a derived expression
            // `field not in (select field from table)`   means filter sub table out of (top)table
            // `field in      (select field from table)`   means get table in sub table
            // note that there is no order needed for subtablequary. Because the where expression need to be query for every row.
            // If it's a formual field and you OR it, that two same query will be execute twice for every row
            //   SELECT access$0.eff, access$0.expr4 FROM (mw_Commands LEFT OUTER JOIN msm_Node ON (msm_Node.MUID == mw_Commands.MUID)) AS access$0  WHERE eff IN
            //         (select expr1017 from mw_pumptype where msm_Node.mu_pumptype=mw_pumptype.muid) Or eff IN
            //         (select expr1017 from mw_pumptype where msm_Node.mu_pumptype=mw_pumptype.muid) 
            // which will be much slower
            // So write a filter like *(x<1 || x<2) is a very bad idea in this case. Better `x<2`

            Dictionary<string, double?> muidValues = this._dataTables.DataSourceBase.GetMuidDoubleFieldsWhereAndOrderd(this.TableName, fieldToGet, whereExpression, orderField, orderAsc);

            // check if need to convert to display unit
            Dictionary<string, double?> returnValues = new Dictionary<string, double?>();
            foreach (KeyValuePair<string, double?> muidValueI in muidValues)
            {
                // Each value is converted with its own MUID, so a conversion that depends on the
                // row gets the right one.
                double? value = column.ConvertValueToUserUnit(muidValueI.Value, muidValueI.Key);
                returnValues.Add(muidValueI.Key, value);
            }

            return returnValues;
        }

        public Dictionary<string, int?> GetMuidIntFieldsWhereOrder(string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            // Integer and string values are returned as stored, with no unit conversion.
            Dictionary<string, int?> muidValues = this._dataTables.DataSourceBase.GetMuidIntFieldsWhereAndOrdered(this.TableName, fieldToGet, whereExpression, orderField, orderAsc);
            return muidValues;
        }

        public Dictionary<string, string> GetMuidStringFieldsWhereOrder(string fieldToGet, string whereExpression = null, string orderField = null, bool orderAsc = true)
        {
            Dictionary<string, string> muidValues = this._dataTables.DataSourceBase.GetMuidStringFieldsWhereAndOrdered(this.TableName, fieldToGet, whereExpression, orderField, orderAsc);
            return muidValues;
        }

        public double? GetDouble(string muid, string column, bool unitConversion = true)
        {
            ColumnDefinition colnDef = this._columns[column] as ColumnDefinition;
            if (colnDef == null)
            {
                return null;
            }

            double? value = null;
            Dictionary<string, object> paramDictionary = new Dictionary<string, object>() { { "@MUID", muid } };
            // unitConversion is not consulted: the value read here is always converted by the
            // column.
            List<double?> values = this._dataTables.DataSourceBase.GetDoublesWhereAndOrdered(this._tableName, column, "MUID = @MUID", null, true, false, paramDictionary);
            // If no row matches, the result stays null; with several matches only the first is
            // used.
            if (values.Count > 0)
            {
                value = colnDef.ConvertValueToUserUnit(values[0], muid);
            }

            return value;
        }

        /// <summary>
        /// GetInt, GetDateTime and GetString follow the same parameterised single-row read and
        /// return null when nothing matches.
        /// </summary>
        public int? GetInt(string muid, string column)
        {
            int? value = null;
            Dictionary<string, object> paramDictionary = new Dictionary<string, object>() { { "@MUID", muid } };
            List<int?> values = this._dataTables.DataSourceBase.GetIntsWhereAndOrdered(this._tableName, column, "MUID = @MUID", null, true, false, paramDictionary);
            if (values.Count > 0)
            {
                value = values[0];
            }

            return value;
        }

        public DateTime? GetDateTime(string muid, string column)
        {
            DateTime? value = null;
            Dictionary<string, object> paramDictionary = new Dictionary<string, object>() { { "@MUID", muid } };
            List<DateTime?> values = this._dataTables.DataSourceBase.GetDateTimesWhereAndOrdered(this._tableName, column, "MUID = @MUID", null, true, false, paramDictionary);
            if (values.Count > 0)
            {
                value = values[0];
            }

            return value;
        }

        public string GetString(string muid, string column)
        {
            string value = null;
            Dictionary<string, object> paramDictionary = new Dictionary<string, object>() { { "@MUID", muid } };
            List<string> values = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, column, "MUID = @MUID", null, true, false, paramDictionary);
            if (values.Count > 0)
            {
                value = values[0];
            }

            return value;
        }

        /// <summary>
        /// Finds the status text recorded in m_Status for this table, row and field; returns an
        /// empty string when none matches.
        /// </summary>
        public string GetStatus(string muid, string fieldName)
        {
            IMUTable tableStatus = this._dataTables["m_Status"];
            // Selects status rows whose TableName equals this table and ItemMUID equals muid, both
            // as exact matches.
            List<string> statusMuids = tableStatus.GetMUIDs("TableName", this._tableName, "ItemMUID", muid, false, null, false);

            string strStatus = string.Empty;
            foreach (string statusMuidI in statusMuids)
            {
                string fieldNameI = tableStatus.GetString(statusMuidI, "FieldName");
                // The first status row whose FieldName equals fieldName wins; the comparison is
                // ordinal and case-sensitive.
                if (fieldNameI == fieldName)
                {
                    strStatus = tableStatus.GetString(statusMuidI, "StatusText");
                    break;
                }
            }

            return strStatus;
        }

        /// <summary>
        /// Tables without sub-grids keep the default null.
        /// </summary>
        public virtual Dictionary<string, IColumnDefinitions> SubGridColumns
        {
            get { return null; }
        }

        /// <summary>
        /// Returns extra database fields not yet shown as stored user-defined columns; for example
        /// fields notes and owner with a column Notes added give a list with only owner.
        /// </summary>
        public List<string> GetImportableUserDefinedColumns()
        {
            var userDefinedColumns = new Dictionary<string, System.Data.DbType>(this.UserDefinedDBfields);
            for (int i = this._columns.DefaultColumnCount; i < this._columns.Count; i++)
            {
                // Derived columns have no database field, so they are skipped rather than removed.
                if (this._columns[i].IsDerived)
                    continue;

                // Column fields are lower-cased to match the lower-case keys of
                // UserDefinedDBfields.
                userDefinedColumns.Remove(this._columns[i].Field.ToLower());
            }

            return userDefinedColumns.Keys.ToList();
        }

        /// <summary>
        /// Adds a user-defined column of one of three kinds and returns it, or returns null when
        /// the name is empty, the kind is unknown, or the kind's preconditions fail.
        /// </summary>
        public IColumnDefinition AddUserDefinedColumn(UserDefinedColumnType type, string columnName, string columnField, DbType columnDataType, string expression = null)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }

            ColumnDefinition newColumn;
            Dictionary<string, Type> fieldInfo;

            switch (type)
            {
                // Creates a new stored column together with a new database field of the given
                // type.
                case UserDefinedColumnType.NonDrivenEditable:
                    fieldInfo = this._dataTables.DataSourceBase.GetFieldInfo(this._tableName);
                    if (string.IsNullOrEmpty(columnField))
                    {
                        // With no field given, the display name doubles as the database field
                        // name.
                        columnField = columnName;
                    }
                    // A field that already exists in the table, compared in lower case, is refused
                    // with null instead of being added twice.
                    if (fieldInfo.ContainsKey(columnField.ToLower()))
                    {
                        return null;
                    }


                    newColumn = new ColumnDefinition(columnField, columnName, Resources.BaseTable_Description, columnDataType,
                                                     eumItem.eumIItemUndefined, isReadOnly: false, isDerived: false,
                                                     isUserDefined: true, isHidden: true);
                    this._columns.Add(newColumn);
                    // The row buffer is recreated to fit the enlarged column set.
                    this._currentRow.Data = new string[this._columns.Count];

                    // new field in database
                    this._dataTables.DataSourceBase.NewTableField(this._tableName, columnField, columnDataType);

                    // insert to The UserDefinedDBfields, under the lower-case name that GetFieldInfo
                    // gives (the list may have been read after the field was added).
                    this.UserDefinedDBfields[columnField.ToLower()] = columnDataType;

                    return newColumn;

                // Exposes an existing extra database field as a column; its type comes from the
                // cached field info, not from columnDataType.
                case UserDefinedColumnType.NonDrivenEditableFromDb:
                    if (string.IsNullOrEmpty(columnField))
                    {
                        return null;
                    }
                    // The field must be a known extra database field, matched in lower case.
                    if (!this.UserDefinedDBfields.ContainsKey(columnField.ToLower()))
                    {
                        return null;
                    }
                    newColumn = new ColumnDefinition(columnField, columnName, Resources.BaseTable_Description, this.UserDefinedDBfields[columnField.ToLower()],
                                                     eumItem.eumIItemUndefined, isReadOnly: false, isDerived: false,
                                                     isUserDefined: true, isHidden: true);
                    this._columns.Add(newColumn);
                    this._currentRow.Data = new string[this._columns.Count];

                    return newColumn;

                // A derived column lives only in the column set; no database field is created and
                // the value comes from expression.
                case UserDefinedColumnType.Derived:
                    if (string.IsNullOrEmpty(columnField))
                    {
                        columnField = columnName;
                    }

                    newColumn = new ColumnDefinition(columnField, columnName, Resources.BaseTable_Description, columnDataType,
                                                     eumItem.eumIItemUndefined, isReadOnly: true, isDerived: true,
                                                     isUserDefined: true, isHidden: true);
                    this._columns.Add(newColumn);
                    // The expression engine is built after the column is added to the set.
                    newColumn.CreateMathExpressionEngineWithVariables(expression);
                    this._currentRow.Data = new string[this._columns.Count];

                    return newColumn;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Removes a user-defined column by field name, returning false when it is not found; a
        /// stored column's database field is dropped only when removeInDb is true.
        /// </summary>
        public bool RemoveUserDefinedColumn(string columnField, bool removeInDb = false)
        {
            int index = this._columns.GetIndex(columnField);
            if (index == -1)
            {
                return false;
            }


            // Read before removal, since the index is no longer valid afterwards.
            bool isDriver = this._columns[index].IsDerived;

            this._columns.RemoveUserDefined(index);
            this._currentRow.Data = new string[this._columns.Count];

            if (!isDriver)
            {
                if (removeInDb)
                {
                    // After dropping the field, its cache entry is removed and the undo/redo
                    // buffer is cleared, so no recorded edit is replayed against the dropped
                    // field.
                    this._dataTables.DataSourceBase.DeleteTableField(this._tableName, columnField);
                    this.UserDefinedDBfields.Remove(columnField.ToLower());
                    ((AmlUndoRedoManager)this._dataTables.UndoRedoManager).ClearUndoRedoBuffer();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the user-defined derived columns whose expression has a variable named
        /// columnName; an empty or null name gives an empty list.
        /// </summary>
        public List<IColumnDefinition> GetUserDefinedColumnsDerivingFrom(string columnName)
        {
            List<IColumnDefinition> returnList = new List<IColumnDefinition>();
            if (string.IsNullOrEmpty(columnName))
            {
                return returnList;
            }

            for (int i = this.Columns.DefaultColumnCount; i < this.Columns.Count; i++)
            {
                MathExpression iMathExpr = this.Columns[i].MathExpr;
                if (this.Columns[i].IsDerived && iMathExpr.Variables.ContainsKey(columnName))
                {
                    returnList.Add(this.Columns[i]);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Fills the row's user-defined cells: stored columns first, then derived ones, because
        /// derived values are computed from the string values already in the row.
        /// </summary>
        protected IRowData FillRowValuesForUserDefinedColumns(IRowData currentRowData)
        {
            ColumnDefinitions columnDefinitions = (ColumnDefinitions)this._columns;

            // User-Defined none derived column
            for (int i = columnDefinitions.DefaultColumnCount; i < columnDefinitions.Count; i++)
            {
                IColumnDefinition columnDefinition = columnDefinitions[i];
                if (!columnDefinition.IsUserDefined || columnDefinition.IsDerived)
                {
                    continue;
                }

                switch (columnDefinition.DbType)
                {
                    case System.Data.DbType.Decimal:
                        break;
                    case System.Data.DbType.Int32:
                        // A null result becomes an empty string, since a nullable int without a
                        // value prints as empty.
                        currentRowData.Data[i] = this.GetInt(currentRowData.MUID, columnDefinition.Field).ToString();
                        break;
                    case System.Data.DbType.String:
                        currentRowData.Data[i] = this.GetString(currentRowData.MUID, columnDefinition.Field);
                        break;
                    case System.Data.DbType.Double:
                        double? valueD = this.GetDouble(currentRowData.MUID, columnDefinition.Field);
                        // The double read by GetDouble is formatted for display by the column.
                        currentRowData.Data[i] = ((ColumnDefinition)columnDefinition).GetValueInUserUnitAsString(valueD);
                        break;
                    case System.Data.DbType.Time:
                    case System.Data.DbType.DateTime:
                        // A missing date also prints as an empty string; present dates use the
                        // current culture's format.
                        currentRowData.Data[i] = this.GetDateTime(currentRowData.MUID, columnDefinition.Field).ToString();
                        break;
                }  // switch
            }  // for

            // User-Defined  derived column
            for (int i = columnDefinitions.DefaultColumnCount; i < columnDefinitions.Count; i++)
            {
                IColumnDefinition columnDefinition = columnDefinitions[i];
                if (columnDefinition.IsUserDefined && columnDefinition.IsDerived)
                {
                    this.FillRowValueForDerivedUserDefinedColumn(columnDefinition, currentRowData);
                }
            }  // for

            return currentRowData;
        }

        /// <summary>
        /// Evaluates one derived column from the string cells already in the row and writes the
        /// result into its cell; an expression-less column shows the text Error.
        /// </summary>
        private void FillRowValueForDerivedUserDefinedColumn(IColumnDefinition derivedColumn, IRowData curRowData)
        {
            MathExpression mathExpr = derivedColumn.MathExpr;
            int index = this._columns.GetIndex(derivedColumn.Field);

            if (mathExpr == null)
            {
                curRowData.Data[index] = "Error";
                return;
            }

            foreach (KeyValuePair<string, IVariable> variableI in mathExpr.Variables)
            {
                // Each variable must be a column of this table, otherwise an exception is thrown.
                int nondriverIndex = this._columns.GetIndex(variableI.Key);
                if (nondriverIndex < 0)
                {
                    throw new Exception("Property '" + variableI + "' not available");
                }

                DbType dbType = this._columns[nondriverIndex].DbType;
                switch (dbType)
                {
                    case System.Data.DbType.String:
                        // Strings are bound as the raw cell text, which may be null.
                        variableI.Value.Value = (object)curRowData.Data[nondriverIndex];
                        break;

                    case System.Data.DbType.Double:
                        // Numbers and dates default to 0 or DateTime.MinValue and are replaced
                        // only if the cell text parses with the current culture, so an empty or
                        // invalid cell counts as 0.
                        double valD = 0;
                        variableI.Value.Value = (object)valD;
                        if (double.TryParse(curRowData.Data[nondriverIndex], out valD))
                        {
                            variableI.Value.Value = (object)valD;
                        }
                        break;

                    case System.Data.DbType.Int32:
                        int valI = 0;
                        variableI.Value.Value = (object)valI;
                        if (int.TryParse(curRowData.Data[nondriverIndex], out valI))
                        {
                            variableI.Value.Value = (object)valI;
                        }
                        break;

                    case System.Data.DbType.DateTime:
                    case System.Data.DbType.Time:
                        DateTime valDateTime = DateTime.MinValue;
                        variableI.Value.Value = (object)valDateTime;
                        if (DateTime.TryParse(curRowData.Data[nondriverIndex], out valDateTime))
                        {
                            variableI.Value.Value = (object)valDateTime;
                        }
                        break;

                    default:
                        throw new Exception("Unsupported data type: " + dbType);
                }
            }

            // Results are formatted with the current culture; Decimal and any unlisted type leave
            // the cell unchanged.
            switch (derivedColumn.DbType)
            {
                case System.Data.DbType.Decimal:
                    break;

                case System.Data.DbType.String:
                    string strVal = mathExpr.Evaluate<string>();
                    curRowData.Data[index] = strVal;
                    break;

                case System.Data.DbType.Double:
                    double dVal = mathExpr.Evaluate<double>();
                    curRowData.Data[index] = dVal.ToString(CultureInfo.CurrentCulture);
                    break;

                case System.Data.DbType.Int32:
                    int iVal = mathExpr.Evaluate<int>();
                    curRowData.Data[index] = iVal.ToString(CultureInfo.CurrentCulture);
                    break;

                case System.Data.DbType.DateTime:
                case System.Data.DbType.Time:
                    DateTime tVal = mathExpr.Evaluate<DateTime>();
                    curRowData.Data[index] = tVal.ToString(CultureInfo.CurrentCulture);
                    break;
            }
        }

        /// <summary>
        /// Without a type filter this is a plain existence check; with one, it asks whether muid is
        /// among rows whose typeNoFiled value is one of typeNoes.
        /// </summary>
        public virtual bool IsMUIDExist(string muid, string typeNoFiled = null, params int[] typeNoes)
        {
            if (typeNoFiled == null || typeNoes == null || !typeNoes.Any())
            {
                return this._dataTables.DataSourceBase.IsMuidExist(this._tableName, muid);
            }

            StringBuilder sb = new StringBuilder();
            foreach (int item in typeNoes)
            {
                // For type numbers 1 and 2 the builder holds 1 ,2 , and dropping the last
                // character leaves 1 ,2 , giving the clause TypeNo IN (1 ,2 ).
                sb.Append(item.ToString(CultureInfo.InvariantCulture) + " ,");
            }

            sb.Remove(sb.Length - 1, 1);
            string sql = String.Format(CultureInfo.InvariantCulture, "{0} IN ({1})", typeNoFiled, sb);

            List<string> idList = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", sql, null, true, false);
            // All matching MUIDs are fetched and the test is an ordinal, case-sensitive
            // List.Contains.
            return idList.Contains(muid);
        }

        /// <summary>
        /// Same as IsMUIDExist, but with a type filter the rows must also have Active = 1.
        /// </summary>
        public bool IsMuidExistInActive(string muid, string typeNoFiled = null, params int[] typeNoes)
        {

            if (typeNoFiled == null || typeNoes == null || !typeNoes.Any())
            {
                return this._dataTables.DataSourceBase.IsMuidExistInActive(this._tableName, muid);
            }

            StringBuilder sb = new StringBuilder();
            foreach (int item in typeNoes)
            {
                sb.Append(item.ToString(CultureInfo.InvariantCulture) + " ,");
            }

            sb.Remove(sb.Length - 1, 1);
            string sql = String.Format(CultureInfo.InvariantCulture, "{0} IN ({1}) AND Active = 1", typeNoFiled, sb);

            List<string> idList = this._dataTables.DataSourceBase.GetStringsWhereAndOrdered(this._tableName, "MUID", sql, null, true, false);
            return idList.Contains(muid);
        }

        /// <summary>
        /// Tries prefix plus the counter, incrementing each time, until an unused MUID is found:
        /// with prefix Node_, counter 1 and Node_1 and Node_2 taken, it returns Node_3 and leaves
        /// the counter at 4.
        /// </summary>
        protected string CreateUniqueMuid(string prefix)
        {
            string muid;
            do
            {
                muid = prefix + this._newMuidCount++;
            }
            while (this.IsMUIDExist(muid));

            return muid;
        }

        /// <summary>
        /// Tables that need no default records keep this empty implementation.
        /// </summary>
        public virtual void CreateDefaultRecords()
        {
            return;
        }

        /// <summary>
        /// Maps a domain display name to its integer code as an invariant string; empty names,
        /// missing domains and unmatched names all give null.
        /// </summary>
        public string GetDomainValueFromName(string field, string name, string muid = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            string subDomainId = this._CheckSubDomainId(field, muid);
            SortedList<int, string> domain = this._dataTables.GetDomain(this.TableName, field, subDomainId);
            if (domain != null)
            {
                foreach (KeyValuePair<int, string> kvp in domain)
                {
                    // Names are matched case-insensitively under the current culture, and the
                    // first match in code order wins.
                    if (string.Compare(kvp.Value, name, true, CultureInfo.CurrentCulture) == 0)
                    {
                        string val = kvp.Key.ToString(CultureInfo.InvariantCulture);
                        return val;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a stored code string to its domain name; text that does not parse as an integer, or
        /// a code outside the domain, gives null.
        /// </summary>
        public string GetDomainNameFromValue(string field, string value, string muid = null)
        {
            int intV;
            // NumberStyles.Number also accepts group separators and a zero fraction, so 3.0 is
            // read as code 3.
            if (int.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out intV))
            {
                string subDomainId = this._CheckSubDomainId(field, muid);
                SortedList<int, string> domain = this._dataTables.GetDomain(this.TableName, field, subDomainId);
                if (domain != null && domain.ContainsKey(intV))
                {
                    return domain[intV];
                }
            }

            return null;
        }

        /// <summary>
        /// True only when the domain for this field, narrowed by sub-domain when one applies,
        /// contains value.
        /// </summary>
        private bool IsDomainValueValid(string field, int value, string muid = null)
        {
            string subDomainId = this._CheckSubDomainId(field, muid);
            SortedList<int, string> domain = this._dataTables.GetDomain(this.TableName, field, subDomainId);
            if (domain != null && domain.ContainsKey(value))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the row's value of the column's DomainFilterField as sub-domain id when that
        /// filter field is a column here and a MUID is given; otherwise null, meaning the full
        /// domain.
        /// </summary>
        private string _CheckSubDomainId(string field, string muid)
        {
            IColumnDefinition columnDef = this._columns[field];
            // The filter value is read from the row through GetRow, so it is the string form shown
            // in the grid.
            string subDomainId = !string.IsNullOrEmpty(columnDef.DomainFilterField) && this._columns.GetIndex(columnDef.DomainFilterField) >= 0
                && !string.IsNullOrEmpty(muid) ? this.GetRow(muid).Data[this._columns.GetIndex(columnDef.DomainFilterField)] : null;
            return subDomainId;
        }

        /// <summary>
        /// Resets all shared validation buffers at once, making them null until the next
        /// BeforeWholeTableValidation recreates them.
        /// </summary>
        internal static void ClearBufferMuids()
        {
            _nodeIds = null;
            _linkIds = null;
            _catchmentIds = null;
            _nodeBottomLevels = null;
            _selectionListToTables = null;
        }

        /// <summary>
        /// It is called from BaseDataGridControl.CurrentCell_Changed() and From Validating().
        /// Any validation that is done in this method can be done before committing the
        /// changes to the database. The changes will only be committed if this function
        /// returns true.
        /// Validating cannot be done for all fields because most validations need to use
        /// other values of the record, that might not be updated yet. In that case such 
        /// validation should be done once all values have been committed. 
        /// The updating process is triggered in the BaseDataGridControl.DoDataTableValidate() method.
        /// </summary>
        /// <param name="muid">MUID of the row having the field containing the errors.</param>
        /// <param name="field">Field name having the error.</param>
        /// <param name="text">Unprocessed value in string form.</param>
        /// <param name="msg">Out Error string containing names.</param>
        /// <returns>True if there is no error.</returns>
        public virtual bool UITextValueValidating(string muid, string field, string text, out string msg)
        {
            // A read-only container refuses every edit before the field is even looked up.
            if (this._dataTables.IsReadOnly)
            {
                msg = Resources.BaseMsmTable_edit_not_allow_readonly;
                return false;
            }

            bool retVal;
            String strVal = text;
            msg = null;
            IColumnDefinition colDef = this.Columns[field];
            if (colDef == null)
            {
                throw new Exception("Validation error: The field name is invalid.");
            }

            // MUID edits must be allowed in the current alternative, non-empty, free of quote,
            // semicolon, asterisk and comma, unused, and at most 40 characters; for example A,B
            // fails the character rule.
            if (colDef.Field == "MUID")
            {
                if (!this._dataTables.DataSourceBase.AllowRenameMuidInCurrentAlternative(this._tableName, muid))
                {
                    msg = Resources.BaseMsmTable_Not_allowed_to_rename_MUID;
                    return false;
                }

                if (string.IsNullOrEmpty(strVal))
                {
                    msg = Resources.BaseMsmTable_The_ID_cannot_be_empty;
                    return false;
                }

                if (strVal.Contains("'") || strVal.Contains(";") || strVal.Contains("*") || strVal.Contains(","))
                {
                    msg = Resources.BaseMsmTable_invalid_charactor_for_muid;
                    return false;
                }

                if (this.IsMUIDExist(strVal))
                {
                    msg = Resources.BaseMsmTable_The_specified_ID_already_exists;
                    return false;
                }
                if (strVal.Length > 40)
                {
                    msg = Resources.BaseMsmTable_MUID_cannot_have_more_than_40_characters;
                    return false;
                }
            }

            // Coordinates may not be cleared; the empty-ID message is reused for them.
            if (colDef.Field == "GeomX" || colDef.Field == "GeomY")
            {
                if (string.IsNullOrEmpty(strVal))
                {
                    msg = Resources.BaseMsmTable_The_ID_cannot_be_empty;
                    return false;
                }
            }

            // Domain checks return early, so the empty, status-code and type checks below never
            // run for domain columns.
            if (colDef.IsDomain)
            {
                // The values shown in grid for domain fields are names and not values
                // Convert these name fields to int value, if the conversion is possible then it means validation has succeeded.
                strVal = this.GetDomainValueFromName(field, text, muid);
                if (strVal == null)
                {
                    msg = string.Format(Resources.BaseMsmTable_The_value_of_domain_column_is_invalid, field);
                    return false;
                }

                return true;
            }


            // For any other column, an empty text is accepted and means clearing the value.
            if (string.IsNullOrEmpty(strVal))
            {
                return true;
            }


            // Status-code columns accept only a known status name for their type, looked up in
            // m_StatusCode.
            if (colDef.StatusCodeType != -1)
            {
                int? id = ((IMStatusCode)this._dataTables["m_StatusCode"]).GetStatusCodeFromName(colDef.StatusCodeType, text, false);
                if (!id.HasValue)
                {
                    msg = string.Format(Resources.BaseMsmTable_The_value_of_column_is_invalid, field);
                    return false;
                }

                return true;
            }

            switch (colDef.DbType)
            {
                case System.Data.DbType.String:
                    // MaxCharNum is optional; without it any length is accepted.
                    if (colDef.MaxCharNum.HasValue && strVal.Length > colDef.MaxCharNum)
                    {
                        msg = string.Format(Resources.BaseMsmTable_The_input_string_cannot_have_more_than, colDef.MaxCharNum);
                        return false;
                    }

                    retVal = true;
                    break;

                case System.Data.DbType.Int32:
                    int valueI;
                    // Numbers are parsed with the current culture because the text is what the
                    // user typed in the grid.
                    retVal = int.TryParse(strVal, NumberStyles.Integer, CultureInfo.CurrentCulture, out valueI);
                    if (!retVal)
                    {
                        msg = Resources.BaseMsmTable_The_input_value_must_be_integer_number;
                    }

                    break;

                case System.Data.DbType.Double:
                    double valueD;
                    retVal = double.TryParse(strVal, NumberStyles.Float, CultureInfo.CurrentCulture, out valueD);
                    if (!retVal)
                    {
                        msg = Resources.BaseMsmTable_The_input_value_must_be_a_floating_number;
                    }

                    break;

                case System.Data.DbType.Time:
                case System.Data.DbType.DateTime:
                    DateTime dtVal;
                    // A date text without a time zone is taken as UTC.
                    retVal = DateTime.TryParse(strVal, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out dtVal);

                    if (!retVal)
                    {
                        msg = Resources.BaseMsmTable_The_input_data_time_format_is_invalid;
                    }

                    break;

                default:
                    msg = Resources.BaseMsmTable_Not_recognized_data_type;
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Checks a typed value, not grid text; the rules mirror UITextValueValidating, but numeric
        /// strings are parsed with the invariant culture.
        /// </summary>
        public virtual bool DataValueValidating(string muid, string field, object dataValue, out string msg)
        {
            if (this._dataTables.IsReadOnly)
            {
                msg = Resources.BaseMsmTable_edit_not_allow_readonly;
                return false;
            }

            msg = null;
            IColumnDefinition colDef = this.Columns[field];
            if (colDef == null)
            {
                throw new Exception("Validation error: The field name is invalid.");
            }

            if (colDef.Field == "MUID")
            {
                if (!this._dataTables.DataSourceBase.AllowRenameMuidInCurrentAlternative(this._tableName, muid))
                {
                    msg = Resources.BaseMsmTable_Not_allowed_to_rename_MUID;
                    return false;
                }

                // The new MUID is the value's string form, checked for empty, length, forbidden
                // characters and uniqueness in that order.
                string muidValue = dataValue.ToString();

                if (string.IsNullOrEmpty(muidValue))
                {
                    msg = Resources.BaseMsmTable_The_ID_cannot_be_empty;
                    return false;
                }

                if (muidValue.Length > 40)
                {
                    msg = Resources.BaseMsmTable_MUID_cannot_have_more_than_40_characters;
                    return false;
                }

                if (muidValue.Contains("'") || muidValue.Contains(";") || muidValue.Contains("*") || muidValue.Contains(","))
                {
                    msg = Resources.BaseMsmTable_invalid_charactor_for_muid;
                    return false;
                }

                if (this.IsMUIDExist(muidValue))
                {
                    msg = Resources.BaseMsmTable_The_specified_ID_already_exists;
                    return false;
                }
            }

            if (colDef.Field == "GeomX" || colDef.Field == "GeomY")
            {
                // Only null is refused for coordinates; any non-null object passes this check.
                if (dataValue == null)
                {
                    msg = Resources.BaseMsmTable_The_ID_cannot_be_empty;
                    return false;
                }
            }

            if (colDef.IsDomain)
            {
                // Get the string value from the obj and conver it to the int value
                int intVal;
                // A domain value may be an int, a whole double or float (2.0 becomes 2, 2.5 is
                // refused), a numeric string, or a domain name string; null and other types are
                // refused.
                if (dataValue is int)
                {
                    intVal = (int)dataValue;
                }
                else if (dataValue is double)
                {
                    double doubleVal = (double)dataValue;
                    if (doubleVal == (int)doubleVal)
                    {
                        intVal = (int)doubleVal;
                    }
                    else
                    {
                        msg = string.Format(Resources.BaseMsmTable_The_value_of_domain_column_is_invalid, field);
                        return false;
                    }
                }
                else if (dataValue is float)
                {
                    float floatVal = (float)dataValue;
                    if (floatVal == (int)floatVal)
                    {
                        intVal = (int)floatVal;
                    }
                    else
                    {
                        msg = string.Format(Resources.BaseMsmTable_The_value_of_domain_column_is_invalid, field);
                        return false;
                    }
                }
                else if (dataValue is string)
                {
                    if (!int.TryParse((string)dataValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out intVal))
                    {
                        // string name was directly passed.. convert the name to int value
                        if (string.IsNullOrEmpty(this.GetDomainValueFromName(field, (string)dataValue)))
                        {
                            msg = string.Format(Resources.BaseMsmTable_The_value_of_domain_column_is_invalid, field);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    msg = string.Format(Resources.BaseMsmTable_The_value_of_domain_column_is_invalid, field);
                    return false;
                }

                // Now check of the value being passsed is correct or not
                if (!this.IsDomainValueValid(field, intVal, muid))
                {
                    msg = string.Format(Resources.BaseMsmTable_The_value_of_domain_column_is_invalid, field);
                    return false;
                }

                return true;
            }


            // For columns that are neither domain nor MUID, null is accepted as clearing the
            // value.
            if (dataValue == null)
            {
                return true;
            }

            // A status code may be an int or a numeric string checked against codes of the
            // column's type, or a name string accepted when it matches a status name.
            if (colDef.StatusCodeType != -1)
            {
                int id;
                if (dataValue is int)
                {
                    id = (int)dataValue;
                }
                else if (dataValue is string)
                {
                    if (!int.TryParse((string)dataValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    {
                        int? idn = ((IMStatusCode)this._dataTables["m_StatusCode"]).GetStatusCodeFromName(colDef.StatusCodeType, (string)dataValue, true);
                        if (idn != null)
                        {
                            return true;
                        }
                        msg = string.Format(Resources.BaseMsmTable_The_input_statuscode_description_invalid, field);
                        return false;
                    }
                }
                else
                {
                    msg = string.Format(Resources.BaseMsmTable_The_input_value_must_be_integer_number, field);
                    return false;
                }

                // Now check of the value being passsed is correct or not
                SortedList<int, string> ids = ((IMStatusCode)this._dataTables["m_StatusCode"]).GetStatusCodesByType((StatusCodeTypeEnum)colDef.StatusCodeType, true);
                if (ids == null || !ids.ContainsKey(id))
                {
                    msg = string.Format(Resources.BaseMsmTable_The_value_of_column_is_invalid, field);
                    return false;
                }

                return true;
            }

            bool retVal;
            switch (colDef.DbType)
            {
                case System.Data.DbType.String:

                    var vs = dataValue.ToString();
                    if (colDef.MaxCharNum.HasValue && vs.Length > colDef.MaxCharNum)
                    {
                        msg = string.Format(Resources.BaseMsmTable_The_input_string_cannot_have_more_than, colDef.MaxCharNum);
                        return false;
                    }

                    retVal = true;
                    break;

                case System.Data.DbType.Int32:
                    int intVal;
                    // An int column accepts an int or an invariant-culture integer string; any
                    // other type is refused.
                    if (dataValue is int)
                    {
                        retVal = true;
                    }
                    else if (dataValue is string)
                    {
                        retVal = int.TryParse((string)dataValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out intVal);
                        if (!retVal)
                        {
                            msg = string.Format(Resources.BaseMsmTable_The_input_value_must_be_integer_number, field);
                        }
                    }
                    else
                    {
                        msg = string.Format(Resources.BaseMsmTable_The_input_value_must_be_integer_number, field);
                        retVal = false;
                    }

                    break;

                case System.Data.DbType.Double:
                    double vd;
                    // A double column also accepts int and float values, since they widen to
                    // double.
                    if (dataValue is double || dataValue is int || dataValue is float)
                    {
                        retVal = true;
                    }
                    else if (dataValue is string)
                    {
                        retVal = double.TryParse((string)dataValue, NumberStyles.Number, CultureInfo.InvariantCulture, out vd);
                        if (!retVal)
                        {
                            msg = string.Format(Resources.BaseMsmTable_The_input_value_must_be_a_floating_number, field);
                        }
                    }
                    else
                    {
                        msg = string.Format(Resources.BaseMsmTable_The_input_value_must_be_a_floating_number, field);
                        retVal = false;
                    }

                    break;

                case System.Data.DbType.Time:
                case System.Data.DbType.DateTime:
                    DateTime tVal;
                    // A date column accepts a DateTime, or a string parsed with the current
                    // culture and taken as UTC; other types are refused.
                    if (dataValue is DateTime)
                    {
                        retVal = true;
                    }
                    else if (dataValue is string)
                    {
                        retVal = DateTime.TryParse((string)dataValue, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out tVal);
                        if (!retVal)
                        {
                            msg = Resources.BaseMsmTable_The_input_data_time_format_is_invalid;
                        }
                    }
                    else
                    {
                        msg = Resources.BaseMsmTable_The_input_data_time_format_is_invalid;
                        return false;
                    }

                    break;

                default:
                    msg = Resources.BaseMsmTable_Not_recognized_data_type;
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by callers change this table's stored
        /// messages.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ValidationInfo
        {
            get { return this.validationInfo; }
        }

        /// <summary>
        /// Bulk preparation for validating the table. Called before whole table validation.
        /// </summary>
        internal virtual void PrepareTableForValidation()
        {

        }

        /// <summary>
        /// Post processing after validating the table. Called after whole table validation.
        /// </summary>
        internal virtual void CleanupTableForValidation()
        {

        }

        /// <summary>
        /// Prepares the shared buffers that are filled while the whole table is validated.
        /// </summary>
        protected virtual void BeforeWholeTableValidation()
        {
            // The subclass preparation hook runs before the shared buffers are recreated.
            this.PrepareTableForValidation();

            // Only the buffer matching the concrete table type is recreated; buffers of other
            // tables keep what earlier validations put in them.
            if (this is MSelectionTable)
            {
                _selectionListToTables = new Dictionary<string, HashSet<string>>();
            }
            else if (this is MsmNodeTable)
            {
                _nodeIds = new HashSet<string>();
                _nodeBottomLevels = new Dictionary<string, double?>();
            }
            else if (this is MsmLinkTable)
            {
                _linkIds = new HashSet<string>();
            }
            else if (this is MsmCatchmentTable)
            {
                _catchmentIds = new HashSet<string>();
            }
        }

        /// <summary>
        /// Fills the shared buffer for this table type after validation; the matching
        /// BeforeWholeTableValidation call must come first so the buffer is not null.
        /// </summary>
        protected virtual void AfterWholeTableValidation(IEnumerable<IMUData> rows)
        {
            // The subclass cleanup hook runs before the buffers are filled.
            this.CleanupTableForValidation();

            if (this is MSelectionTable)
            {
                // Selection data comes from the selection table itself, not from rows; a selection
                // id listed twice would make Dictionary.Add throw.
                MSelectionTable thisMsmteB = (MSelectionTable)this;
                List<string> selList = thisMsmteB.GetSelectionList();
                foreach (string idI in selList)
                {
                    List<string> tablesList = thisMsmteB.GetTablesInSelection(idI);
                    _selectionListToTables.Add(idI, new HashSet<string>(tablesList));
                }
            }
            else if (this is MsmNodeTable)
            {
                foreach (IMUData rowI in rows)
                {
                    _nodeIds.Add(rowI.MUID);
                    // Node rows are cast to msm_Node to read InvertLevel; rows with a null level
                    // get an id entry but no level entry.
                    if (((msm_Node)rowI).InvertLevel != null)
                        _nodeBottomLevels.Add(rowI.MUID, ((msm_Node)rowI).InvertLevel);
                }
            }
            else if (this is MsmLinkTable)
            {
                foreach (IMUData rowI in rows)
                {
                    _linkIds.Add(rowI.MUID);
                }
            }
            else if (this is MsmCatchmentTable)
            {
                foreach (IMUData rowI in rows)
                {
                    _catchmentIds.Add(rowI.MUID);
                }
            }
        }

        /// <summary>
        /// Tables without row rules treat every row as valid.
        /// </summary>
        protected virtual bool DoValidateRow(IMUData row)
        {
            return true;
        }

        protected virtual bool ValidationRequired()
        {
            return true;
        }

        /// <summary>
        /// Validate the sepecific table row.
        /// </summary>
        public bool ValidateRow(IMUData row)
        {
            // A null row is treated as valid.
            if (row == null)
                return true;

            // Old messages are removed only when no asynchronous validation is running, so the row
            // starts clean before DoValidateRow adds new ones.
            if (this._ayncValidationInProgress == 0 && this.validationInfo.ContainsKey(row.MUID))
            {
                this.validationInfo.Remove(row.MUID);
            }

            return this.DoValidateRow(row);
        }

        /// <summary>
        /// Deletes all rows of the table with one SQL statement, outside the undo/redo commands.
        /// </summary>
        public virtual void ClearRecords()
        {
            string commandStr = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0}", this._tableName);
            this._dataTables.DataSourceBase.ExecuteSqlNonQuery(commandStr);
        }

        /// <summary>
        /// Inserts one record, converting it to SI in place first unless unitConvertion is false,
        /// and then writes its user-defined field values when the record belongs to the current
        /// alternative.
        /// </summary>
        public void Insert(IMUData msmData, IDbCommand command = null, bool unitConvertion = true)
        {
            if (unitConvertion)
            {
                this.ConvertToSIUnit(msmData);
            }

            // Remembered before the call, since InsertSpecific may replace the null command with
            // one it creates.
            bool isNewCommand = command == null;
            this.InsertSpecific(msmData, ref command);
            if (command != null)
            {
                // A command supplied by the caller is left open for reuse; only one created here
                // is disposed.
                if (isNewCommand)
                {
                    command.Dispose();
                }
            }

            int currentAltId = this._dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(this._tableName).AltID;
            // User-defined values are written only when the record's AltID equals the current
            // alternative of this table, and only after the row exists.
            if (currentAltId == msmData.AltID)
            {
                this.SetUserDefinedFieldsData(msmData);
            }
        }

        /// <summary>
        /// Writes the record's UserDefinedFieldsData one value at a time; keys not in
        /// UserDefinedDBfields, which holds lower-case names, are ignored.
        /// </summary>
        private void SetUserDefinedFieldsData(IMUData msmData)
        {
            // The record is cast to mu_Base, so records of any other type throw
            // InvalidCastException.
            Dictionary<string, object> userDefinedFieldsData = ((mu_Base)msmData).UserDefinedFieldsData;
            if (userDefinedFieldsData == null)
            {
                return;
            }
            foreach (KeyValuePair<string, object> fieldValue in userDefinedFieldsData)
            {
                if (this.UserDefinedDBfields.ContainsKey(fieldValue.Key))
                {
                    this._dataTables.DataSourceBase.SetValue(this._tableName, msmData.MUID, fieldValue.Key, fieldValue.Value);
                }
            }
        }

        public void Delete(IMUData msmData)
        {
            this._dataTables.DataSourceBase.Delete(this._tableName, msmData);
        }

        /// <summary>
        /// An empty list returns at once; with useTransaction the delete is wrapped in raw BEGIN
        /// TRANSACTION and COMMIT statements.
        /// </summary>
        public void MultiDelete(IList<IMUData> msmData, bool useTransaction = false)
        {
            if (msmData != null && !msmData.Any())
            {
                return;
            }

            if (useTransaction)
            {
                this._dataTables.DataSourceBase.ExecuteSqlNonQuery("BEGIN TRANSACTION;");
            }

            this._dataTables.DataSourceBase.MultiDelete(this._tableName, msmData);

            if (useTransaction)
            {
                this._dataTables.DataSourceBase.ExecuteSqlNonQuery("COMMIT;");
            }
        }

        /// <summary>
        /// Inserts without unit conversion or user-defined field handling, returning the subclass
        /// command to the caller.
        /// </summary>
        internal IDbCommand MultiInsertAltUnaware(IEnumerable<IMUData> data)
        {
            return this.MultiInsertSpecific(data);
        }

        /// <summary>
        /// Inserts rows as given, already in SI units, reusing one command across all of them and
        /// disposing it at the end; null or empty input does nothing.
        /// </summary>
        public void MultiInsertWithoutUnitConversion(IList<IMUData> msmData, bool useTransaction = false)
        {
            if (msmData == null || !msmData.Any())
            {
                return;
            }

            if (useTransaction)
            {
                this._dataTables.DataSourceBase.ExecuteSqlNonQuery("BEGIN TRANSACTION;");
            }

            IDbCommand command = null;
            foreach (IMUData rowI in msmData)
            {
                this.InsertSpecific(rowI, ref command);
            }

            if (command != null)
            {
                command.Dispose();
            }

            // User-defined fields are written after all rows are inserted, each row checked
            // against the current alternative separately.
            foreach (IMUData rowI in msmData)
            {
                int currentAltId = this._dataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(this._tableName).AltID;
                if (currentAltId == rowI.AltID)
                {
                    this.SetUserDefinedFieldsData(rowI);
                }
            }

            if (useTransaction)
            {
                this._dataTables.DataSourceBase.ExecuteSqlNonQuery("COMMIT;");
            }
        }

        /// <summary>
        /// Converts the value to SI unless asked not to, and reports success only when exactly one
        /// row was updated.
        /// </summary>
        public bool SetValue(string muid, string column, double? valueDouble, bool unitConversion = true)
        {
            double? valDouble = unitConversion ? ((ColumnDefinition)this._columns[column]).ConvertValueToSIUnit(valueDouble, muid) : valueDouble;
            return this._dataTables.DataSourceBase.SetValue(this._tableName, muid, column, valDouble) == 1;
        }

        /// <summary>
        /// Converts double fields to SI and rekeys each entry by its column's Field; without
        /// conversion the dictionary is passed on unchanged. It always returns true.
        /// </summary>
        public bool SetValues(string muid, Dictionary<string, object> fields, bool unitConversion = true)
        {
            Dictionary<string, object> fds = new Dictionary<string, object>();

            if (unitConversion)
            {
                foreach (KeyValuePair<string, object> item in fields)
                {
                    object value = item.Value;
                    ColumnDefinition field = (ColumnDefinition)this._columns[item.Key];
                    if (field.DbType == System.Data.DbType.Double)
                    {
                        // The value must be a boxed double or null, since it is unboxed as a
                        // nullable double.
                        double? val = (double?)item.Value;
                        value = field.ConvertValueToSIUnit(val, muid);
                    }

                    fds.Add(field.Field, value);
                }
            }
            else
            {
                fds = fields;
            }
            this._dataTables.DataSourceBase.SetValues(this._tableName, muid, fds);
            return true;
        }

        public bool SetValue(string muid, string column, string value)
        {
            // The string, int and DateTime overloads store the value as given and report success
            // only for exactly one updated row.
            return this._dataTables.DataSourceBase.SetValue(this._tableName, muid, column, value) == 1;
        }

        public bool SetValue(string muid, string column, int? valueInt)
        {
            return this._dataTables.DataSourceBase.SetValue(this._tableName, muid, column, valueInt) == 1;
        }

        public bool SetValue(string muid, string column, DateTime? value)
        {
            return this._dataTables.DataSourceBase.SetValue(this._tableName, muid, column, value) == 1;
        }

        /// <summary>
        /// Runs a command directly, or through the undo/redo manager when one exists, and returns
        /// it only if it completed; null input or a read-only container gives null.
        /// </summary>
        public IDBCommand ExecuteCommand(IDBCommand cmd, object sender = null, bool bNotify = true)
        {
            if (cmd == null)
            {
                return null;
            }

            if (this._dataTables.IsReadOnly)
            {
                // In read-only mode a message box is shown, so this path needs a UI thread.
                MessageBox.Show(Resources.DataTables_ValidationInProgress);
                return null;
            }

            var undoRedoManager = this._dataTables.UndoRedoManager;
            if (undoRedoManager == null)
            {
                cmd.Execute();
            }
            else
            {
                this._dataTables.UndoRedoManager.ExecuteCommand(cmd, sender, bNotify);
            }

            if (cmd.Status == UndoCommandStatus.Completed)
            {
                return cmd;
            }

            return null;
        }

        public virtual IDBCommand GetSetMultiValuesCommand(string muid, Dictionary<string, object> newValues)
        {
            return this._GetSetMultiValuesCommand(muid, newValues);
        }

        /// <summary>
        /// Refuses an empty MUID and any change to MUID, returning null in both cases; renames go
        /// through the single-value path instead.
        /// </summary>
        private IDBCommand _GetSetMultiValuesCommand(string muid, Dictionary<string, object> newValues)
        {
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            if (newValues.ContainsKey("MUID"))
            {
                return null;
            }

            IDBCommand cmd = new SetMultiValues(this, muid, newValues);
            return cmd;
        }

        /// <summary>
        /// Wrap SetValueCommand into DataTableUndoRedoCommand
        /// </summary>
        public IDBCommand SetMultiValuesByCommand(string muid, Dictionary<string, object> newValues, object sender = null, bool bNotify = true, bool usePlainCmd = false)
        {
            // usePlainCmd bypasses a subclass override of GetSetMultiValuesCommand and builds the
            // base command directly.
            IDBCommand cmd = usePlainCmd ? this._GetSetMultiValuesCommand(muid, newValues) : this.GetSetMultiValuesCommand(muid, newValues);
            return this.ExecuteCommand(cmd, sender, bNotify);
        }

        public virtual IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {

            return this._GetSetValueCommand(muid, column, newValue);
        }

        /// <summary>
        /// Turns a grid string into a typed set-value or rename command; an empty string is treated
        /// as null, so the field is cleared.
        /// </summary>
        private IDBCommand _GetSetValueCommand(string muid, string column, string newValue)
        {
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand cmd = null;
            if (newValue == string.Empty)
            {
                newValue = null;
            }

            switch (column)
            {
                case "MUID":
                    // Renaming to an existing MUID yields no command, so ExecuteCommand returns
                    // null and nothing changes.
                    if (!this.IsMUIDExist(newValue))
                    {
                        cmd = new RenameMuid(this, muid, newValue);
                    }

                    break;

                default:
                    DbType dbType = this.Columns[column].DbType;
                    switch (dbType)
                    {
                        case System.Data.DbType.Decimal:
                            break;
                        case System.Data.DbType.String:
                            cmd = new SetValueString(this, muid, column, newValue);
                            break;

                        case System.Data.DbType.Int32:
                            int? intVal = null;
                            if (newValue != null)
                            {
                                // Convert.ToInt32 on a string uses the current culture and throws
                                // on text that is not an integer.
                                intVal = Convert.ToInt32(newValue);
                            }

                            cmd = new SetValueInt(this, muid, column, intVal);
                            break;

                        case System.Data.DbType.Double:
                            double? doubleVal = null;
                            if (newValue != null)
                            {
                                // The text is a user-unit value; it is parsed with the current
                                // culture and then converted to SI before the command stores it.
                                doubleVal = Convert.ToDouble(newValue, CultureInfo.CurrentCulture);
                                doubleVal = ((ColumnDefinition)this._columns[column]).ConvertValueToSIUnit(doubleVal, muid);
                            }

                            cmd = new SetValueDouble(this, muid, column, doubleVal);
                            break;

                        case System.Data.DbType.DateTime:
                        case System.Data.DbType.Time:

                            DateTime? dateVal = null;
                            if (newValue != null)
                            {
                                // Dates are parsed with the current culture's date format.
                                dateVal = Convert.ToDateTime(newValue, DateTimeFormatInfo.CurrentInfo);
                            }

                            cmd = new SetValueDateTime(this, muid, column, dateVal);
                            break;
                    }  // switch
                    break;
            }  // switch
            // Decimal and any unlisted type leave cmd null, so no edit happens.
            return cmd;
        }

        /// <summary>
        /// Wrap SetValueCommand into DataTableUndoRedoCommand
        /// </summary>
        public IDBCommand SetValueByCommand(string muid, string column, string newValue, object sender = null, bool bNotify = true, bool usePlainCmd = false, string coalescingValue = null)
        {
            // Same choice as SetMultiValuesByCommand: the plain path skips any subclass override
            // of GetSetValueCommand.
            IDBCommand cmd = usePlainCmd ? this._GetSetValueCommand(muid, column, newValue) : this.GetSetValueCommand(muid, column, newValue, coalescingValue);
            return this.ExecuteCommand(cmd, sender, bNotify);
        }

        public virtual IDBCommand GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            return this._GetInsertCommand(ref newMuid, geometry, fields);
        }

        public virtual IDBCommand GetInsertCommand(ref string newMuid, IGeometry geometry = null, Dictionary<string, object> fields = null)
        {
            return this._GetInsertCommand(ref newMuid, geometry, fields);
        }

        /// <summary>
        /// Builds an Insert command for a new row; a non-empty point list needs the table to be an
        /// IMUGeomTable, otherwise the cast throws.
        /// </summary>
        private IDBCommand _GetInsertCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null)
        {
            bool withGeom = geometry != null && geometry.Count > 0;
            IMUData rowData = withGeom ? ((IMUGeomTable)this).CreateRowData(geometry, newMuid) : this.CreateRowData(newMuid);
            // newMuid is overwritten with the row's MUID, so the caller learns the id the row will
            // get.
            newMuid = rowData.MUID;
            this.SetFieldsData(rowData, fields);

            IDBCommand cmd = new Insert(this, rowData);
            return cmd;
        }

        private IDBCommand _GetInsertCommand(ref string newMuid, IGeometry geometry = null, Dictionary<string, object> fields = null)
        {
            // A null or empty geometry creates a row without geometry.
            bool withGeom = geometry != null && !geometry.IsEmpty;
            IMUData rowData = withGeom ? ((IMUGeomTable)this).CreateRowData(geometry, newMuid) : this.CreateRowData(newMuid);
            newMuid = rowData.MUID;
            this.SetFieldsData(rowData, fields);

            IDBCommand cmd = new Insert(this, rowData);
            return cmd;
        }

        /// <summary>
        /// Copies field values onto the record's same-named properties, converting doubles to SI;
        /// names without a property are ignored.
        /// </summary>
        protected void SetFieldsData(IMUData rowData, Dictionary<string, object> fields)
        {
            if (fields != null)
            {
                List<ColumnDefinition> dynEumTypeFields = new List<ColumnDefinition>();
                foreach (KeyValuePair<string, object> fdI in fields)
                {
                    PropertyInfo property = rowData.GetType().GetProperty(fdI.Key);
                    if (property != null)
                    {
                        object value = fdI.Value;
                        ColumnDefinition field = (ColumnDefinition)this._columns[fdI.Key];
                        if (field.DbType == System.Data.DbType.Double)
                        {
                            // A double whose unit depends on another field is deferred until every
                            // other field is set, because GetDynamicEumTypeInfo reads that
                            // controlling field from the record.
                            if (string.IsNullOrEmpty(field.DynamicEumTypeControlField))
                            {
                                value = field.ConvertValueToSIUnit((double?)fdI.Value);
                            }
                            else
                            {
                                dynEumTypeFields.Add(field);
                                continue;
                            }
                        }

                        property.SetValue(rowData, value, null);
                    }
                }  // foreach

                foreach (ColumnDefinition fieldDefI in dynEumTypeFields)
                {
                    EumTypeInfo eumType = fieldDefI.GetDynamicEumTypeInfo(null, rowData);
                    // The deferred value is converted using the unit type resolved from the
                    // record's now-complete fields.
                    double? val = fieldDefI.ConvertValueToSIUnit((double?)fields[fieldDefI.Field], null, eumType);

                    PropertyInfo property = rowData.GetType().GetProperty(fieldDefI.Field);
                    property.SetValue(rowData, val, null);
                }
            }
        }

        /// <summary>
        /// Wrap InsertCommand into DataTableUndoRedoCommand
        /// </summary>
        public IDBCommand InsertByCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null, object sender = null, bool bNotify = true, bool usePlainCmd = false)
        {
            // usePlainCmd skips subclass overrides of GetInsertCommand, as in the other ByCommand
            // methods.
            IDBCommand cmd = usePlainCmd ? this._GetInsertCommand(ref newMuid, geometry, fields) : this.GetInsertCommand(ref newMuid, geometry, fields);

            return this.ExecuteCommand(cmd, sender, bNotify);
        }

        public IDBCommand InsertByCommand(ref string newMuid, IGeometry geometry = null, Dictionary<string, object> fields = null, object sender = null, bool bNotify = true, bool usePlainCmd = false)
        {
            IDBCommand cmd = usePlainCmd ? this._GetInsertCommand(ref newMuid, geometry, fields) : this.GetInsertCommand(ref newMuid, geometry, fields);

            return this.ExecuteCommand(cmd, sender, bNotify);
        }

        /// <summary>
        /// Copies a row as stored (SI, no conversion) under a new MUID, optionally replacing its
        /// geometry and some fields, then inserts it through an undoable Insert command.
        /// </summary>
        public void DuplicateRowByCommand(string muid, ref string newMuid, byte[] geometry = null, Dictionary<string, object> fields = null)
        {
            IMUData row = this.Get(muid, unitConversion: false, altId: -1);
            // A null newMuid lets the table generate a unique one.
            row.MUID = newMuid ?? this.CreateUniqueMuid();

            mu_GeomBase rowGeom = row as mu_GeomBase;
            // Geometry is replaced only for geometric rows; for other rows the byte array is
            // ignored.
            if (rowGeom != null && geometry != null)
            {
                rowGeom.GeometryWKB = geometry;
            }

            if (fields != null)
            {
                // Field handling matches SetFieldsData: doubles are converted to SI and
                // dynamic-unit fields are set last.
                List<ColumnDefinition> dynEumTypeFields = new List<ColumnDefinition>();
                foreach (KeyValuePair<string, object> fdI in fields)
                {
                    PropertyInfo property = row.GetType().GetProperty(fdI.Key);
                    if (property != null)
                    {
                        object value = fdI.Value;
                        ColumnDefinition field = (ColumnDefinition)this._columns[fdI.Key];
                        if (field.DbType == System.Data.DbType.Double)
                        {
                            if (string.IsNullOrEmpty(field.DynamicEumTypeControlField))
                            {
                                value = field.ConvertValueToSIUnit((double?)fdI.Value);
                            }
                            else
                            {
                                dynEumTypeFields.Add(field);
                                continue;
                            }
                        }

                        property.SetValue(row, value, null);
                    }
                }  // foreach

                foreach (ColumnDefinition fieldDefI in dynEumTypeFields)
                {
                    EumTypeInfo eumType = fieldDefI.GetDynamicEumTypeInfo(null, row);
                    double? val = fieldDefI.ConvertValueToSIUnit((double?)fields[fieldDefI.Field], null, eumType);

                    PropertyInfo property = row.GetType().GetProperty(fieldDefI.Field);
                    property.SetValue(row, val, null);
                }
            }

            this.ExecuteCommand(new Insert(this, row));
            // newMuid receives the copy's MUID even when the command did not complete.
            newMuid = row.MUID;
        }

        /// <summary>
        /// Returns a Delete command for one MUID, or null for an empty one; subclasses may override
        /// to add related work.
        /// </summary>
        public virtual IDBCommand GetDeleteCommand(string muid)
        {
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            return new Delete(this, muid);
        }

        /// <summary>
        /// Wrap DeleteCommand into DataTableUndoRedoCommand
        /// </summary>
        public IDBCommand DeleteByCommand(string muid, object sender = null, bool bNotify = true, bool usePlainCmd = false)
        {
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            IDBCommand cmd = usePlainCmd ? new Delete(this, muid) : this.GetDeleteCommand(muid);
            return this.ExecuteCommand(cmd, sender, bNotify);
        }

        /// <summary>
        /// An empty list gives no command; a null list still creates one.
        /// </summary>
        public virtual IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            if (muids != null && muids.Count == 0)
            {
                return null;
            }

            return new MultiDelete(this, muids);
        }

        /// <summary>
        /// Wrap MultiDeleteCommand into DataTableUndoRedoCommand
        /// </summary>
        public IDBCommand MultiDeleteByCommand(List<string> muids, object sender = null, bool bNotify = true, bool usePlainCmd = false)
        {
            // Commands are stored in transaction with delete
            if (muids != null && muids.Count == 0)
            {
                return null;
            }

            // The delete runs inside a container transaction, and the method returns what
            // EndTransaction yields, not the command itself.
            IDBCommand cmd = usePlainCmd ? new MultiDelete(this, muids) : this.GetMultiDeleteCommand(muids);
            this._dataTables.BeginTransaction();
            this.ExecuteCommand(cmd, sender, bNotify);
            return (IDBCommand)this._dataTables.EndTransaction();
        }

        /// <summary>
        /// Returns the configured default for this table's field as text; int and double values use
        /// their default string form, and a missing value or an unsupported type gives an empty
        /// string.
        /// </summary>
        public string GetDefaultValue(string fieldName)
        {
            if (this._columns[fieldName].DbType == System.Data.DbType.Int32)
            {
                int? val_i = AmeliaDefaultValues.GetDefaultValueInt(this._tableName, fieldName);
                return val_i.HasValue ? val_i.ToString() : string.Empty;
            }

            if (this._columns[fieldName].DbType == System.Data.DbType.Double)
            {
                double? val_d = AmeliaDefaultValues.GetDefaultValueDouble(this._tableName, fieldName);
                return val_d.HasValue ? val_d.ToString() : string.Empty;
            }

            if (this._columns[fieldName].DbType == System.Data.DbType.String)
            {
                string val_s = AmeliaDefaultValues.GetDefaultValueString(this._tableName, fieldName);
                return val_s;
            }

            return string.Empty;
        }

        public void SetDefaultValue(string fieldName, string defaultValue)
        {
            // first check if it has already ben set for this table and ignore if it is so
            string val = this.GetDefaultValue(fieldName);
            // The comparison is on the string forms, so a default of 1 and an input of 1.0 differ
            // and the new value is stored.
            if (val != defaultValue)
            {
                AmeliaDefaultValues.SetUserDefinedDefaultValue(this._tableName, fieldName, defaultValue);
            }
        }
    }
}
