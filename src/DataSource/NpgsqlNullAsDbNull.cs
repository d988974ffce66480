/*
 * Wraps an NpgsqlConnection as a DbConnection. Its properties, open, close and transactions pass
 * straight through to the inner connection. The only change is in the commands it creates: before
 * ExecuteNonQuery, ExecuteScalar or a reader runs, they replace each null parameter value with
 * DBNull. Code that builds commands through the DbConnection interface can therefore leave null to
 * mean SQL NULL.
 */
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// The module's commands leave null in a parameter for SQL NULL, as SQLite takes it; Npgsql 8
    /// refuses a null parameter value ("must have ... its Value set"). DataSourcePostGIS hands out
    /// its connection through this adapter, whose commands send a null value as DBNull.
    /// </summary>
    internal sealed class NpgsqlNullAsDbNullConnection : DbConnection
    {
        private readonly NpgsqlConnection _connection;

        public NpgsqlNullAsDbNullConnection(NpgsqlConnection connection)
        {
            _connection = connection;
            // Suppresses the finalizer inherited through DbConnection, so the wrapper itself is
            // never finalized.
            GC.SuppressFinalize(this);
        }

        public NpgsqlConnection InnerConnection { get { return _connection; } }

        public override string ConnectionString
        {
            get { return _connection.ConnectionString; }
            set { _connection.ConnectionString = value; }
        }

        public override string Database { get { return _connection.Database; } }
        public override string DataSource { get { return _connection.DataSource; } }
        public override string ServerVersion { get { return _connection.ServerVersion; } }
        public override ConnectionState State { get { return _connection.State; } }
        public override void ChangeDatabase(string databaseName) { _connection.ChangeDatabase(databaseName); }
        public override void Close() { _connection.Close(); }
        public override void Open() { _connection.Open(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return _connection.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            // The command is bound to the inner connection itself, so it shares that connection's
            // state and the transactions that BeginDbTransaction returns.
            return new NullAsDbNullCommand { Connection = _connection };
        }

        private sealed class NullAsDbNullCommand : NpgsqlCommand
        {
            public override int ExecuteNonQuery()
            {
                NullsAsDbNull();
                return base.ExecuteNonQuery();
            }

            public override object ExecuteScalar()
            {
                NullsAsDbNull();
                return base.ExecuteScalar();
            }

            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
            {
                NullsAsDbNull();
                return base.ExecuteDbDataReader(behavior);
            }

            private void NullsAsDbNull()
            {
                foreach (NpgsqlParameter parameter in Parameters)
                {
                    if (parameter.Value == null)
                        parameter.Value = DBNull.Value;
                }
            }
        }
    }
}
