/*
 * Groups register entries for one employee payroll details id and payroll category id. These are
 * the same two ids that IEmployeePayrollDetailLineKey holds as settable values.
 */
using System.Collections.Generic;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayrollCategoryRegistersProjection
    {
        ICollection<IEmployeePayrollCategoryRegister> Registers { get; }
        int EmployeePayrollDetailsId { get; }
        int PayrollCategoryId { get; }
    }
}
