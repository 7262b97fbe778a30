/*
 * Answers purchase questions against business events: whether any purchase exists for a lifecycle
 * or a card, and the latest date a purchase was settled by credit or prepayment. Existence checks
 * go through the Exists extension, while the settlement date runs its own scalar query on a fresh
 * adapter context.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PurchaseQueryRepository
    {
        public bool AreThereAnyPurchasesForLifecycleUid(IExecutionContext executionContext, Guid lifecycleUid)
        {
            // Matches only events of the Purchase type that also carry the given lifecycle uid.
            var query = new QueryFactory().BusinessEvent.Any(
                (BusinessEventFields.Type == BusinessEventOfType.Purchase)
                    .And(BusinessEventFields.LifecycleUid.Equal(lifecycleUid)));

            return query.Exists(executionContext: executionContext);
        }

        public bool AreThereAnyPurchasesForCard(IExecutionContext executionContext, int cardId)
        {
            // Selects just RecordId since only the existence of a matching purchase event for the
            // card matters.
            var query = new QueryFactory().BusinessEvent
                .Select(BusinessEventFields.RecordId)
                .Any((BusinessEventFields.Type == BusinessEventOfType.Purchase)
                    .And(BusinessEventFields.CardId == cardId));

            return query.Exists(executionContext: executionContext);
        }

        public DateTime GetLastPaymentSettlementDate(IExecutionContext executionContext, int purchaseEventId)
        {
            // An id of zero short-circuits to DateTime.MinValue without touching the database.
            if (purchaseEventId == 0)
                return DateTime.MinValue;
            
            var queryFactory = new QueryFactory();
            // Joins lines to their parent events, keeps lines that apply a credit or prepayment to
            // this purchase, and takes the latest parent event date; lines on events dated 3 and
            // 10 March give 10 March.
            var lastDateSettledQuery =
                queryFactory
                    .Create()
                    .From(queryFactory.BusinessEvent.InnerJoin(BusinessEventLineEntity.Relations.BusinessEventEntityUsingParentBusinessEventId))
                    .Where(BusinessEventLineFields.PurchaseEventId == purchaseEventId)
                    .AndWhere(BusinessEventLineFields.Type.In(BusinessEventLineTypes.PurchaseCreditApplicationToAmount, BusinessEventLineTypes.PurchasePrepaymentApplication))
                    .Select(BusinessEventFields.DateOccurred.Max());

            using (var connection = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(connection.DbConnection))
            {
                // Max over no rows yields null, which the next line turns into DateTime.MinValue,
                // so callers get the same sentinel as for id zero.
                var result = adapter.FetchScalar<DateTime?>(lastDateSettledQuery);
                return result ?? DateTime.MinValue;
            }
        }
    }
}
