/*
 * Builds a fresh PostgreSQL database, seeds a few rows, then reads them back through the query
 * repositories and prints what they return. Main first calls CreateDatabase, and the
 * ExampleContext carries its connection string. Every Insert and script then goes through Run,
 * which opens a new connection for that one command. All seeding finishes before the first read.
 * The last step stores the loaded accounts in the context before GetAccountById is called on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Npgsql;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var context = new ExampleContext(CreateDatabase());

            // Values are matched to columns by position and become @p0, @p1 and so on, so the
            // count of values must equal the count of columns. The enum is cast to short so the
            // parameter carries a plain number, and the m suffixes make the balances decimal
            // parameters.
            Insert(context, "Account", "RecordId, AcctType, Identifier, AccountNumber, AccountName, ConversionOpeningBalance, ConversionOpeningBalanceForeign, ParentPtr",
                1, (short)AccountType.Asset, "1-1100", 1100, "Cheque Account", 1500m, 0m, 0);
            Insert(context, "Account", "RecordId, AcctType, Identifier, AccountNumber, AccountName, ConversionOpeningBalance, ConversionOpeningBalanceForeign, ParentPtr",
                2, (short)AccountType.Income, "4-1000", 1000, "Sales", 0m, 0m, 0);
            // The register row belongs to account 1 for year 2026, month 11, with an Activity of
            // 320 and an Adjustment of 15. The key at the GetAccountRegisters call below names the
            // same account, year and month.
            Insert(context, "AccountRegister", "RecordId, AccountId, Year, Month, Activity, Activity13Period, Adjustment, Adjustment13Period",
                7, 1, 2026, 11, 320m, 0m, 15m, 0m);
            Insert(context, "Card", "RecordId, CardType, IsIndividual, IsVisible, Name", 5, (int)CardType.CATEGORY_EMPLOYEE, true, true, "Ada");
            // Contact log 50 refers to card 5 through its CardId column.
            Insert(context, "ContactLog", "RecordId, CardId", 50, 5);
            Insert(context, "CompanyProperty", "RecordId, Name, Type, ValueString", 3, "CompanyName", (int)PropertyType.String, "Example Pty Ltd");
            Insert(context, "AccountingProperty", "RecordId, CurrentFiscalYear, LastFiscalMonth", 1, 2027, 6);

            var accounts = new AccountQueryRepository().GetAll(context);
            // The accounts are sorted by Id so they print in id order rather than in the
            // dictionary's order.
            foreach (var account in accounts.Values.OrderBy(a => a.Id))
            {
                Console.WriteLine($"Account {account.Id}: {account.AccountName} ({account.AccountType}, credit: {account.IsCredit}, opening {account.OpeningBalance.Value})");
            }

            foreach (var card in new CardQueryRepository().GetByCardType(context, new[] { CardType.CATEGORY_EMPLOYEE }).Values)
            {
                Console.WriteLine($"Card {card.Id}: contact logs {string.Join(", ", card.ContactLogEntries)}");
            }

            var registers = new AccountRegisterQueryRepository().GetAccountRegisters(context, new IAccountRegisterKey[] { new RegisterKey { AccountId = 1, Year = 2026, Month = 11 } });
            Console.WriteLine($"Registers of account 1 in 11/2026: {string.Join(", ", registers.Keys)}; total {new AccountRegisterQueryRepository().GetRegisterTotalByAccountId(context, 1)}");

            foreach (var property in new CompanyPropertyQueryRepository().GetCompanyPropertyByName(context, new[] { "CompanyName" }).Values)
            {
                Console.WriteLine($"Company property {property.Name}: {property.Value}");
            }

            var accountingProperties = new AccountingPropertiesQueryRepository().GetFirstOrDefault(context);
            Console.WriteLine($"Financial year {accountingProperties.CurrentFiscalYear} ends in month {accountingProperties.LastFiscalMonth}");

            // The dictionary returned by GetAll is stored under ScopedValues.Accounts in the
            // context. A later set with the same key replaces it.
            context.SetGlobalValue(ScopedValues.Accounts, accounts);
            Console.WriteLine($"Scoped account 2: {context.GetAccountById<IAccountProjection>(2).AccountName}");
        }

        /// <summary>
        /// For the default connection string with database "qr", the target name becomes
        /// "qr_example". The drop and create commands run against the "postgres" database because
        /// they act on the target database. Pooling is off for these admin connections, so each one
        /// closes when it is disposed. WITH (FORCE) drops the old database even while other
        /// sessions are connected to it.
        /// </summary>
        private static string CreateDatabase([CallerFilePath] string path = null)
        {
            var builder = new NpgsqlConnectionStringBuilder(
                Environment.GetEnvironmentVariable("HUXLEY_CONNECTION") ?? "Host=localhost;Username=qr;Password=qr;Database=qr");
            var name = (builder.Database + "_example").ToLowerInvariant();
            var admin = new NpgsqlConnectionStringBuilder(builder.ConnectionString) { Database = "postgres", Pooling = false };
            Run(admin.ConnectionString, $"DROP DATABASE IF EXISTS {name} WITH (FORCE)");
            Run(admin.ConnectionString, $"CREATE DATABASE {name}");

            builder.Database = name;
            // CallerFilePath supplies this source file's compile-time path. Going one folder up
            // from its directory reaches the folder that holds the stubs and huxley folders.
            var root = Path.Combine(Path.GetDirectoryName(path), "..");
            // Each script is sent as one command. The stubs script runs before the schema script.
            Run(builder.ConnectionString, File.ReadAllText(Path.Combine(root, "stubs", "sqlserver.sql")));
            Run(builder.ConnectionString, File.ReadAllText(Path.Combine(root, "huxley", "schema.sql")));
            return builder.ConnectionString;
        }

        private static void Insert(ExampleContext context, string table, string columns, params object[] values)
        {
            Run(context.ConnectionString,
                $"INSERT INTO {table} ({columns}) VALUES ({string.Join(", ", values.Select((v, i) => "@p" + i))})",
                values);
        }

        private static void Run(string connectionString, string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }

                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A settable key type that is passed to GetAccountRegisters to pick registers by account,
        /// year and month.
        /// </summary>
        private sealed class RegisterKey : IAccountRegisterKey
        {
            public int AccountId { get; set; }

            public int Year { get; set; }

            public int Month { get; set; }
        }
    }
}
