/*
 * Exercises the query extension helpers against rows inserted through Db and read through Context:
 * scalar, first-row and full fetches of projected queries, existence checks, keying entities by
 * record id, chunking a sequence and the account display format. The assertions rely on the
 * Account table holding only the rows each test inserts, so a table with nothing matching yields
 * null and false rather than a stray row.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Extensions;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class ExtensionTests : DatabaseTest
    {
        [Fact]
        public void RepositoryExtensionsFetchScalarsRowsAndExistence()
        {
            Db.Insert("Account", new { RecordId = 1, AccountName = "Cheque" });
            Db.Insert("Account", new { RecordId = 2, AccountName = "Sales" });
            var factory = new QueryFactory();
            // The alias "N" given in Select is the key the projector reads back from each row, so
            // the two have to change together.
            var names = factory.Account.Select(AccountFields.AccountName.As("N")).WithProjector(r => (string)r["N"]);

            Assert.Equal("Sales", factory.Account.Where(AccountFields.RecordId == 2).Select(AccountFields.AccountName).FetchScalar<string>(Context));
            // The order of the full fetch isn't relied on; the names are sorted before they are
            // compared.
            Assert.Equal(new[] { "Cheque", "Sales" }, names.FetchQuery(Context).OrderBy(n => n));
            // No ordering is applied to the query, so FetchFirst is only checked to return one of
            // the two names.
            Assert.Contains(names.FetchFirst(Context), new[] { "Cheque", "Sales" });
            Assert.True(factory.Exists<AccountEntity>(AccountFields.AccountName == "Sales", Context));
            Assert.True(factory.Account.Any(AccountFields.RecordId == 1).Exists(Context));
            // ToEntityDictionary keys each entity by its RecordId, so one entity with id 4 gives
            // the single key 4.
            Assert.Equal(new[] { 4 }, new[] { new AccountEntity { RecordId = 4 } }.ToEntityDictionary().Keys);
        }

        [Fact]
        public void FetchesOverNoRowsGiveNullAndFalse()
        {
            var factory = new QueryFactory();

            Assert.Null(factory.Account.Where(AccountFields.RecordId == 9).Select(AccountFields.AccountName).FetchScalar<string>(Context));
            Assert.Null(factory.Account.Select(AccountFields.AccountName.As("N")).WithProjector(r => (string)r["N"]).FetchFirst(Context));
            Assert.False(factory.Exists<AccountEntity>(AccountFields.RecordId == 9, Context));
            Assert.False(factory.Account.Any().Exists(Context));
        }

        [Fact]
        public void SplitChunksBySizeAndRejectsNullOrNonPositiveSize()
        {
            var small = new[] { 1, 2 };

            // Five items in chunks of two give two full chunks and a last chunk holding the one
            // item left over.
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5 } }, new[] { 1, 2, 3, 4, 5 }.Split(2));
            // When the input fits in one chunk, the same array instance comes back rather than a
            // copy.
            Assert.Same(small, small.Split(2).Single());
            Assert.Throws<ArgumentNullException>(() => ((int[])null).Split(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => small.Split(0));
        }

        [Fact]
        public void AccountDisplayTextIsTypeNumberPaddedToFourAndName()
        {
            Db.Insert("Account", new { RecordId = 1, AcctType = (short)AccountType.Expense, AccountNumber = 110, AccountName = "Rent" });

            // Expense with number 110 renders as "6-0110  Rent": the type number, a dash, the
            // account number padded to four digits, two spaces, then the name.
            Assert.Equal("6-0110  Rent", new AccountQueryRepository().GetAll(Context)[1].ToAccountNumberAndNameDisplayFormat());
        }
    }
}
