/*
 * Tells whether any purchase quote line template of the given types points at the given account. A
 * subquery selecting record ids of matching templates is wrapped in an ANY predicate, which is
 * passed with the execution context to the factory's Exists call to get the answer as a bool.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PurchaseQuoteLineTemplateQueryRepository
    {

        public bool HasLinkedAccount(IExecutionContext executionContext, int accountId, IEnumerable<PurchaseQuoteLineTemplateType> types)
        {
            var factory = new QueryFactory();

                var query = factory.PurchaseQuoteLineTemplate
                                    .Where(PurchaseQuoteLineTemplateFields.Type.In(types))
                                    .AndWhere(PurchaseQuoteLineTemplateFields.AccountId == accountId)
                                    .Select(PurchaseQuoteLineTemplateFields.RecordId);

            IPredicate predicate = AllAnyPredicateProducers.Any(query);
            return factory.Exists<PurchaseQuoteLineTemplateEntity>(predicate, executionContext);

        }
    }
}
