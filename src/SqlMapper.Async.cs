/*
 * Declares an adapter that inserts an entity into a named table over a connection, optionally
 * within a transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;

public interface ISqlAdapter
{
    int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert);
}
