/*
 * Query contract that resolves an array of job cache keys to job cache projections keyed by
 * integer.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IJobCacheQueryRepository
    {
        IDictionary<int, IJobCacheProjection> GetJobCaches(IExecutionContext executionContext, IJobCacheKey[] cacheKey);
    }
}
