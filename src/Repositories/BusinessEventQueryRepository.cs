/*
 * Answers existence questions about business events and loads event data as projections, all
 * through LLBLGen QuerySpec queries built with a fresh QueryFactory per call. Most yes/no methods
 * build an Any query and run it with Exists, so no rows are loaded. The loading methods hand their
 * query to the base class's ExecuteQuery together with a mapper. A business event's Description
 * column serves as its event id or transaction number, and the Map projection exposes it as
 * EventId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Settings;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BusinessEventQueryRepository : QueryRepositoryBase<BusinessEventEntity, IBusinessEventBase>
    {
        /// <summary>
        /// Reports whether another event in the same account already uses this event id in
        /// Description. Because the given recordId is excluded, an event being edited does not
        /// clash with itself.
        /// </summary>
        public bool AnyEventsNotForThisRecordId(IExecutionContext executionContext, int recordId, int accountId, string eventId)
        {
            var queryFactory = new QueryFactory();
            var predicate =
                BusinessEventFields.AccountId.Equal(accountId)
                    .And(BusinessEventFields.Description.Equal(eventId))
                    .And(BusinessEventFields.RecordId.NotEqual(recordId));
            var query = queryFactory.BusinessEvent.Select(BusinessEventFields.RecordId).Any(predicate);
            return query.Exists(executionContext);
        }

        /// <summary>
        /// Unlike AnyEventsNotForThisRecordId, no record is excluded here, so an existing event
        /// with this number counts as a duplicate.
        /// </summary>
        public bool HasDuplicatedTransactionNumber(IExecutionContext executionContext, int accountId, string transactionNumber)
        {
            var queryFactory = new QueryFactory();
            var predicate = BusinessEventFields.AccountId.Equal(accountId).And(BusinessEventFields.Description.Equal(transactionNumber));
            var query = queryFactory.BusinessEvent.Select(BusinessEventFields.RecordId).Any(predicate);
            return query.Exists(executionContext);
        }

        public bool DoesEventOrEventLineLinkedAccount(IExecutionContext executionContext, int accountId, List<BusinessEventOfType> types)
        {
            var queryFactory = new QueryFactory();
            // The inner join means only events that have at least one line can match. A match
            // needs the account on either the event header or any of its lines, and the event type
            // must be in the given list.
            var query = queryFactory.Create()
                .From(queryFactory.BusinessEvent.InnerJoin(queryFactory.BusinessEventLine)
                    .On((BusinessEventLineFields.ParentBusinessEventId == BusinessEventFields.RecordId)))
                .Select(BusinessEventFields.RecordId)
                .Any(BusinessEventFields.Type.In(types) &
                     (BusinessEventFields.AccountId.Equal(accountId) | BusinessEventLineFields.AccountId.Equal(accountId))
                    );
            return query.Exists(executionContext);
        }
        
        public IDictionary<int, IBusinessEventProjection> GetBusinessEventByEventIds(IExecutionContext executionContext, int[] ids)
        {
            var queryFactory = new QueryFactory();
            // The prefetch path loads each event's lines in the same fetch, so Map can read
            // BusinessEventLinesUsingParent.
            var query = queryFactory.BusinessEvent.WithPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent).Where(BusinessEventFields.RecordId.In(ids));
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// Copies the event into a projection, then adds one line projection per loaded line, each
        /// holding only the line's TaxTransactionId, and sets EventId from Description.
        /// </summary>
        private static IBusinessEventProjection Map(BusinessEventEntity source)
        {
            var businessEventProjection = CloneFactory.Copy(source);
            if (source.BusinessEventLinesUsingParent.Count > 0)
            {
                foreach (var businessEventLineEntity in source.BusinessEventLinesUsingParent)
                {
                    var line = ARLiveDynamicType<IBusinessEventLineProjection>.NewInstance();
                    line.TaxTransactionId = businessEventLineEntity.TaxTransactionId;
                    businessEventProjection.EventLines.Add(line);
                }
            }

            businessEventProjection.EventId = source.Description;
            return businessEventProjection;
        }
        public IDictionary<int, int> GetBusinessEventPropertyByEventIds(IExecutionContext executionContext, int[] ids)
        {
            var queryFactory = new QueryFactory();
            // Comparing the field to the ids array filters on BusinessEventId being among them.
            // The dictionary is keyed by each property's own RecordId, so several properties of
            // one event each get an entry pointing back to that event.
            var query = queryFactory.EventProperty.Where(EventPropertyFields.BusinessEventId == ids);
            return FetchQueryEntity<EventPropertyEntity>(executionContext, query).ToDictionary(a => a.RecordId,
                a => a.BusinessEventId);
        }

        public IList<BFCreationRuleProjection> GetEventBFCreationRuleByIds(IExecutionContext executionContext, int[] ids)
        {
            var queryFactory = new QueryFactory();
            // Include limits the fetched columns to the three that MapBFCreationRuleProjection
            // reads.
            var query = queryFactory.BusinessEvent.Where(BusinessEventFields.RecordId == ids)
                .Include(BusinessEventFields.RecordId, BusinessEventFields.BfcreationRuleId, BusinessEventFields.ChangeCtr);
            return ExecuteQuery(executionContext, query, MapBFCreationRuleProjection).ToList();
        }

        public static BFCreationRuleProjection MapBFCreationRuleProjection(BusinessEventEntity source)
        {
            return new BFCreationRuleProjection()
            {
                Id = source.RecordId,
                ChangeCtr = source.ChangeCtr,
                BFCreationRuleId = source.BfcreationRuleId
            };
        }

        public bool IsBusinessEventOfType(IExecutionContext executionContext, int businessEventId,
            BusinessEventOfType businessEventType)
        {
            // The enum is cast to int to match the stored Type column. The result is false if the
            // id does not exist or has a different type.
            return new QueryFactory()
                .BusinessEvent
                .Where(BusinessEventFields.RecordId == businessEventId
                       & BusinessEventFields.Type == (int) businessEventType)
                .Any().Exists(executionContext);
        }

        public bool HasReversalsApplied(IExecutionContext executionContext, int businessEventId)
        {
            // True when any event names this one as its ReversalBusinessEventId.
            return new QueryFactory()
                .BusinessEvent
                .Where(BusinessEventFields.ReversalBusinessEventId == businessEventId)
                .Any().Exists(executionContext);
        }

        public bool HasConnectedEvents(IExecutionContext executionContext, int businessEventId)
        {
            // True when any event names this one as its ConnectedBusinessEventId.
            return new QueryFactory()
                .BusinessEvent
                .Where(BusinessEventFields.ConnectedBusinessEventId == businessEventId)
                .Any().Exists(executionContext);
        }
    }
}
