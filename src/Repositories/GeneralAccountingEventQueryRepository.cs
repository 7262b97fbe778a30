/*
 * Reads system-generated general accounting business events and maps them, with their lines and
 * any tax transactions, into API projection objects. Most queries are bounded by the start of the
 * financial year, which is read from the accounting properties on every call. The memo text picks
 * the kind of event: "End of Year Adjustment" or "Profit/Loss Distribution". Each query is built
 * with the LLBLGen QuerySpec factory and run through ExecuteQuery with Map as the projection.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using VALNEVIK.Huxley.API.Enums;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using VALNEVIK.Huxley.Services.API.Entities;
    using VALNEVIK.Huxley.Services.API.Events;
    using SD.LLBLGen.Pro.QuerySpec;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The general accounting event query repository.
    /// </summary>
    public class GeneralAccountingEventQueryRepository : QueryRepositoryBase<BusinessEventEntity, ISAPIGeneralAccountingEvent>
    {
        /// <summary>
        /// Returns the DateOccurred of the latest year-end adjustment dated from one year before
        /// the financial year start (inclusive) up to that start (exclusive), or null when there is
        /// none. For a start S, the window is [S.AddYears(-1), S).
        /// </summary>
        public DateTime? GetStartOfPreviousFinancialYearDate(IExecutionContext executionContext)
        {
            var qf = new QueryFactory();
            var startOfFinancialYear = GetStartOfFinancialYearDate(executionContext);
            // Descending order plus Limit(1) makes the scalar the latest matching date;
            // FetchScalar gives null when no row matches.
            return qf.BusinessEvent
                  .Where(
                      BusinessEventFields.IsSystem == true &
                      BusinessEventFields.Memo == "End of Year Adjustment" &
                      BusinessEventFields.Type == BusinessEventOfType.GeneralAccountingEvent &
                      BusinessEventFields.DateOccurred < startOfFinancialYear.Date &
                      BusinessEventFields.DateOccurred >= startOfFinancialYear.Date.AddYears(-1))
                  .OrderBy(BusinessEventFields.DateOccurred.Descending())
                  .Select(BusinessEventFields.DateOccurred)
                  .Limit(1)
                  .FetchScalar<DateTime?>(executionContext);
        }

        /// <summary>
        /// Matches events whose DateOccurred equals the stored start value exactly, time component
        /// included, so events at another time of that same day are not returned.
        /// </summary>
        public IEnumerable<ISAPIGeneralAccountingEvent> GetStartNewFinancialYearAdjustmentEvents(IExecutionContext executionContext)
        {
            var qf = new QueryFactory();
            var startOfFinancialYear = GetStartOfFinancialYearDate(executionContext);
            var query = qf.BusinessEvent
                .WithPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent)
                .Where(
                BusinessEventFields.IsSystem == true &
                BusinessEventFields.Type == BusinessEventOfType.GeneralAccountingEvent &
                BusinessEventFields.DateOccurred == startOfFinancialYear);

            return this.ExecuteQuery(executionContext, query, Map);
        }

        /// <summary>
        /// Both wrappers return at most one event: the earliest event with their memo that falls
        /// after the given date's day and no later than the financial year start.
        /// </summary>
        public IEnumerable<ISAPIGeneralAccountingEvent> GetAdjustmentEventByBusinessEventDate(IExecutionContext executionContext, DateTime? businessEventDateOccured)
        {
            return this.GetSystemBusinessEventByMemoAndDate(executionContext, businessEventDateOccured, "End of Year Adjustment");
        }

        public IEnumerable<ISAPIGeneralAccountingEvent> GetProfitAndLossJournalTransactionByDate(IExecutionContext executionContext, DateTime? businessEventDateOccured)
        {
            return this.GetSystemBusinessEventByMemoAndDate(executionContext, businessEventDateOccured, "Profit/Loss Distribution");
        }

        /// <summary>
        /// Bulk wrappers take a non-nullable date and return every matching event in the same
        /// window, newest first.
        /// </summary>
        public IEnumerable<ISAPIGeneralAccountingEvent> GetBulkAdjustmentEventByBusinessEventDate(IExecutionContext executionContext, DateTime businessEventDateOccured)
        {
            return this.GetBulkSystemBusinessEventByMemoAndDate(executionContext, businessEventDateOccured, "End of Year Adjustment");
        }

        public IEnumerable<ISAPIGeneralAccountingEvent> GetBulkProfitAndLossJournalTransactionByDate(IExecutionContext executionContext, DateTime businessEventDateOccured)
        {
            return this.GetBulkSystemBusinessEventByMemoAndDate(executionContext, businessEventDateOccured, "Profit/Loss Distribution");
        }

        /// <summary>
        /// Both wrappers ignore dates and return all events with their memo, oldest first.
        /// </summary>
        public IEnumerable<ISAPIGeneralAccountingEvent> GetAllProfitAndLossJournalTransaction(IExecutionContext executionContext)
        {
            return this.GetAllSystemBusinessEventByMemo(executionContext, "Profit/Loss Distribution");
        }

        public IEnumerable<ISAPIGeneralAccountingEvent> GetAllEndOfYearAdjustmentTransaction(IExecutionContext executionContext)
        {
            return this.GetAllSystemBusinessEventByMemo(executionContext, "End of Year Adjustment");
        }

        private IEnumerable<ISAPIGeneralAccountingEvent> GetAllSystemBusinessEventByMemo(IExecutionContext executionContext, string memo)
        {
            var queryFactory = new QueryFactory();

            var query = queryFactory.BusinessEvent
                .WithPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent)
                .Where(
                    BusinessEventFields.IsSystem == true &
                    BusinessEventFields.Type == BusinessEventOfType.GeneralAccountingEvent &
                    BusinessEventFields.Memo == memo)
                .OrderBy(
                BusinessEventFields.DateOccurred.Ascending(),
                BusinessEventFields.RecordId.Descending());

            // ToList runs the query here, so the caller receives already-fetched results.
            return this.ExecuteQuery(executionContext, query, Map).ToList();
        }

        /// <summary>
        /// Returns an empty list when the date is null or falls on or after the financial year
        /// start. Otherwise it returns a one-element list. The window is (date, start], so an event
        /// dated exactly at the start is included, unlike GetStartOfPreviousFinancialYearDate.
        /// </summary>
        private IEnumerable<ISAPIGeneralAccountingEvent> GetSystemBusinessEventByMemoAndDate(IExecutionContext executionContext, DateTime? businessEventDateOccured, string memo)
        {
            var queryFactory = new QueryFactory();
            var result = new List<ISAPIGeneralAccountingEvent>();

            if (businessEventDateOccured.HasValue)
            {
                // Only the day part is compared, so a time on the date argument cannot move the
                // lower bound within the day.
                var businessEventDate = businessEventDateOccured.Value.Date;
                var startOfFinancialYear = GetStartOfFinancialYearDate(executionContext).Date;
                // A date already inside the current financial year has no later closing events
                // before the start to look for.
                if (businessEventDate >= startOfFinancialYear)
                {
                    return result;
                }

                // Lines are prefetched because Map iterates BusinessEventLinesUsingParent.
                var query = queryFactory.BusinessEvent
                    .WithPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent)
                    .Where(
                    BusinessEventFields.IsSystem == true &
                    BusinessEventFields.Type == BusinessEventOfType.GeneralAccountingEvent &
                    BusinessEventFields.Memo == memo &
                    BusinessEventFields.DateOccurred <= startOfFinancialYear &
                    BusinessEventFields.DateOccurred > businessEventDate)
                    .OrderBy(
                    BusinessEventFields.DateOccurred.Ascending(),
                    BusinessEventFields.RecordId.Descending());

                // With DateOccurred ascending and RecordId descending, the first row is the
                // earliest date. When several events share that date, the one with the highest
                // RecordId comes first.
                var data = this.ExecuteQuery(executionContext, query, Map).ToList();

                if (data.Count > 0)
                {
                    // Only that first event is kept; the rest of the fetched rows are discarded.
                    result.Add(data.FirstOrDefault());
                }
            }

            return result;
        }

        /// <summary>
        /// Same window and early return as the single-result version, but it keeps every row.
        /// </summary>
        private IEnumerable<ISAPIGeneralAccountingEvent> GetBulkSystemBusinessEventByMemoAndDate(IExecutionContext executionContext, DateTime businessEventDateOccured, string memo)
        {
            var queryFactory = new QueryFactory();
            var result = new List<ISAPIGeneralAccountingEvent>();

            var businessEventDate = businessEventDateOccured.Date;
            var startOfFinancialYear = GetStartOfFinancialYearDate(executionContext).Date;
            if (businessEventDate >= startOfFinancialYear)
            {
                return result;
            }

            // The ordering is reversed here: latest date first, and on equal dates the lowest
            // RecordId first.
            var query = queryFactory.BusinessEvent
                .WithPath(BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent)
                .Where(
                BusinessEventFields.IsSystem == true &
                BusinessEventFields.Type == BusinessEventOfType.GeneralAccountingEvent &
                BusinessEventFields.Memo == memo &
                BusinessEventFields.DateOccurred <= startOfFinancialYear &
                BusinessEventFields.DateOccurred > businessEventDate)
                .OrderBy(
                BusinessEventFields.DateOccurred.Descending(),
                BusinessEventFields.RecordId.Ascending());

            result = this.ExecuteQuery(executionContext, query, Map).ToList();

            return result;
        }

        /// <summary>
        /// Creates a fresh AccountingPropertiesQueryRepository and reads StartOfFinancialYear from
        /// its first record each time it is called.
        /// </summary>
        private static DateTime GetStartOfFinancialYearDate(IExecutionContext executionContext)
        {
            return new AccountingPropertiesQueryRepository()
                .GetFirstOrDefault(executionContext).StartOfFinancialYear;
        }

        /// <summary>
        /// Prefetches lines with their tax transaction and its components, so Map can fill the
        /// nested tax data. The result is keyed by event Id; ids with no matching event are simply
        /// absent from the dictionary.
        /// </summary>
        public IDictionary<int, ISAPIGeneralAccountingEvent> GetGeneralAccountingEventByEventIds(IExecutionContext executionContext, int[] ids)
        {
            var qf = new QueryFactory();

            var query = qf.BusinessEvent
                .WithPath(
                    BusinessEventEntity.PrefetchPathBusinessEventLinesUsingParent.WithSubPath(
                        BusinessEventLineEntity.PrefetchPathTaxTransaction.WithSubPath(
                            TaxTransactionEntity.PrefetchPathTaxTransactionComponents)))
                .Where(BusinessEventFields.RecordId.In(ids));

            return this.ExecuteQuery(executionContext, query, Map).ToDictionary(n => n.Id);
        }

        /// <summary>
        /// Copies the entity's matching properties into a new projection, then sets the fields Copy
        /// does not fill. It appends one projected line per event line.
        /// </summary>
        public static ISAPIGeneralAccountingEvent Map(BusinessEventEntity source)
        {
            var result = source.Copy<BusinessEventEntity, ISAPIGeneralAccountingEvent, ISAPIGeneralAccountingEvent>();

            ((dynamic)result).Id = source.RecordId;
            // EventId is filled from the entity's Description, not from RecordId.
            result.EventId = source.Description;

            // Lines are added in LineNumber order, whatever order the prefetch returned them in.
            foreach (var bel in source.BusinessEventLinesUsingParent.OrderBy(el => el.LineNumber))
            {
                // TaxTransaction is passed to Copy as an argument so that the nested object is
                // built by MapTaxTransaction below rather than by the generic copy.
                var generalAccountingEventLine =
                    bel.Copy<BusinessEventLineEntity, ISAPIGeneralAccountingEventLine, ISAPIGeneralAccountingEventLine>(
                        x => x.TaxTransaction);

                ((dynamic)generalAccountingEventLine).Id = bel.RecordId;

                // Lines without a tax transaction keep whatever TaxTransaction value the copy
                // left.
                if (bel.TaxTransaction != null)
                {
                    var taxTransaction = MapTaxTransaction(bel.TaxTransaction);

                    // Each component is copied and given its RecordId as Id before being added to
                    // the mapped transaction's Component collection.
                    foreach (var component in bel.TaxTransaction.TaxTransactionComponents)
                    {
                        var taxTransactionComponent = component.Copy<TaxTransactionComponentEntity, ISAPITaxTransactionComponent, ISAPITaxTransactionComponent>();
                        ((dynamic)taxTransactionComponent).Id = component.RecordId;

                        taxTransaction.Component.Add(taxTransactionComponent);
                    }

                    generalAccountingEventLine.TaxTransaction = taxTransaction;
                }

                result.Lines.Add(generalAccountingEventLine);
            }

            return result;
        }

        /// <summary>
        /// Builds the tax transaction projection by hand through ARLiveDynamicType. Id and
        /// IsCollected are assigned through dynamic, while the other members are set through the
        /// interface.
        /// </summary>
        private static ISAPITaxTransaction MapTaxTransaction(TaxTransactionEntity source)
        {
            var result = ARLiveDynamicType<ISAPITaxTransaction>.NewInstance();
            ((dynamic)result).Id = source.RecordId;
            result.Date = source.Date;
            result.ChangeCtr = source.ChangeCtr;
            ((dynamic)result).IsCollected = source.IsCollected;
            // The tax code id is written under both TaxCodeID and TaxCodeId, so both property
            // names carry the same value.
            result.TaxCodeID = source.TaxCodeId;
            ((dynamic)result).TaxCodeId = source.TaxCodeId;

            return result;
        }
    }
}
