namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

    using SD.LLBLGen.Pro.QuerySpec;

    /// <summary>
    /// The job balance query repository.
    /// </summary>
    public class JobBalanceQueryRepository : QueryRepositoryBase<JobBalanceEntity, IJobBalanceProjection>, IJobBalanceQueryRepository
    {
        public IDictionary<int, IJobBalanceProjection> GetJobBalances(IExecutionContext executionContext, IJobBalanceKey[] registerKey)
        {
            if (registerKey == null)
            {
                throw new ArgumentNullException("registerKey");
            }

            if (registerKey.Length == 0)
            {
                return new Dictionary<int, IJobBalanceProjection>();
            }

            var query = new QueryFactory()
                            .JobBalance
                            .Where(InPredicateProducers.In(
                                new[] { JobBalanceFields.JobId, JobBalanceFields.AccountId },
                                registerKey));

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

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
