/*
 * Integration tests for the account query repositories. Each test seeds table rows through
 * Db.Insert, then calls repositories with the inherited Context and checks the returned
 * dictionaries, lists, totals and flags against figures worked out by hand from the seeded rows.
 * Lookups by composite Key objects must match every key part together, and the register date
 * window is checked at its month edges. The guard tests put many repository checks into one array
 * of Func<int, bool>, so one seeded data set is asserted against a used account and an unused one.
 * The captured variables t and types change the filters passed by calls made after they are
 * reassigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class AccountTests : DatabaseTest
    {
        /// <summary>
        /// Account 1 has a bank detail row and only a local opening balance, and account 2 has no
        /// bank detail and only a foreign opening balance, so each value is checked both present
        /// and missing.
        /// </summary>
        [Fact]
        public void AccountReadsCarryBankDetailsAndDerivedFlags()
        {
            // AcctType is stored as the short value of the enum, and the read must map it back to
            // AccountType.
            Db.Insert("Account", new { RecordId = 1, AcctType = (short)AccountType.Asset, Identifier = "1-1100", AccountName = "Cheque", ConversionOpeningBalance = 250m });
            Db.Insert("Account", new { RecordId = 2, AcctType = (short)AccountType.Income, Identifier = "4-1000", AccountName = "Sales", ForeignCurrencyId = 3, ConversionOpeningBalanceForeign = 7m });
            Db.Insert("AccountBankDetail", new { RecordId = 10, AccountId = 1, BankingDetailsId = 44 });

            var repository = new AccountQueryRepository();
            var accounts = repository.GetAll(Context);

            Assert.Equal(new[] { 1, 2 }, accounts.Keys.OrderBy(k => k));
            var cheque = accounts[1];
            Assert.Equal("Cheque", cheque.AccountName);
            Assert.Equal(AccountType.Asset, cheque.AccountType);
            // Banking details 44 reach the account through the AccountBankDetail row whose
            // AccountId is 1, not through a column on Account.
            Assert.Equal(44, cheque.BankingDetails.BankingDetailsId);
            Assert.Equal(250m, cheque.OpeningBalance.Value);
            // No ConversionOpeningBalanceForeign was inserted for account 1, so the foreign
            // opening balance stays null rather than 0.
            Assert.Null(cheque.OpeningBalanceForeign);
            // The Asset type makes the account a balance-sheet account that is not credit; the
            // Income type of account 2 makes it profit-and-loss and credit.
            Assert.True(cheque.IsBalanceSheetAccount);
            Assert.False(cheque.IsCredit);
            var sales = accounts[2];
            Assert.Null(sales.BankingDetails);
            Assert.Equal(7m, sales.OpeningBalanceForeign);
            Assert.True(sales.IsCredit);
            Assert.True(sales.IsProfitAndLossAccount);
            // GetByIds and GetPreviousAccount must also attach bank details. With type Asset and
            // identifier "1-2000" the result is account 1, identifier "1-1100", the only Asset
            // account.
            Assert.Equal(44, repository.GetByIds(Context, new[] { 1 })[1].BankingDetails.BankingDetailsId);
            Assert.Equal(44, repository.GetPreviousAccount(Context, AccountType.Asset, "1-2000").BankingDetails.BankingDetailsId);
        }

        [Fact]
        public void AccountBalancesReadCurrentAndSummedBalances()
        {
            Db.Insert("AccountBalance", new { RecordId = 1, AccountId = 1, CurrentBalance = 100m, CurrentBalanceForeign = 5m });
            Db.Insert("AccountBalance", new { RecordId = 2, AccountId = 2, CurrentBalance = 10m, CurrentBalanceForeign = 1m });
            Db.Insert("AccountBalance", new { RecordId = 3, AccountId = 2, CurrentBalance = -3m });
            var r = new AccountBalancesQueryRepository();

            // GetAccountBalance returns CurrentBalance alone, and null for an account that has no
            // balance row.
            Assert.Equal(100m, r.GetAccountBalance(Context, 1));
            Assert.Null(r.GetAccountBalance(Context, 9));
            // The sum covers every row of the account: account 1 gives 100 + 5 = 105, account 2
            // gives 10 + 1 - 3 = 8, with row 3 adding nothing for its missing foreign balance, and
            // account 9 gives 0, not null.
            Assert.Equal(105m, r.GetSumOfBalanceAndBalanceForeign(Context, 1));
            Assert.Equal(8m, r.GetSumOfBalanceAndBalanceForeign(Context, 2));
            Assert.Equal(0m, r.GetSumOfBalanceAndBalanceForeign(Context, 9));
            // GetAll is keyed by RecordId, not by AccountId.
            Assert.Equal(2, r.GetAll(Context)[3].AccountId);
            Assert.Equal(1, r.GetAccountBalanceByAccountId(Context, 1).Id);
            // Account 2 has two balance rows, so the lookup by account throws
            // InvalidOperationException instead of picking one of them.
            Assert.Throws<InvalidOperationException>(() => r.GetAccountBalanceByAccountId(Context, 2));
        }

        [Fact]
        public void GetAccountForeignBalancesMatchesAccountAndCurrencyTogether()
        {
            Db.Insert("AccountBalanceForeign", new { RecordId = 1, AccountId = 1, CurrencyId = 5 });
            Db.Insert("AccountBalanceForeign", new { RecordId = 2, AccountId = 1, CurrencyId = 6 });
            Db.Insert("AccountBalanceForeign", new { RecordId = 3, AccountId = 2, CurrencyId = 5 });
            var r = new AccountBalanceForeignQueryRepository();

            // Key pairs match as a whole. (1, 5) finds row 1, but (2, 6) finds nothing, although
            // account 2 and currency 6 each appear in other rows. Separate IN tests per column
            // would also have returned rows 2 and 3.
            Assert.Equal(new[] { 1 }, r.GetAccountForeignBalances(Context, new[] { new Key { AccountId = 1, CurrencyId = 5 }, new Key { AccountId = 2, CurrencyId = 6 } }).Keys);
            // An empty key array gives an empty result, while null throws ArgumentNullException.
            Assert.Empty(r.GetAccountForeignBalances(Context, new Key[0]));
            Assert.Throws<ArgumentNullException>(() => r.GetAccountForeignBalances(Context, null));
        }

        [Fact]
        public void AccountRegistersReadByKeyWindowAndTotals()
        {
            Db.Insert("AccountRegister", new { RecordId = 1, AccountId = 1, Year = 2023, Month = 11, Activity = 10m, Activity13Period = 1m, Adjustment = 2m, Adjustment13Period = 3m });
            Db.Insert("AccountRegister", new { RecordId = 2, AccountId = 1, Year = 2024, Month = 3, Activity = 5m, Adjustment = 1m });
            Db.Insert("AccountRegister", new { RecordId = 3, AccountId = 2, Year = 2023, Month = 3 });
            var r = new AccountRegisterQueryRepository();

            // Only (1, 2024, 3) matches, row 2. (1, 2023, 3) fails on the month, because row 1 is
            // month 11, and (2, 2024, 3) fails on the year, because row 3 is 2023.
            Assert.Equal(new[] { 2 }, r.GetAccountRegisters(Context, new[] { new Key { AccountId = 1, Year = 2024, Month = 3 }, new Key { AccountId = 1, Year = 2023, Month = 3 }, new Key { AccountId = 2, Year = 2024, Month = 3 } }).Keys);
            Assert.Empty(r.GetAccountRegisters(Context, new Key[0]));
            Assert.Throws<ArgumentNullException>(() => r.GetAccountRegisters(Context, null));
            Assert.Equal(new[] { 1, 2 }, r.GetAccountRegistersByAccountId(Context, 1).Select(x => x.Id).OrderBy(i => i));
            // The window 1 Dec 2023 to 1 Mar 2024 keeps row 2 (March 2024). It drops row 1
            // (November 2023) and row 3 (account 2, March 2023).
            Assert.Equal(new[] { 2 }, r.GetByIds(Context, new[] { 1, 2 }, new DateTime(2023, 12, 1), new DateTime(2024, 3, 1)).Select(x => x.Id));
            // A start of 30 Nov 2023 still keeps row 1 from November, so the start is compared by
            // year and month, not by day. The end of 29 Feb 2024 drops row 2 from March.
            Assert.Equal(new[] { 1 }, r.GetByIds(Context, new[] { 1 }, new DateTime(2023, 11, 30), new DateTime(2024, 2, 29)).Select(x => x.Id));
            Assert.Empty(r.GetByIds(Context, new int[0], DateTime.MinValue, DateTime.MaxValue));
            Assert.Throws<ArgumentNullException>(() => r.GetByIds(Context, null, DateTime.MinValue, DateTime.MaxValue));
            // Both dates fall in March 2024, yet a start on the 2nd after an end on the 1st throws
            // ArgumentException, so the argument check compares full dates.
            Assert.Throws<ArgumentException>(() => r.GetByIds(Context, new[] { 1 }, new DateTime(2024, 3, 2), new DateTime(2024, 3, 1)));
            // The register total adds all four columns: row 1 gives 10 + 1 + 2 + 3 = 16 and row 2
            // gives 5 + 1 = 6, so 22. The activity-and-adjustment total leaves out both 13-period
            // columns: 10 + 2 + 5 + 1 = 18.
            Assert.Equal(22m, r.GetRegisterTotalByAccountId(Context, 1));
            Assert.Equal(18m, r.GetActivityAndAdjustmentTotalValueByAccountId(Context, 1));
            // An account with no registers totals 0 rather than null.
            Assert.Equal(0m, r.GetRegisterTotalByAccountId(Context, 9));
            Assert.Equal(0m, r.GetActivityAndAdjustmentTotalValueByAccountId(Context, 9));
        }

        [Fact]
        public void SetUpGuardsFindAccountsInUse()
        {
            // The Item row puts a different account in each of its four account columns, so each
            // column can be checked on its own.
            Db.Insert("Item", new { ExpenseAccountId = 1, CostOfSalesAccountId = 3, IncomeAccountId = 4, AssetAccountId = 5 });
            Db.Insert("Activity", new { IncomeAccountId = 1 });
            Db.Insert("AccountBudget", new { AccountId = 1, Amount = 5m });
            // Account 2 has a budget row with no Amount, so the budget guard must still report
            // false for it.
            Db.Insert("AccountBudget", new { RecordId = 2, AccountId = 2 });
            Db.Insert("CustomerSellingDetail", new { IncomeAccountId = 1 });
            Db.Insert("SupplierBuyingDetail", new { ExpenseAccountId = 1 });
            Db.Insert("BankFeedAccount", new { AccountId = 1 });
            Db.Insert("BankFeedRuleAccount", new { AccountId = 1 });
            Db.Insert("BankFeedRuleAllocation", new { AccountId = 1 });
            // The template and every line-template row carry Type 3, matching t below. Account 3
            // is linked only through a template line whose parent is template 1.
            Db.Insert("BusinessEventTemplate", new { RecordId = 1, Type = 3, AccountId = 1 });
            Db.Insert("BusinessEventLineTemplate", new { BusinessEventTemplateId = 1, AccountId = 3 });
            Db.Insert("SaleOrderLineTemplate", new { Type = 3, AccountId = 1 });
            Db.Insert("SaleQuoteLineTemplate", new { Type = 3, AccountId = 1 });
            Db.Insert("PurchaseOrderLineTemplate", new { Type = 3, AccountId = 1 });
            Db.Insert("PurchaseQuoteLineTemplate", new { Type = 3, AccountId = 1 });
            // Each template guard captures t itself, so reassigning t changes the type that later
            // calls pass.
            var t = 3;
            var guards = new Func<int, bool>[]
            {
                a => new ItemQueryRepository().AreThereAnyItemsForAccount(Context, a),
                a => new ActivityQueryRepository().IsAccountReferenced(Context, a),
                a => new AccountBudgetQueryRepository().IsAccountHasAnyAmount(Context, a),
                a => new CustomerSellingDetailQueryRepository().HasAccountLinkedCustomerSellingDetail(Context, a),
                a => new SupplierBuyingDetailQueryRepository().HasAccountLinkedSupplierBuyingDetail(Context, a),
                a => new BankFeedAccountQueryRepository().IsAccountReferencedByBankFeedAccounts(Context, a),
                a => new BankFeedRuleAccountQueryRepository().IsAccountReferencedByBankFeedRules(Context, a),
                a => new BankFeedRuleAllocationQueryRepository().IsAccountReferencedByBankFeedRules(Context, a),
                a => new BusinessEventTemplateQueryRepository().AreThereAnyLinkedBusinessTemplateTypeForAccount(Context, a, new List<BusinessEventTemplateType> { (BusinessEventTemplateType)t }),
                a => new SaleOrderLineTemplateQueryRepository().HasLinkedAccount(Context, a, new[] { (SaleOrderLineTemplateType)t }),
                a => new SaleQuoteLineTemplateQueryRepository().HasLinkedAccount(Context, a, new[] { (SaleQuoteLineTemplateType)t }),
                a => new PurchaseOrderLineTemplateQueryRepository().HasLinkedAccount(Context, a, new[] { (PurchaseOrderLineTemplateType)t }),
                a => new PurchaseQuoteLineTemplateQueryRepository().HasLinkedAccount(Context, a, new[] { (PurchaseQuoteLineTemplateType)t }),
            };

            // All thirteen guards are true for account 1 and false for account 2, which appears
            // only in the budget row without an amount.
            Assert.All(guards, g => Assert.True(g(1)));
            Assert.All(guards, g => Assert.False(g(2)));
            // The item's cost of sales, income and asset accounts (3, 4 and 5) count as used, just
            // like its expense account 1.
            Assert.Equal(new[] { true, true, true }, new[] { 3, 4, 5 }.Select(guards[0]));
            // Account 3 is found only through the template line, because its parent template has
            // the listed type.
            Assert.True(guards[8](3));
            // With t = 4, no template or line-template row has a listed type, so the guards from
            // index 8 on are false even for account 1.
            t = 4;
            Assert.All(guards.Skip(8), g => Assert.False(g(1)));
        }

        [Fact]
        public void PostingAndPayrollGuardsFindAccountsInUse()
        {
            Db.Insert("JournalLine", new { AccountRecordId = 1 });
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = BusinessEventOfType.Sale, AccountId = 1 });
            Db.Insert("BusinessEventLine", new { ParentBusinessEventId = 1, AccountId = 3 });
            Db.Insert("JobRegister", new { AccountId = 1 });
            Db.Insert("JobBalance", new { AccountId = 1 });
            Db.Insert("JobBudget", new { AccountId = 1 });
            Db.Insert("EmployeePayrollDetail", new { WagesExpenseAccountId = 1 });
            // The three categories show which columns count. A Wages category links its account 1
            // but not its expense account 2. A Superannuation category links both 4 and 5. A
            // WagesGroup category does not link its account 6.
            Db.Insert("PayrollCategory", new { RecordId = 1, Type = PayrollCategoryType.Wages, AccountId = 1, ExpenseAccountId = 2 });
            Db.Insert("PayrollCategory", new { RecordId = 2, Type = PayrollCategoryType.Superannuation, AccountId = 4, ExpenseAccountId = 5 });
            Db.Insert("PayrollCategory", new { RecordId = 3, Type = PayrollCategoryType.WagesGroup, AccountId = 6 });
            Db.Insert("ProfitSplitAllocation", new { RetainedEarningsAccountRecordId = 1, CurrentEarningsAccountRecordId = 7 });
            // guards[1] captures types, so assigning a new list later changes the types that later
            // calls pass.
            var types = new List<BusinessEventOfType> { BusinessEventOfType.Sale };
            var guards = new Func<int, bool>[]
            {
                a => new JournalTransactionQueryRepository().AreThereAnyJournalTransactionsForAccount(Context, a),
                a => new BusinessEventQueryRepository().DoesEventOrEventLineLinkedAccount(Context, a, types),
                a => new JobRegisterQueryRepository().AreThereAnyJobRegisterForAccount(Context, a),
                a => new JobBalanceQueryRepository().HasAccountLinkedJobBalance(Context, a),
                a => new JobBudgetsQueryRepository().HasAccountLinkedJobBudget(Context, a),
                a => new EmployeePayrollDetailQueryRepository().HasAccountLinkedEmployeePayrollDetail(Context, a),
                a => new PayrollCategoryQueryRepository().HasLinkedPayrollCategory(Context, a),
                a => new ProfitSplitAllocationQueryRepository().AreThereAnyProfitSplitAllocationForAccounts(Context, new List<int> { 9, a }),
            };

            Assert.All(guards, g => Assert.True(g(1)));
            // Account 2 is false everywhere, including the payroll guard, even though the Wages
            // category uses it as its expense account.
            Assert.All(guards, g => Assert.False(g(2)));
            // Account 3 is found only through an event line whose parent event is a Sale, the
            // listed type.
            Assert.True(guards[1](3));
            // Superannuation accounts 4 and 5 give true, and the WagesGroup account 6 gives false.
            Assert.Equal(new[] { true, true, false }, new[] { 4, 5, 6 }.Select(guards[6]));
            // guards[7] passes account 9 together with the tested account. No row references 9, so
            // the result follows the other account: the current earnings account 7 gives true, as
            // does the retained earnings account 1.
            Assert.True(guards[7](7));
            // With only Purchase listed, the Sale event no longer counts, so even account 1
            // reports false.
            types = new List<BusinessEventOfType> { BusinessEventOfType.Purchase };
            Assert.False(guards[1](1));
        }
    }
}
