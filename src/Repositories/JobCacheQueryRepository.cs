/*
 * Loads job cache records for a batch of job keys and returns them as projections in a dictionary
 * keyed by int. GetJobCaches checks the key array, builds a query that matches the JobId field
 * against the keys, and runs it through the base class ExecuteQuery with Map turning each fetched
 * entity into an IJobCacheProjection.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System;
    using System.Collections.Generic;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

    using SD.LLBLGen.Pro.QuerySpec;

    /// <summary>
    /// The job cache query repository.
    /// </summary>
    public class JobCacheQueryRepository : QueryRepositoryBase<JobCacheEntity, IJobCacheProjection>, IJobCacheQueryRepository
    {
        public IDictionary<int, IJobCacheProjection> GetJobCaches(IExecutionContext executionContext, IJobCacheKey[] cacheKey)
        {
            if (cacheKey == null)
            {
                throw new ArgumentNullException("cacheKey");
            }

            // An empty key array returns an empty dictionary without running a query, so the
            // filter is never built from zero keys.
            if (cacheKey.Length == 0)
            {
                return new Dictionary<int, IJobCacheProjection>();
            }

            // Only JobId is matched against each key, unlike the job balance and job register
            // filters, which also match AccountId and more.
            var query = new QueryFactory()
                            .JobCache
                            .Where(InPredicateProducers.In(
                                new[] { JobCacheFields.JobId },
                                cacheKey));

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// This method maps a <see cref="JobCacheEntity"/> to an <see cref="IJobCacheProjection"/> projection.
        /// </summary>
        /// <param name="source">
        /// The entity to be mapped.
        /// </param>
        /// <returns>
        /// An <see cref="IJobCacheProjection"/> projection.
        /// </returns>
        public static IJobCacheProjection Map(JobCacheEntity source)
        {
            return source.Copy<JobCacheEntity, IJobCacheProjection, IJobCacheProjection>();
        }
    }
}
