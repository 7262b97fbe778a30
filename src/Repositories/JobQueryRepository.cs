/*
 * Loads every job in one unfiltered query with no prefetch paths and returns them as projections
 * in a dictionary. Map copies each entity's members into its projection with no exclusions.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class JobQueryRepository : QueryRepositoryBase<JobEntity, IJobProjection>
    {
        public IDictionary<int, IJobProjection> GetAllJobs(IExecutionContext executionContext)
        {
            var query = new QueryFactory().Job;

            // ToDictionary enumerates the deferred Select, so Map runs here for every fetched job.
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static IJobProjection Map(JobEntity source)
        {
            return source.Copy<JobEntity, IJobProjection, IJobProjection>();
        }
    }
}
