/*
 * Declares the query that returns the most recent employee payment events as projections, given an
 * execution context and a count.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IEmployeePaymentEventQueryRepository
    {
        IEnumerable<IEmployeePaymentEventProjection> GetLastEmployeePaymentEvents(IExecutionContext executionContext, int count = 20);
    }
}
