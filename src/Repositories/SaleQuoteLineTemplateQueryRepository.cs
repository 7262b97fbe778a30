/*
 * Answers whether any sale quote line template of one of the given types is linked to the given
 * account id, through a single LLBLGen existence query.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class SaleQuoteLineTemplateQueryRepository
    {
        public bool HasLinkedAccount(IExecutionContext executionContext, int accountId, IEnumerable<SaleQuoteLineTemplateType> types)
        {
            var factory = new QueryFactory();
            // Combines the type list and account id with AND and projects only RecordId before
            // Any(), so the existence check reads no other columns.
            var predicate = factory.SaleQuoteLineTemplate.Where(
                SaleQuoteLineTemplateFields.Type.In(types)
            ).AndWhere(
                SaleQuoteLineTemplateFields.AccountId == accountId
            ).Select(SaleQuoteLineTemplateFields.RecordId).Any();

            return factory.Exists<SaleQuoteLineTemplateEntity>(predicate, executionContext);
        }
    }
}
