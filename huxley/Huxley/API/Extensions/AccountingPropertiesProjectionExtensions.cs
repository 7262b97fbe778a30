/*
 * Works out the first day of the financial year from the current fiscal year and its last month.
 */
using System;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.Huxley.API.Extensions
{
    public static class AccountingPropertiesProjectionExtensions
    {
        public static DateTime StartOfFinancialYear(this IAccountingPropertiesProjection accountingProperties)
        {
            // Builds the first day of the closing month. If LastFiscalMonth is outside 1 to 12,
            // the DateTime constructor throws ArgumentOutOfRangeException.
            var endMonth = new DateTime(accountingProperties.CurrentFiscalYear, accountingProperties.LastFiscalMonth, 1);
            // Moves to the month after the close and then back one year. For year Y with month 6,
            // that gives 1 July of Y-1; for month 12, it gives 1 January of Y.
            return endMonth.AddMonths(1).AddYears(-1);
        }
    }
}
