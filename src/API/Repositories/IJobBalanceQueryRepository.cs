/*
 * Query contract that resolves an array of job balance keys to job balance projections keyed by
 * integer, within an execution context.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IJobBalanceQueryRepository
    {
        IDictionary<int, IJobBalanceProjection> GetJobBalances(IExecutionContext executionContext, IJobBalanceKey[] registerKey);
    }
}
