/*
 * Query contract for employee pay events. It can fetch all events for one pay run by Guid, one
 * event by its payment id, or historical qualifying earnings for chosen employees and categories.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Projections;


namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IEmployeePayEventQueryRepository
    {
        IEnumerable<IEmployeePayEvent> GetPayEventsByPayrunId(IExecutionContext executionContext, Guid guid);
        IEmployeePayEvent GetPayEventByEmployeePaymentEventId(IExecutionContext executionContext, int paymentId);
        /// <summary>
        /// Takes employee ids, qualifying category ids and a from and to date as separate inputs,
        /// and returns one historical earnings projection per result.
        /// </summary>
        IEnumerable<IHistoricalQualifyingEarningsProjection> GetHistoricalQualifyingEarnings(
            IExecutionContext executionContext, 
            IEnumerable<int> employeeIds, 
            IEnumerable<int> qualifyingCategoryIds, 
            DateTime fromDate, 
            DateTime toDate);
    }
}
