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
    /// The job register query repository.
    /// </summary>
    public class JobRegisterQueryRepository : QueryRepositoryBase<JobRegisterEntity, IJobRegisterProjection>, IJobRegisterQueryRepository
    {
        public IDictionary<int, IJobRegisterProjection> GetJobRegisters(IExecutionContext executionContext, IJobRegisterKey[] registerKey)
        {
            if (registerKey == null)
            {
                throw new ArgumentNullException("registerKey");
            }

            if (registerKey.Length == 0)
            {
                return new Dictionary<int, IJobRegisterProjection>();
            }

            var query = new QueryFactory()
                            .JobRegister
                            .Where(InPredicateProducers.In(
                                new[] { JobRegisterFields.JobId, JobRegisterFields.AccountId, JobRegisterFields.Year, JobRegisterFields.Month },
                                registerKey));

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// This method checks if there are any job registers linked to an account with a certain identifier.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the job registers.
        /// </param>
        /// <param name="accountId">
        /// The identifier of the account to which to link the job registers to.
        /// </param>
        /// <returns>
        /// True if there are job registers linked to the account with the specified identifier; otherwise, false.
        /// </returns>
        public bool AreThereAnyJobRegisterForAccount(IExecutionContext executionContext, int accountId)
        {
            var qf = new QueryFactory();
            var condition = JobRegisterFields.AccountId == accountId;
            var query = qf.JobRegister.Select(JobRegisterFields.RecordId).Any(condition);

            return query.Exists(executionContext);
        }

        /// <summary>
        /// This method maps a <see cref="JobRegisterEntity"/> to an <see cref="IJobRegisterProjection"/> projection.
        /// </summary>
        /// <param name="source">
        /// The entity to be mapped.
        /// </param>
        /// <returns>
        /// An <see cref="IJobRegisterProjection"/> projection.
        /// </returns>
        public static IJobRegisterProjection Map(JobRegisterEntity source)
        {
            return source.Copy<JobRegisterEntity, IJobRegisterProjection, IJobRegisterProjection>();
        }
    }
}
