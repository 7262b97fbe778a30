/*
 * Describes an hourly wages line with a payroll category id, an account id and a decimal hour
 * count. Its Amount can be read but not replaced.
 */
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public interface IEmployeePaymentEventHourlyWagesLine : IEmployeePaymentEventLineBase
    {
        int HourlyWagesPayrollCategoryId { get; set; }
        int AccountId { get; set; }
        decimal Hours { get; set; }
        MutableAmount Amount { get; }
    }
}
