/*
 * Loads super portal event info rows together with their business event, that event's lines and
 * the employee-payment event each line points to, and flattens each row into a batch payment
 * projection keyed by business event id. GetAll builds the query through GetBatchPaymentsQuery and
 * passes Map to ExecuteQuery as the per-entity converter. Map reads only fields that the prefetch
 * path includes, so the two methods must change together.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BatchPaymentQueryRepository : QueryRepositoryBase<SuperPortalEventInfoEntity, IBatchPaymentProjection>
    {
        public IDictionary<int, IBatchPaymentProjection> GetAll(IExecutionContext executionContext)
        {
            var query = GetBatchPaymentsQuery();

            // ToDictionary throws an ArgumentException if two rows share the same BusinessEventId.
            return ExecuteQuery(executionContext, query, Map).ToDictionary(a => a.BusinessEventId);
        }

        private EntityQuery<SuperPortalEventInfoEntity> GetBatchPaymentsQuery()
        {
            // Each prefetch level fetches only the listed fields, and Map reads exactly these; a
            // field that Map starts reading must be added to the matching WithInclusions, or it
            // will not be loaded.
            return new QueryFactory().SuperPortalEventInfo
                .WithPath(
                    SuperPortalEventInfoEntity.PrefetchPathBusinessEvent.WithInclusions(BusinessEventFields.RecordId,
                        BusinessEventFields.DateOccurred, BusinessEventFields.Description, BusinessEventFields.Memo,
                        BusinessEventFields.CachedAmount)
                        .WithSubPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent
                            .WithInclusions(BusinessEventLineFields.RecordId, BusinessEventLineFields.EmployeePaymentBusinessEventId)
                            .WithSubPath(BusinessEventLineEntity.PrefetchPathBusinessEventUsingEmployeePayment
                                .WithInclusions(BusinessEventFields.CardId))));
        }

        public static IBatchPaymentProjection Map(SuperPortalEventInfoEntity source)
        {
            var result = CloneFactory.Copy<SuperPortalEventInfoEntity, IBatchPaymentProjection,
                IBatchPaymentProjection>(source);
            result.BatchPaymentId = source.SuperBatchId;
            result.Status = new Huxley.API.MSuper.BatchPaymentStatus(source.StatusCode, source.Status);
            // Map expects the prefetched BusinessEvent to be present; a row without one throws
            // here.
            result.BusinessEventId = source.BusinessEvent.RecordId;
            result.DateOccurred = source.BusinessEvent.DateOccurred;
            result.EventIdentifier = source.BusinessEvent.Description;
            result.Memo = source.BusinessEvent.Memo;
            // A null cached amount is reported as 0.
            result.Amount = source.BusinessEvent.CachedAmount ?? 0;
            // Lines with no linked employee payment are skipped, and repeated card ids count once:
            // lines paying cards 5, 5 and 9, plus one line with no payment, give an EmployeeCount
            // of 2.
            result.EmployeeCount = source.BusinessEvent.BusinessEventLinesUsingParent.Where(a => a.BusinessEventUsingEmployeePayment != null).Select(a =>
                    a.BusinessEventUsingEmployeePayment.CardId)
                .Distinct()
                .Count();

            return result;
        }
    }
}
