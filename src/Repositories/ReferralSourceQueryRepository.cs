/*
 * Loads every referral source and returns them as projections keyed by id. There is no filter, so
 * the whole table is read and mapped through the generic entity copy.
 */
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ReferralSourceQueryRepository : QueryRepositoryBase<ReferralSourceEntity, IReferralSourceProjection>
    {
        public IDictionary<int, IReferralSourceProjection> GetAll(IExecutionContext executionContext)
        {
            // No Where clause, so every referral source row is fetched.
            var query = new QueryFactory().ReferralSource;

            // Keyed by each projection's Id; a duplicate Id would make ToDictionary throw.
            return ExecuteQuery(executionContext: executionContext, query: query, map: Map).ToDictionary();
        }

        public static IReferralSourceProjection Map(ReferralSourceEntity source)
        {
            return source.Copy<ReferralSourceEntity, IReferralSourceProjection, IReferralSourceProjection>();
        }
    }
}
