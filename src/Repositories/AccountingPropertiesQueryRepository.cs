/*
 * Reads one accounting-property row and returns it as a projection with a computed start of
 * financial year. GetFirstOrDefault builds a one-row query and hands it to the base ExecuteQuery
 * with Map as the per-entity mapper. It takes the first result, or null when the query yields
 * nothing.
 */
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Extensions;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class AccountingPropertiesQueryRepository : QueryRepositoryBase<AccountingPropertyEntity, IAccountingPropertiesProjection>
    {
        public IAccountingPropertiesProjection GetFirstOrDefault(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            // Limit(1) stops more than one row from coming back, and the query sets no ordering.
            var query = queryFactory
                .AccountingProperty
                .Limit(1);

            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public static IAccountingPropertiesProjection Map(AccountingPropertyEntity source)
        {
            var target = CloneFactory.Copy<AccountingPropertyEntity, IAccountingPropertiesProjection, IAccountingPropertiesProjection>(source);
            // StartOfFinancialYear is computed from the projection that was just copied, so it has
            // to run after the copy.
            target.StartOfFinancialYear = AccountingPropertiesProjectionExtensions.StartOfFinancialYear(target);
            return target;
        }
    }
}
