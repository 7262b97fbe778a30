/*
 * Lists account types. The values skip 7, so a cast 7 is unnamed and the extension methods
 * classify it as none of credit, profit and loss or balance sheet.
 */
namespace VALNEVIK.Huxley.API.Entities
{
    public enum AccountType
    {
        Asset = 1,
        Liability = 2,
        Equity = 3,
        Income = 4,
        CostOfSales = 5,
        Expense = 6,
        OtherIncome = 8,
        OtherExpense = 9
    }
}
