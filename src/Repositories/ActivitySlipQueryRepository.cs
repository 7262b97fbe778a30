/*
 * Fetches activity slips for a payroll period and turns each entity into a projection through Map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.Huxley.API.Entities;
using IExecutionContext = VALNEVIK.ARLive.API.IExecutionContext;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ActivitySlipQueryRepository : QueryRepositoryBase<ActivitySlipEntity, IActivitySlipProjection>,
        IPayrollActivitySlipQueryRepository
    {
        public List<IActivitySlipProjection> GetPayrollActivitySlips(IExecutionContext executionContext,
            DateTime startDate, DateTime endDate, DayOfWeek startWeek)
        {
            // The date range covers whole days at both ends. For example, a start at 14:00 on day
            // one and an end at 08:00 on day seven return slips from 00:00 on day one up to, but
            // not including, 00:00 on day eight.
            var query = new QueryFactory().ActivitySlip
                .Where(ActivitySlipFields.Date.GreaterEqual(startDate.Date)
                    .And(ActivitySlipFields.Date.LesserThan(endDate.Date.AddDays(1)))
                    .And(ActivitySlipFields.HourlySalaryPayrollCategoryId.IsNotNull())
                )
                .AndWhere(ActivitySlipFields.PaidToEmployeeAmount == 0);
            return ExecuteQuery(executionContext, query, Map).ToList();
        }

        public static IActivitySlipProjection Map(ActivitySlipEntity source)
        {
            return CloneFactory.Copy(source);
        }
    }
}
