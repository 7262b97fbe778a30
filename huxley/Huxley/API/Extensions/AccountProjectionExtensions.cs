/*
 * Classifies accounts from their AccountType alone, except IsPaymentAccount, which also needs
 * banking details. Each method is a pure switch or comparison with no shared state, so they can be
 * called in any order. Any AccountType value with no case, including an unnamed cast such as 7,
 * falls to false.
 */
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.Huxley.API.Extensions
{
    public static class AccountProjectionExtensions
    {
        /// <summary>
        /// Returns true only for Liability, Equity, Income and OtherIncome, so Asset, CostOfSales,
        /// Expense and OtherExpense all count as debit.
        /// </summary>
        public static bool IsCredit(this IAccountValidationProjection account)
        {
            switch (account.AccountType)
            {
                case AccountType.Liability:
                case AccountType.Equity:
                case AccountType.Income:
                case AccountType.OtherIncome:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for every income, cost or expense type, which is five types in all; Asset,
        /// Liability and Equity return false.
        /// </summary>
        public static bool IsProfitAndLossAccount(this IAccountValidationProjection account)
        {
            switch (account.AccountType)
            {
                case AccountType.Income:
                case AccountType.CostOfSales:
                case AccountType.Expense:
                case AccountType.OtherIncome:
                case AccountType.OtherExpense:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Covers exactly the types that IsProfitAndLossAccount rejects among named values, so
        /// every named type lands in just one of the two groups.
        /// </summary>
        public static bool IsBalanceSheetAccount(this IAccountValidationProjection account)
        {
            switch (account.AccountType)
            {
                case AccountType.Asset:
                case AccountType.Liability:
                case AccountType.Equity:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Needs both conditions: an Asset account with null BankingDetails is not a payment
        /// account, and neither is an Income account that has banking details.
        /// </summary>
        public static bool IsPaymentAccount(this IAccountProjection account)
        {
            return account.BankingDetails != null
                && (account.AccountType == AccountType.Asset || account.AccountType == AccountType.Liability);
        }
    }
}
