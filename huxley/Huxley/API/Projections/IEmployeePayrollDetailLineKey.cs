/*
 * Keys a payroll detail line by employee payroll details id and payroll category id.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayrollDetailLineKey
    {
        int EmployeePayrollDetailsId { get; set; }
        int PayrollCategoryId { get; set; }
    }
}
