/*
 * Query contract that takes an array of entitlement accrual keys and returns the matching employee
 * payroll detail accrual projections keyed by integer.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IEmployeePayrollDetailsEntitlementAccrualQueryRepository
    {
        IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection> GetEmployeePayrollDetailsEntitlementAccruals(IExecutionContext executionContext,
            IEmployeePayrollDetailsEntitlementAccrualKey[] registerKey);
    }
}
