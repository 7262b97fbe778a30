using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class AccountTests : DatabaseTest
    {
        [Fact]
        public void GetAllReadsAccountsWithBankDetailsAndDerivedFlags()
        {
            Db.Insert("Account", new { RecordId = 1, AcctType = (short)AccountType.Asset, Identifier = "1-1100", AccountName = "Cheque", ConversionOpeningBalance = 250m });
            Db.Insert("Account", new { RecordId = 2, AcctType = (short)AccountType.Income, Identifier = "4-1000", AccountName = "Sales", ForeignCurrencyId = 3, ConversionOpeningBalanceForeign = 7m });
            Db.Insert("AccountBankDetail", new { RecordId = 10, AccountId = 1, BankingDetailsId = 44 });

            var accounts = new AccountQueryRepository().GetAll(Context);

            Assert.Equal(new[] { 1, 2 }, accounts.Keys.OrderBy(k => k));
            var cheque = accounts[1];
            Assert.Equal("Cheque", cheque.AccountName);
            Assert.Equal(AccountType.Asset, cheque.AccountType);
            Assert.Equal(44, cheque.BankingDetails.BankingDetailsId);
            Assert.Equal(250m, cheque.OpeningBalance.Value);
            Assert.Null(cheque.OpeningBalanceForeign);
            Assert.True(cheque.IsBalanceSheetAccount);
            Assert.False(cheque.IsCredit);
            var sales = accounts[2];
            Assert.Null(sales.BankingDetails);
            Assert.Equal(7m, sales.OpeningBalanceForeign);
            Assert.True(sales.IsCredit);
            Assert.True(sales.IsProfitAndLossAccount);
        }
    }
}
