/*
 * Checks the business-event query repositories against rows seeded through the inherited Db helper
 * and read through the inherited Context. Each test inserts a few BusinessEvent rows with related
 * lines, properties, tax rows or an accounting-property row. It then builds a repository with its
 * parameterless constructor and asserts on the ids, flags and nested collections read back. The
 * year-end test places its event dates around 30 June and 1 July 2023, so each query's date
 * boundary falls between two rows.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class BusinessEventTests : DatabaseTest
    {
        [Fact]
        public void EventNumberChecksMatchAccountAndDescriptionExcludingOwnRecord()
        {
            // Matching needs both account and description. The record-id check ignores the row
            // whose id is passed, so record 1 asking about itself finds nothing.
            Db.Insert("BusinessEvent", new { RecordId = 1, AccountId = 5, Description = "CHQ1" });
            var repo = new BusinessEventQueryRepository();

            Assert.True(repo.HasDuplicatedTransactionNumber(Context, 5, "CHQ1"));
            Assert.False(repo.HasDuplicatedTransactionNumber(Context, 5, "CHQ2"));
            Assert.False(repo.HasDuplicatedTransactionNumber(Context, 6, "CHQ1"));
            Assert.True(repo.AnyEventsNotForThisRecordId(Context, 2, 5, "CHQ1"));
            Assert.False(repo.AnyEventsNotForThisRecordId(Context, 1, 5, "CHQ1"));
        }

        [Fact]
        public void GetByIdsReadsEventsWithLinesPropertiesAndCreationRules()
        {
            Db.Insert("BusinessEvent", new { RecordId = 1, Description = "GJ1", BfcreationRuleId = 4 });
            Db.Insert("BusinessEvent", new { RecordId = 2, Description = "GJ2" });
            Db.Insert("BusinessEventLine", new { RecordId = 10, ParentBusinessEventId = 1, OriginalEventId = 2, TaxTransactionId = 9 });
            Db.Insert("BusinessEventLine", new { RecordId = 11, ParentBusinessEventId = 1, OriginalEventId = 3 });
            Db.Insert("EventProperty", new { RecordId = 20, BusinessEventId = 1 });
            Db.Insert("EventProperty", new { RecordId = 21, BusinessEventId = 2 });
            var repo = new BusinessEventQueryRepository();

            // Results are keyed by record id, and EventId carries the Description column.
            var events = repo.GetBusinessEventByEventIds(Context, new[] { 1, 2 });
            Assert.Equal("GJ1", events[1].EventId);
            // OrderBy puts null before 9, so the untaxed line is expected first.
            Assert.Equal(new int?[] { null, 9 }, events[1].EventLines.Select(l => l.TaxTransactionId).OrderBy(t => t));
            Assert.Empty(events[2].EventLines);
            // Property 20 maps to its event id 1; property 21 belongs to event 2, which is not
            // asked for.
            Assert.Equal((20, 1), repo.GetBusinessEventPropertyByEventIds(Context, new[] { 1 }).Select(p => (p.Key, p.Value)).Single());
            var rule = repo.GetEventBFCreationRuleByIds(Context, new[] { 1 }).Single();
            Assert.Equal(1, rule.Id);
            Assert.Equal(4, rule.BFCreationRuleId);
            var lines = new BusinessEventLineQueryRepository().GetBusinessEventLineByOriginalEventIds(Context, 2);
            Assert.Equal((10, (int?)9), lines.Select(l => (l.Key, l.Value.TaxTransactionId)).Single());
        }

        [Fact]
        public void StateChecksMatchTypeReversalAndConnectedEvent()
        {
            // Event 2 reverses event 1 and is connected to it, while event 1 is connected to event
            // 3, which has no row. The results below follow which event another event points at: 1
            // is pointed at, 2 is not.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = (int)BusinessEventOfType.Purchase, ConnectedBusinessEventId = 3 });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = (int)BusinessEventOfType.Sale, ReversalBusinessEventId = 1, ConnectedBusinessEventId = 1 });
            var repo = new BusinessEventQueryRepository();

            Assert.True(repo.IsBusinessEventOfType(Context, 1, BusinessEventOfType.Purchase));
            Assert.False(repo.IsBusinessEventOfType(Context, 1, BusinessEventOfType.Sale));
            // Id 3 has no row, so the type check is false.
            Assert.False(repo.IsBusinessEventOfType(Context, 3, BusinessEventOfType.Purchase));
            Assert.True(repo.HasReversalsApplied(Context, 1));
            Assert.False(repo.HasReversalsApplied(Context, 2));
            Assert.True(repo.HasConnectedEvents(Context, 1));
            Assert.False(repo.HasConnectedEvents(Context, 2));
        }

        [Fact]
        public void YearEndEventsAreSystemJournalsByMemoInTheWindowUpToFinancialYearStart()
        {
            // These settings put the current year's start at 1 July 2023; late is noon on 30 June
            // 2023, just before it.
            Db.Insert("AccountingProperty", new { RecordId = 1, CurrentFiscalYear = 2024, LastFiscalMonth = 6 });
            var late = new DateTime(2023, 6, 30, 12, 0, 0);
            var eoy = "End of Year Adjustment";
            // Event 5 lacks IsSystem and event 6 has type 7; no query below returns either of
            // them.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 1, IsSystem = true, Memo = eoy, DateOccurred = new DateTime(2023, 6, 30) });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = 1, IsSystem = true, Memo = eoy, DateOccurred = new DateTime(2023, 7, 1) });
            Db.Insert("BusinessEvent", new { RecordId = 3, Type = 1, IsSystem = true, Memo = "Profit/Loss Distribution", DateOccurred = new DateTime(2023, 7, 1) });
            Db.Insert("BusinessEvent", new { RecordId = 4, Type = 1, IsSystem = true, Memo = eoy, DateOccurred = new DateTime(2022, 6, 30) });
            Db.Insert("BusinessEvent", new { RecordId = 5, Type = 1, Memo = eoy, DateOccurred = late });
            Db.Insert("BusinessEvent", new { RecordId = 6, Type = 7, IsSystem = true, Memo = eoy, DateOccurred = late });
            var repo = new GeneralAccountingEventQueryRepository();
            var june = new DateTime(2023, 6, 1);

            // The expected date is the day before the 1 July 2023 year start.
            Assert.Equal(new DateTime(2023, 6, 30), repo.GetStartOfPreviousFinancialYearDate(Context));
            // Events 2 and 3 are the system journals dated exactly on the year start, whatever
            // their memo.
            Assert.Equal(new[] { 2, 3 }, repo.GetStartNewFinancialYearAdjustmentEvents(Context).Select(e => e.Id).OrderBy(i => i));
            // From 1 June the later end-of-year journals are 1 (30 June) and 2 (1 July), yet only
            // 1 comes back. From noon on 30 June only 2 is later. From 1 July, or with no date,
            // nothing is returned.
            Assert.Equal(new[] { 1 }, repo.GetAdjustmentEventByBusinessEventDate(Context, june).Select(e => e.Id));
            Assert.Equal(new[] { 2 }, repo.GetAdjustmentEventByBusinessEventDate(Context, late).Select(e => e.Id));
            Assert.Empty(repo.GetAdjustmentEventByBusinessEventDate(Context, null));
            Assert.Empty(repo.GetAdjustmentEventByBusinessEventDate(Context, new DateTime(2023, 7, 1)));
            Assert.Equal(new[] { 3 }, repo.GetProfitAndLossJournalTransactionByDate(Context, june).Select(e => e.Id));
            // The bulk query returns both later journals, newest first. Event 2, dated exactly 1
            // July, is not returned for a 1 July date.
            Assert.Equal(new[] { 2, 1 }, repo.GetBulkAdjustmentEventByBusinessEventDate(Context, june).Select(e => e.Id));
            Assert.Empty(repo.GetBulkAdjustmentEventByBusinessEventDate(Context, new DateTime(2023, 7, 1)));
            Assert.Equal(new[] { 3 }, repo.GetBulkProfitAndLossJournalTransactionByDate(Context, june).Select(e => e.Id));
            Assert.Equal(new[] { 3 }, repo.GetAllProfitAndLossJournalTransaction(Context).Select(e => e.Id));
            // Every system end-of-year journal comes back in date order, including event 4 from
            // 2022.
            Assert.Equal(new[] { 4, 1, 2 }, repo.GetAllEndOfYearAdjustmentTransaction(Context).Select(e => e.Id));
        }

        [Fact]
        public void GeneralAccountingEventByIdsHasLinesByNumberWithTaxTransactionAndComponents()
        {
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 1, Description = "GJ7" });
            Db.Insert("BusinessEventLine", new { RecordId = 10, ParentBusinessEventId = 1, LineNumber = 2 });
            Db.Insert("BusinessEventLine", new { RecordId = 11, ParentBusinessEventId = 1, LineNumber = 1, TaxTransactionId = 20 });
            Db.Insert("TaxTransaction", new { RecordId = 20, IsCollected = true, TaxCodeId = 6 });
            Db.Insert("TaxTransactionComponent", new { RecordId = 30, TaxTransactionId = 20 });
            Db.Insert("TaxTransactionComponent", new { RecordId = 31, TaxTransactionId = 20 });

            // Id 2 has no row, so the result holds one journal.
            var result = new GeneralAccountingEventQueryRepository().GetGeneralAccountingEventByEventIds(Context, new[] { 1, 2 });

            var journal = Assert.Single(result).Value;
            Assert.Equal("GJ7", journal.EventId);
            // Lines follow LineNumber, not record id.
            Assert.Equal(new[] { 11, 10 }, journal.Lines.Select(l => l.Id));
            var tax = journal.Lines.First().TaxTransaction;
            Assert.Equal(20, tax.Id);
            Assert.True(tax.IsCollected);
            // TaxCodeID and TaxCodeId both carry the TaxCodeId value 6.
            Assert.Equal(6, tax.TaxCodeID);
            Assert.Equal(6, tax.TaxCodeId);
            Assert.Equal(new[] { 30, 31 }, tax.Component.Select(c => c.Id).OrderBy(i => i));
            Assert.Null(journal.Lines.Last().TaxTransaction);
        }
    }
}
