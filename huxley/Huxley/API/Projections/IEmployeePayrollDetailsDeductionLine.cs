/*
 * Derives from the payroll details line interface and adds no members of its own.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayrollDetailsDeductionLine : IEmployeePayrollDetailsLine
    {
    }
}
