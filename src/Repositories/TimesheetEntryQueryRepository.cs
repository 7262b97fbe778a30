/*
 * Finds the timesheet entries in a date range that have no hours paid yet, for the payroll
 * timesheet query interface. GetPayrollTimesheets builds the filter and maps each row by a plain
 * copy into the projection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class TimesheetEntryQueryRepository : QueryRepositoryBase<TimesheetEntryEntity, ITimesheetEntryProjection>, IPayrollTimesheetEntryQueryRepository
    {
        public List<ITimesheetEntryProjection> GetPayrollTimesheets(IExecutionContext executionContext, DateTime startDate, DateTime endDate, DayOfWeek startWeek)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory
                .TimesheetEntry
                .Where(TimesheetEntryFields.Date.GreaterEqual(startDate.Date).And(TimesheetEntryFields.Date.LesserThan(endDate.Date.AddDays(1))))
                .AndWhere(TimesheetEntryFields.HoursPaid == 0m);
            return ExecuteQuery(executionContext, query, Map).ToList();
        }

        public static ITimesheetEntryProjection Map(TimesheetEntryEntity source)
        {
            return CloneFactory.Copy<TimesheetEntryEntity, ITimesheetEntryProjection, ITimesheetEntryProjection>(source);
        }

    }
}
