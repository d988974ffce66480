using System;
using System.Data;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// Helpers for building provider-neutral commands.
    /// </summary>
    public static class DbCommandExtensions
    {
        /// <summary>
        /// Adds a parameter with the given name (as written in the SQL text, e.g. "@MUID") and
        /// value to the command; a null value is sent as SQL NULL.
        /// </summary>
        public static void AddParameterWithValue(this IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
