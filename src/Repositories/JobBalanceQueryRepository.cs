namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System.Linq;

    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.API.Projections;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

    using SD.LLBLGen.Pro.QuerySpec;

    /// <summary>
    /// The job balance query repository.
    /// </summary>
    public class JobBalanceQueryRepository : QueryRepositoryBase<JobBalanceEntity, IJobBalanceProjection>, IJobBalanceQueryRepository
    {
        /// <summary>
        /// This method checks if there are any job balances linked to an account with a certain identifier.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the job balances.
        /// </param>
        /// <param name="accountId">
        /// The identifier of the account to check.
        /// </param>
        /// <returns>
        /// True if there are job balances linked to the account with the specified identifier; otherwise, false.
        /// </returns>
        public bool HasAccountLinkedJobBalance(IExecutionContext executionContext, int accountId)
        {
            var condition = JobBalanceFields.AccountId == accountId;

            return new QueryFactory()
                    .JobBalance
                    .Where(condition)
                    .Select(JobBalanceFields.AccountId)
                    .Any()
                    .Exists(executionContext);
        }

        /// <summary>
        /// This method maps a <see cref="JobBalanceEntity"/> to an <see cref="IJobBalanceProjection"/> projection.
        /// </summary>
        /// <param name="source">
        /// The entity to be mapped.
        /// </param>
        /// <returns>
        /// An <see cref="IJobBalanceProjection"/> projection.
        /// </returns>
        public static IJobBalanceProjection Map(JobBalanceEntity source)
        {
            return source.Copy<JobBalanceEntity, IJobBalanceProjection, IJobBalanceProjection>();
        }
    }
}
