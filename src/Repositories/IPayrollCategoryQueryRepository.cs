/*
 * Query contract returning all payroll category projections keyed by integer; callers pass default
 * federal wages and hours category ids.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public interface IPayrollCategoryQueryRepository
    {
        IDictionary<int, IPayrollCategoryProjection> GetAll(IExecutionContext executionContext, int defaultFederalWagesPayrollCategoryId, int defaultFederalHoursPayrollCategoryId);
    }
}
