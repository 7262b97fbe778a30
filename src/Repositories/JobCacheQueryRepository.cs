namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.API.Projections;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

    /// <summary>
    /// The job cache query repository.
    /// </summary>
    public class JobCacheQueryRepository : QueryRepositoryBase<JobCacheEntity, IJobCacheProjection>, IJobCacheQueryRepository
    {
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
