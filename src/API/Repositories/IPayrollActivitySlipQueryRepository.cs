/*
 * Query contract returning a list of payroll activity slip projections between a start and end
 * date, with the week's starting day supplied by the caller.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IPayrollActivitySlipQueryRepository
    {
        List<IActivitySlipProjection> GetPayrollActivitySlips(IExecutionContext executionContext, DateTime startDate, DateTime endDate, DayOfWeek startWeek);
    }
}
