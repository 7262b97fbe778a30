/*
 * Reports whether any sale order line template of the given types references an account, by
 * building an existence query and running it with the supplied execution context.
 */
#region
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;
using System.Linq;
#endregion
namespace VALNEVIK.ARLive.QueryRepository
{
    public class SaleOrderLineTemplateQueryRepository
    {
        public bool HasLinkedAccount(
            IExecutionContext executionContext,
            int accountId,
            IEnumerable<SaleOrderLineTemplateType> types
        )
        {
            var queryFactory = new QueryFactory();
            // A row must match both filters, a type in the given set and the account id; only
            // RecordId is selected before Any turns the query into an existence check.
            var predicate = queryFactory.SaleOrderLineTemplate
                .Where(SaleOrderLineTemplateFields.Type.In(types))
                .AndWhere(SaleOrderLineTemplateFields.AccountId == accountId)
                .Select(SaleOrderLineTemplateFields.RecordId)
                .Any();
            // Returns true when at least one row matches.
            return queryFactory.Exists<SaleOrderLineTemplateEntity>(
                predicate,
                executionContext
            );
        }
    }
}
