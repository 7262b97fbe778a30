/*
 * Holds one payroll category register entry with a settable decimal amount.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayrollCategoryRegister
    {
        decimal Amount { get; set; }
    }
}
