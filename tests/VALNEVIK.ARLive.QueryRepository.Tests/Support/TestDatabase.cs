/*
 * Builds one PostgreSQL database for the whole test run. On first use it drops and recreates a
 * "_tests" copy of the configured database, runs the stub and schema scripts, and caches every
 * public table's column types and nullability. Reset truncates all cached tables between tests.
 * Insert uses the cache to reject unknown columns and to fill omitted NOT NULL columns with zero
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALNEVIK.ARLive.QueryRepository.Tests.Support
{
    /// <summary>
    /// The tests' own database: dropped, created and loaded with stubs/sqlserver.sql and huxley/schema.sql once per run.
    /// </summary>
    public sealed class TestDatabase
    {
        /// <summary>
        /// Lazy runs the costly constructor once, on first access, and by default only one thread
        /// can run it.
        /// </summary>
        private static readonly Lazy<TestDatabase> instance = new Lazy<TestDatabase>(() => new TestDatabase());

        /// <summary>
        /// Maps table name, then column name, to its data_type and whether it is nullable, both
        /// case-insensitive so the tests can use PascalCase names.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, Tuple<string, bool>>> columns;

        private TestDatabase()
        {
            // HUXLEY_CONNECTION overrides the local default connection string.
            var builder = new NpgsqlConnectionStringBuilder(
                Environment.GetEnvironmentVariable("HUXLEY_CONNECTION") ?? "Host=localhost;Username=qr;Password=qr;Database=qr");
            // For example, Database=qr gives "qr_tests". The name goes into SQL unquoted, where
            // PostgreSQL folds it to lower case anyway.
            var name = (builder.Database + "_tests").ToLowerInvariant();
            // Drop and create run from the postgres database, since a database cannot be dropped
            // while connected to it. FORCE ends other sessions on the old one.
            var admin = new NpgsqlConnectionStringBuilder(builder.ConnectionString) { Database = "postgres", Pooling = false };
            Run(admin.ConnectionString, $"DROP DATABASE IF EXISTS {name} WITH (FORCE)");
            Run(admin.ConnectionString, $"CREATE DATABASE {name}");

            builder.Database = name;
            ConnectionString = builder.ConnectionString;
            var root = FindRoot();
            // FindRoot gives the folder that holds the stubs and huxley script folders; the stub
            // script is run first.
            Run(ConnectionString, File.ReadAllText(Path.Combine(root, "stubs", "sqlserver.sql")));
            Run(ConnectionString, File.ReadAllText(Path.Combine(root, "huxley", "schema.sql")));

            columns = new Dictionary<string, Dictionary<string, Tuple<string, bool>>>(StringComparer.OrdinalIgnoreCase);
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(
                    "SELECT table_name, column_name, data_type, is_nullable = 'YES' FROM information_schema.columns WHERE table_schema = 'public'",
                    connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!columns.TryGetValue(reader.GetString(0), out var table))
                        {
                            table = new Dictionary<string, Tuple<string, bool>>(StringComparer.OrdinalIgnoreCase);
                            columns.Add(reader.GetString(0), table);
                        }

                        // Item2 is true when information_schema reports the column as nullable.
                        table.Add(reader.GetString(1), Tuple.Create(reader.GetString(2), reader.GetBoolean(3)));
                    }
                }
            }
        }

        public static TestDatabase Instance => instance.Value;

        public string ConnectionString { get; }

        public void Reset()
        {
            // A single TRUNCATE over every cached table, so reference order between tables does
            // not matter.
            Run(ConnectionString, "TRUNCATE " + string.Join(", ", columns.Keys.Select(t => "\"" + t + "\"")));
        }

        /// <summary>
        /// Inserts one row; columns left out get NULL, or a zero value where the column is NOT NULL.
        /// </summary>
        public void Insert(string table, object row)
        {
            // Every NOT NULL column starts at ZeroOf its type and is then overwritten by the row's
            // properties. Nullable columns that are not given are left out of the INSERT.
            var values = columns[table]
                .Where(c => !c.Value.Item2)
                .ToDictionary(c => c.Key, c => ZeroOf(c.Value.Item1), StringComparer.OrdinalIgnoreCase);
            foreach (var property in row.GetType().GetProperties())
            {
                // An unknown property fails before any SQL runs, naming the table and property.
                if (!columns[table].ContainsKey(property.Name))
                {
                    throw new ArgumentException($"{table} has no column {property.Name}");
                }

                var value = property.GetValue(row);
                // Enums are stored as their int value and nulls as DBNull; all other values pass
                // through unchanged.
                values[property.Name] = value is Enum ? Convert.ToInt32(value) : value ?? DBNull.Value;
            }

            using (var connection = new NpgsqlConnection(ConnectionString))
            using (var command = new NpgsqlCommand(
                $"INSERT INTO \"{table.ToLowerInvariant()}\" ({string.Join(", ", values.Keys.Select(k => "\"" + k.ToLowerInvariant() + "\""))}) " +
                $"VALUES ({string.Join(", ", values.Keys.Select((k, i) => "@p" + i))})",
                connection))
            {
                var index = 0;
                foreach (var value in values.Values)
                {
                    command.Parameters.AddWithValue("p" + index++, value);
                }

                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Matches information_schema data_type names. Any type not listed, such as the text types,
        /// gets an empty string, and timestamps get 1 January 2000.
        /// </summary>
        private static object ZeroOf(string dataType)
        {
            switch (dataType)
            {
                case "integer": return 0;
                case "smallint": return (short)0;
                case "bigint": return 0L;
                case "numeric": return 0m;
                case "boolean": return false;
                case "uuid": return Guid.Empty;
                case "bytea": return new byte[0];
                case "timestamp without time zone": return new DateTime(2000, 1, 1);
                default: return string.Empty;
            }
        }

        private static void Run(string connectionString, string sql)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// CallerFilePath supplies this source file's compile-time path. Going three levels up from
        /// its Support folder, past the test project and tests folders, gives the repository root.
        /// </summary>
        private static string FindRoot([CallerFilePath] string path = null)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", "..", ".."));
        }
    }
}
