/*
 * Declares what callers need from one model table: its name, owning container and column
 * definitions, reads by MUID or by filter, typed getters and setters, single and batch inserts and
 * deletes, user-defined columns and row validation. Single-row reads and field writes are keyed by
 * MUID, while the batch insert and delete take lists of IMUData with an optional transaction flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.SharedComponents;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A model table: reads and writes its rows in the active alternative, keeps its column
    /// definitions and the validation state of its rows.
    /// </summary>
    public interface IMUTable
    {
        string TableName { get; }

        /// <summary>
        /// Through the container a table reaches the other tables by name and the shared data
        /// source.
        /// </summary>
        IDataTableContainer DataTables { get; }

        IColumnDefinitions Columns { get; }

        /// <summary>
        /// Database fields of the table that are not among the built-in columns (lower-case
        /// names); null makes them read again.
        /// </summary>
        Dictionary<string, DbType> UserDefinedDBfields { get; set; }

        /// <summary>
        /// Per MUID, the invalid fields and their messages.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> ValidationInfo { get; }

        /// <summary>
        /// altId defaults to -1 and unitConversion to true; GetWhereWithoutUnitConversion and
        /// MultiInsertWithoutUnitConversion are the members that leave values unconverted.
        /// </summary>
        IMUData Get(string muid, bool attachUserDefinedFields = false, bool unitConversion = true, int altId = -1);

        IRowData GetRow(string muid);

        IEnumerable<IMUData> GetWhereWithoutUnitConversion(string whereContent, bool attachUserDefinedFields = false, bool geometry = true);

        List<string> GetMUIDs();

        /// <summary>
        /// The single-filter overload defaults to a fuzzy match, while the overload with an extra
        /// exact filter defaults to a non-fuzzy one, so leaving out the fuzzy argument matches the
        /// search filter differently depending on the overload chosen.
        /// </summary>
        List<string> GetMUIDs(string searchFilterField, string searchFilter, bool isFuzzySearch = true, string orderBy = null, bool orderByDescending = false);

        List<string> GetMUIDs(string searchFilterField, string searchFilter, string exactfilterField, string exactfilter, bool isFuzzySearch = false, string orderBy = null, bool orderByDescending = false);

        /// <summary>
        /// typeNoes is a params array, so callers can pass any number of type numbers, or none.
        /// </summary>
        bool IsMUIDExist(string muid, string typeNoFiled = null, params int[] typeNoes);

        bool IsMuidExistInActive(string muid, string typeNoFiled = null, params int[] typeNoes);

        string GetString(string muid, string column);

        int? GetInt(string muid, string column);

        double? GetDouble(string muid, string column, bool unitConversion = true);

        DateTime? GetDateTime(string muid, string column);

        /// <summary>
        /// A bare null literal passed to SetValue on IMUTable is ambiguous between these three
        /// overloads and does not compile, so callers must cast it; IMUGeomTable redeclares the
        /// string overload for that case.
        /// </summary>
        bool SetValue(string muid, string column, string value);

        bool SetValue(string muid, string column, int? valueInt);

        bool SetValue(string muid, string column, DateTime? value);

        string BuildWhereInContent(string fieldName, IEnumerable<string> muids, bool notIN = false);

        void Insert(IMUData msmData, IDbCommand command = null, bool unitConvertion = true);

        void MultiInsertWithoutUnitConversion(IList<IMUData> msmData, bool useTransaction = false);

        void Delete(IMUData msmData);

        void MultiDelete(IList<IMUData> msmData, bool useTransaction = false);

        /// <summary>
        /// newMuid is passed by ref, so the callee can replace it and the caller reads back the
        /// MUID after the call.
        /// </summary>
        IDBCommand InsertByCommand(ref string newMuid, List<Point2D> geometry = null, Dictionary<string, object> fields = null, object sender = null, bool bNotify = true, bool usePlainCmd = false);

        void CreateDefaultRecords();

        IColumnDefinition AddUserDefinedColumn(UserDefinedColumnType type, string columnName, string columnField, DbType columnDataType, string expression = null);

        void ClearAllUserDefinedColumns();

        bool ValidateRow(IMUData row);

        bool ValidatingWholeTable(bool asyncValidation = false);
    }
}
