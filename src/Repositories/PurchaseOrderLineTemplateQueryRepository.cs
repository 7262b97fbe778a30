/*
 * Checks whether any purchase order line template of the given types is linked to an account. It
 * builds an existence predicate and hands it to the factory's Exists helper.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PurchaseOrderLineTemplateQueryRepository
    {
        public bool HasLinkedAccount(IExecutionContext executionContext, int accountId, IEnumerable<PurchaseOrderLineTemplateType> types)
        {
            QueryFactory factory = new QueryFactory();
            // Both conditions must hold on the same row, so an account on a template whose type is
            // not in the list does not count.
            IPredicate predicate = factory.PurchaseOrderLineTemplate
                .Where(PurchaseOrderLineTemplateFields.Type.In(types))
                .AndWhere(PurchaseOrderLineTemplateFields.AccountId == accountId)
                .Select(PurchaseOrderLineTemplateFields.RecordId)
                .Any();
            return factory.Exists<PurchaseOrderLineTemplateEntity>(predicate, executionContext);
        }
    }
}
