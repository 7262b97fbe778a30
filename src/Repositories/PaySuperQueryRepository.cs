/*
 * Loads one business event by record id, together with its super portal status and its lines, and
 * flattens it into a pay-super event projection. The query prefetches related entities with only
 * selected columns, and Map reads exactly those fields: batch and status from the portal info,
 * fund data and employee payment details for each line. A field that Map reads must stay in the
 * matching WithInclusions list, or it will not be populated.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Linq;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PaySuperQueryRepository : QueryRepositoryBase<BusinessEventEntity, IPaySuperEventProjection>
    {
        public IPaySuperEventProjection GetPaySuperEventById(IExecutionContext executionContext, int superEventId)
        {
            // Only the Status, StatusCode and SuperBatchId columns of the portal info are fetched,
            // and Map reads no others. Each event line also brings its fund and its employee
            // payment line, and that payment line brings its own business event. That event
            // supplies the date, card and id that each summary line needs.
            var query =
                new QueryFactory().BusinessEvent.Where(BusinessEventFields.RecordId == superEventId)
                .WithPath(BusinessEventEntity.PrefetchPathSuperPortalEventInfos.WithInclusions(
                        SuperPortalEventInfoFields.Status,
                        SuperPortalEventInfoFields.StatusCode,
                        SuperPortalEventInfoFields.SuperBatchId))
                .Limit(1)
                .WithPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent
                        .WithSubPath(BusinessEventLineEntity.PrefetchPathSuperannuationFund)
                        .WithSubPath(
                            BusinessEventLineEntity.PrefetchPathEmployeePaymentEventLine
                            .WithInclusions(
                                EmployeePaymentEventLineFields.RecordId,
                                EmployeePaymentEventLineFields.PayrollCategoryId,
                                EmployeePaymentEventLineFields.IsLiabilityPaid
                                ).WithSubPath(
                                    EmployeePaymentEventLineEntity.PrefetchPathBusinessEvent
                                        .WithInclusions(
                                            BusinessEventFields.RecordId,
                                            BusinessEventFields.CardId,
                                            BusinessEventFields.DateOccurred))));
            // Returns null when no business event has this id.
            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public static IPaySuperEventProjection Map(BusinessEventEntity source)
        {
            var paySuperEvent = CloneFactory.Copy<BusinessEventEntity, IPaySuperEventProjection, IPaySuperEventProjection>(source);
            paySuperEvent.IsReversal = source.ReversalBusinessEventId.HasValue;

            // Only the first portal info record is used. With none, SuperBatchId and
            // BatchPaymentStatus keep whatever the clone set.
            var superPortalEvent =  source.SuperPortalEventInfos.FirstOrDefault();
            if (superPortalEvent != null)
            {
                paySuperEvent.SuperBatchId = superPortalEvent.SuperBatchId;
                paySuperEvent.BatchPaymentStatus = new Huxley.API.MSuper.BatchPaymentStatus(superPortalEvent.StatusCode, superPortalEvent.Status);
            }

            foreach (var line in source.BusinessEventLinesUsingParent)
            {
                var pseLine = ARLiveDynamicType<IPaySuperSummaryProjection>.NewInstance();
                // A line without an employee payment line gets defaults: DateTime's default value,
                // ids of 0 and IsLiabilityPaid false. When that payment line exists, its
                // BusinessEvent is dereferenced without a null check, so the prefetch subpath must
                // load it.
                pseLine.DateOccurred = line.EmployeePaymentEventLine?.BusinessEvent.DateOccurred ?? default;
                pseLine.Amount = line.Amount.GetValueOrDefault();
                pseLine.AccountId = line.AccountId.GetValueOrDefault();
                // The fund name and product fields are null when no fund was loaded.
                // SuperannuationFundId comes from the line's own key instead, and is 0 only when
                // that key is null.
                pseLine.SuperannuationFundName = line.SuperannuationFund?.Description;
                pseLine.SuperannuationFundId = line.SuperannuationFundId.GetValueOrDefault();
                pseLine.SuperProductId = line.SuperannuationFund?.SuperProductId;
                pseLine.SuperProductName = line.SuperannuationFund?.SuperProductName;
                pseLine.PayrollCategoryId = line.EmployeePaymentEventLine?.PayrollCategoryId ?? 0;
                pseLine.EmployeePaymentEventId = line.EmployeePaymentEventLine?.BusinessEvent.RecordId ?? 0;
                pseLine.EmployeePaymentEventLineId = line.EmployeePaymentEventLine?.RecordId ?? 0;
                pseLine.CardId = line.EmployeePaymentEventLine?.BusinessEvent.CardId ?? 0;
                pseLine.IsLiabilityPaid = line.EmployeePaymentEventLine?.IsLiabilityPaid ?? false;
                pseLine.IsReversal = source.ReversalBusinessEventId.HasValue;

                paySuperEvent.Lines.Add(pseLine);
            }
            return paySuperEvent;
        }
    }
}
