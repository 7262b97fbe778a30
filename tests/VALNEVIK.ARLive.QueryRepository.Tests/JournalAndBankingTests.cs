/*
 * Checks journal transactions with their lines, previous reconciliation dates, bank feed links,
 * linked documents and the schedule lookup. Several rows are inserted out of id order, so the
 * tests show the repositories sort lines and join tables by id rather than relying on insertion
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class JournalAndBankingTests : DatabaseTest
    {
        [Fact]
        public void JournalTransactionsCarryOrderedLinesPointingBackToTheirParent()
        {
            Db.Insert("JournalTransaction", new { RecordId = 1, BusinessEventId = 7, DateOccurred = new DateTime(2024, 1, 10) });
            Db.Insert("JournalTransaction", new { RecordId = 2, BusinessEventId = 8 });
            Db.Insert("JournalLine", new { RecordId = 11, JournalTransactionId = 1 });
            Db.Insert("JournalLine", new { RecordId = 10, JournalTransactionId = 1 });
            var repo = new JournalTransactionQueryRepository();

            // Business event 7 selects transaction 1 only; transaction 2 belongs to event 8.
            var journal = repo.GetJournalTransactionByBusinessEventId(Context, new List<int> { 7 }).Single();
            Assert.Equal(1, journal.Id);
            Assert.Equal(new[] { 10, 11 }, journal.JournalLines.Select(l => l.Id));
            // Each line's JournalParent is the same transaction object that holds it, not a
            // separate copy.
            Assert.All(journal.JournalLines, l => Assert.Same(journal, l.JournalParent));
            Assert.Equal(new[] { 1, 2 }, repo.GetAll(Context).Select(j => j.Id).OrderBy(i => i));
            // The transaction occurred at midnight on 10 January, which is earlier than 08:00 on
            // 11 January.
            Assert.True(repo.HasJournalTransactionsBeforeDate(Context, 7, new DateTime(2024, 1, 11, 8, 0, 0)));
            // Midnight on 10 January is earlier than 15:00 that day, yet the answer is false, so a
            // transaction on the same calendar day as the date isn't counted as before it.
            Assert.False(repo.HasJournalTransactionsBeforeDate(Context, 7, new DateTime(2024, 1, 10, 15, 0, 0)));
            // Event 9 has no transactions at all.
            Assert.False(repo.HasJournalTransactionsBeforeDate(Context, 9, new DateTime(2024, 1, 11)));
        }

        [Fact]
        public void PreviousReconciledDateIsTheLatestOfTheAccountBeforeTheDate()
        {
            Db.Insert("JournalLine", new { RecordId = 1, AccountRecordId = 5, ReconciledDate = new DateTime(2024, 1, 5) });
            Db.Insert("JournalLine", new { RecordId = 2, AccountRecordId = 5, ReconciledDate = new DateTime(2024, 2, 1) });
            Db.Insert("JournalLine", new { RecordId = 3, AccountRecordId = 5 });
            Db.Insert("JournalLine", new { RecordId = 4, AccountRecordId = 6, ReconciledDate = new DateTime(2024, 1, 20) });
            var repo = new JournalTransactionQueryRepository();

            Assert.Equal(new DateTime(2024, 1, 5), repo.GetPreviousReconciledDate(Context, 5, new DateTime(2024, 2, 1)));
            // Nothing on account 5 was reconciled strictly before 5 January, so the result is
            // null.
            Assert.Null(repo.GetPreviousReconciledDate(Context, 5, new DateTime(2024, 1, 5)));
        }

        [Fact]
        public void BankFeedLinesComeWithJournalLineAndTransaction()
        {
            Db.Insert("JournalTransaction", new { RecordId = 1, BusinessEventId = 7 });
            Db.Insert("JournalLine", new { RecordId = 10, JournalTransactionId = 1 });
            Db.Insert("JournalLine", new { RecordId = 11, JournalTransactionId = 1 });
            Db.Insert("BankFeedJournalLine", new { RecordId = 100, BankFeedTransactionId = 50, JournalLineId = 10 });
            Db.Insert("BankFeedJournalLine", new { RecordId = 101, BankFeedTransactionId = 51, JournalLineId = 11 });
            Db.Insert("BankFeedTransaction", new { RecordId = 50, Date = new DateTime(2024, 1, 2) });
            Db.Insert("BankFeedTransaction", new { RecordId = 51, Date = new DateTime(2024, 1, 3) });

            var line = new BankFeedJournalLineQueryRepository().GetBankFeedJournalLinesByBankFeedTransactionIds(Context, new[] { 50 }).Single();
            Assert.Equal(100, line.Id);
            Assert.Equal(10, line.JournalLine.Id);
            Assert.Equal(50, line.BankFeedTransaction.Id);
            var repo = new BankFeedTransactionQueryRepository();
            Assert.Equal(2, repo.GetBankFeedTransactionsOnlyWithDateByBusinessEventIds(Context, 7, 8).Count(t => t != null));
        }

        [Fact]
        public void LinkedDocumentsSplitByLifecycleAndFindByDocumentOrEvent()
        {
            var a = Guid.NewGuid();
            var c = Guid.NewGuid();
            var life = Guid.NewGuid();
            Db.Insert("LinkedDocument", new { RecordId = 1, DocumentId = a, LastModified = new DateTime(2024, 5, 1) });
            Db.Insert("LinkedDocument", new { RecordId = 2, BusinessEventLifecycleUid = Guid.Empty, DocumentId = Guid.NewGuid(), LastModified = new DateTime(2024, 5, 1) });
            Db.Insert("LinkedDocument", new { RecordId = 3, BusinessEventLifecycleUid = life, DocumentId = c, LastModified = new DateTime(2024, 3, 1) });
            Db.Insert("LinkedDocument", new { RecordId = 4, BusinessEventLifecycleUid = Guid.NewGuid(), DocumentId = Guid.NewGuid(), LastModified = new DateTime(2024, 2, 29) });
            var repo = new LinkedDocumentQueryRepository();

            // Documents whose lifecycle uid is missing (row 1) or Guid.Empty (row 2) both count as
            // unlinked.
            Assert.Equal(new[] { 1, 2 }, repo.GetUnlinkedDocuments(Context).Select(d => d.Id).OrderBy(i => i));
            // Only linked documents qualify: row 3, modified exactly on 1 March, is included, row
            // 4 on 29 February is not, and rows 1 and 2 are left out despite their later dates
            // because they are unlinked.
            Assert.Equal(new[] { 3 }, repo.GetLinkedDocumentsFromDate(Context, new DateTime(2024, 3, 1)).Select(d => d.Id));
            Assert.Equal(3, repo.GetLinkedDocumentByDocumentId(Context, c).Id);
            Assert.Equal(life, repo.GetLinkedDocumentEntityByDocumentId(Context, c).BusinessEventLifecycleUid);
            Assert.Equal(3, repo.GetLinkedDocumentByEventLifecycleUid(Context, life).Id);
            // Of a, c and a fresh Guid, only a and c exist, and the keys are their record ids 1
            // and 3, not the document ids.
            Assert.Equal(new[] { 1, 3 }, repo.GetExistingDocuments(Context, new[] { a, c, Guid.NewGuid() }).Keys.OrderBy(i => i));
            Assert.Empty(repo.GetExistingDocuments(Context, new Guid[0]));
            Assert.Throws<ArgumentNullException>(() => repo.GetExistingDocuments(Context, null));
        }

        [Fact]
        public void ScheduleDictionaryKeysTemplatesOfTheActionTypesWithSchedulesOfTheTypes()
        {
            Db.Insert("Action", new { RecordId = 1, EventTemplateId = 100, Type = 1 });
            Db.Insert("Action", new { RecordId = 2, EventTemplateId = 200, Type = 2 });
            Db.Insert("Action", new { RecordId = 3, EventTemplateId = 300, Type = 1 });
            Db.Insert("Action", new { RecordId = 4, EventTemplateId = 100, Type = 2 });
            Db.Insert("ScheduleAction", new { RecordId = 13, ActionId = 4, ScheduleId = 22 });
            Db.Insert("Schedule", new { RecordId = 22, Type = 1 });
            Db.Insert("ScheduleAction", new { RecordId = 10, ActionId = 1, ScheduleId = 20 });
            Db.Insert("ScheduleAction", new { RecordId = 11, ActionId = 1, ScheduleId = 21 });
            Db.Insert("ScheduleAction", new { RecordId = 12, ActionId = 2, ScheduleId = 20 });
            Db.Insert("Schedule", new { RecordId = 20, Type = 1 });
            Db.Insert("Schedule", new { RecordId = 21, Type = 2 });

            // Template 100 has action 1 (type 1) with schedules 20 (type 1) and 21 (type 2), and
            // action 4 (type 2) with schedule 22; template 200 has only action 2 (type 2).
            // Allowing only action type 1 and schedule type 1 leaves template 100 with schedule 20
            // alone and drops template 200.
            var result = new ScheduleQueryRepository().GetScheduleDictionary(Context, new[] { 100, 200 }, new[] { (ActionType)1 }, new[] { (ScheduleType)1 });

            Assert.Equal(new[] { 100 }, result.Keys);
            Assert.NotNull(Assert.Single(result[100]));
            // Allowing action type 2 as well adds schedule 22 through action 4, so template 100
            // gets two schedules; schedule 21 stays out because of its type.
            result = new ScheduleQueryRepository().GetScheduleDictionary(Context, new[] { 100 }, new[] { (ActionType)1, (ActionType)2 }, new[] { (ScheduleType)1 });
            Assert.Equal(2, result[100].Count());
        }
    }
}
