/*
 * Maps a date to a payroll year that starts in month 7.
 */
using System;

namespace VALNEVIK.Huxley.Utilities
{
    public static class DateUtility
    {
        private const int FirstMonthOfPayrollYear = 7;

        public static int GetPayrollYear(this DateTime date)
        {
            // Example: month 7 of year N gives N+1, and month 6 of year N+1 also gives N+1. Day
            // and time are ignored.
            return date.Month >= FirstMonthOfPayrollYear ? date.Year + 1 : date.Year;
        }
    }
}
