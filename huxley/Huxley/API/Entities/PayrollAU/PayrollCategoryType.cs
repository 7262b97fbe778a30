/*
 * Lists payroll category types with explicit values from 1 to 10. The group kinds WagesGroup and
 * HoursGroup take the last two values.
 */
namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public enum PayrollCategoryType
    {
        Wages = 1,
        Deduction = 2,
        Leave = 3,
        Tax = 4,
        EarningsLump = 5,
        EarningsSalary = 6,
        Superannuation = 7,
        EmployerExpense = 8,
        WagesGroup = 9,
        HoursGroup = 10
    }
}
