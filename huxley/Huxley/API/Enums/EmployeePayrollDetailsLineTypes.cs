/*
 * Lists the line types of employee payroll details, numbered 1 to 14. Wages, tax, deduction,
 * entitlement and expense come first, then hourly wage. The six superannuation kinds follow: an
 * expense line and deductions before and after tax, each in a system form and a user-defined form.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum EmployeePayrollDetailsLineTypes
    {
        Wages = 1,
        Tax = 2,
        Deduction = 3,
        UserDefinedDeduction = 4,
        Entitlement = 5,
        UserDefinedEntitlement = 6,
        Expense = 7,
        HourlyWage = 8,
        SuperannuationExpenseLine = 9,
        SuperannuationDeductionBeforeTax = 10,
        SuperannuationDeductionAfterTax = 11,
        UserDefinedSuperannuationExpenseLine = 12,
        UserDefinedSuperannuationDeductionBeforeTax = 13,
        UserDefinedSuperannuationDeductionAfterTax = 14
    }
}
