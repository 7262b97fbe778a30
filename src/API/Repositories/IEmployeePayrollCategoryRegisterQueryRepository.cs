/*
 * Query contract returning employee payroll category register projections as a list, with an
 * optional date argument.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IEmployeePayrollCategoryRegisterQueryRepository
    {
        IList<IEmployeePayrollCategoryRegistersProjection> GetAll(IExecutionContext executionContext, DateTime? date = null);
    }
}
