/*
 * Query contract for employee payroll details. It covers pay frequencies keyed by integer, payroll
 * category lookups for detail line keys, and detail projections for chosen employees, all
 * employees, or one year.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IEmployeePayrollDetailQueryRepository
    {
        IDictionary<int, FrequencyOfPay> GetAllEmployeePayFrequencies(IExecutionContext executionContext);
        /// <summary>
        /// Takes an array of detail line keys and returns a list of keys of the same type, not
        /// projections.
        /// </summary>
        IList<IEmployeePayrollDetailLineKey> GetEmployeePayrollDetailLinePayrollCategories(IExecutionContext executionContext,
            IEmployeePayrollDetailLineKey[] employeePayrollDetailLineKeys);
        IDictionary<int, IEmployeePayrollDetailProjection> GetByEmployeeIds(IExecutionContext executionContext, IEnumerable<int> employeeIds);
        IDictionary<int, IEmployeePayrollDetailProjection> GetAll(IExecutionContext executionContext);
        /// <summary>
        /// Overload of GetAll that adds a year argument; both overloads return detail projections
        /// keyed by integer.
        /// </summary>
        IDictionary<int, IEmployeePayrollDetailProjection> GetAll(IExecutionContext executionContext, int year);
    }
}
