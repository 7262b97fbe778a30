/*
 * Names one wage payroll category type, HourlyWages, with the value 1.
 */
namespace VALNEVIK.Huxley.API.Enums.Payroll
{
    public enum WagePayrollCategoryType
    {
        HourlyWages = 1
    }
}
