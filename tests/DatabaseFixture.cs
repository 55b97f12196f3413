using System;
using System.IO;
using Dapper.AOT;
using Npgsql;

namespace Backend.Tests
{
    /// <summary>
    /// Gives a test class a fresh schema of its own on the server that PG_CONNECTION_STRING names,
    /// with src/schema.sql applied through Execute13.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        private readonly string baseConnectionString;
        private readonly string schemaName = "test_" + Guid.NewGuid().ToString("N");

        public DatabaseFixture()
        {
            baseConnectionString = Environment.GetEnvironmentVariable("PG_CONNECTION_STRING");
            if (string.IsNullOrEmpty(baseConnectionString))
            {
                throw new InvalidOperationException("PG_CONNECTION_STRING is not set: run the tests through scripts/with-postgres.");
            }
            ConnectionString = new NpgsqlConnectionStringBuilder(baseConnectionString) { SearchPath = schemaName }.ConnectionString;
            using (var connection = new NpgsqlConnection(baseConnectionString))
            {
                connection.Open();
                connection.Execute13("create schema " + schemaName, null, null, null, null);
            }
            using (var connection = Open())
            {
                connection.Execute13(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), null, null, null, null);
            }
        }

        public string ConnectionString { get; }

        public NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs a statement with positional parameters ($1, $2, ...) through plain Npgsql, for the
        /// rows that no helper writes, and gives back the first column of the first row.
        /// </summary>
        public object Scalar(string sql, params object[] values)
        {
            using var connection = Open();
            using var command = new NpgsqlCommand(sql, connection);
            foreach (var value in values)
            {
                command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
            }
            return command.ExecuteScalar();
        }

        public void Dispose()
        {
            using var connection = new NpgsqlConnection(baseConnectionString);
            connection.Open();
            connection.Execute13("drop schema " + schemaName + " cascade", null, null, null, null);
        }
    }
}
