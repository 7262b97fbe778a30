/*
 * Tests the sequence-number query repositories. Each test seeds SequenceNumber rows, and the
 * IdentifierSequence rows that point at them, with explicit record ids. The allocation tests also
 * seed business-event and document rows whose Description carries a prefixed number. The tests
 * then check which keys, ids and zero-padded event identifiers the repositories return. Some
 * asserts are on account identifier sequences and some are on plain sequences keyed by event type.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class SequenceTests : DatabaseTest
    {
        [Fact]
        public void SequenceNumbersAreReadByAccountAndByPlainSequence()
        {
            Db.Insert("SequenceNumber", new { RecordId = 5, LastNumber = 10 });
            Db.Insert("SequenceNumber", new { RecordId = 6, LastNumber = 20 });
            Db.Insert("SequenceNumber", new { RecordId = 7, LastNumber = 30 });
            Db.Insert("IdentifierSequence", new { RecordId = 1, Type = IdentifierSequenceType.AccountIdentifierSequence, AccountId = 100, SequenceNumberId = 5 });
            Db.Insert("IdentifierSequence", new { RecordId = 2, Type = IdentifierSequenceType.AccountIdentifierSequence, AccountId = 200, SequenceNumberId = 6 });
            Db.Insert("IdentifierSequence", new { RecordId = 3, Type = IdentifierSequenceType.IdentifierSequence, EventType = IdentifierSequenceEventType.InvoiceNumber, SequenceNumberId = 7 });
            var repository = new SequenceNumberQueryRepository();

            // Account 300 has no sequence, so only account 100 is answered. The key is its
            // SequenceNumberId, 5, not the account id.
            Assert.Equal(new[] { 5 }, repository.GetAccountIdentifierSequenceNumbersByAccountIds(Context, new[] { 100, 300 }).Keys);
            // Only the plain IdentifierSequence row (record 3, sequence 7) is expected here; the
            // two account sequences are left out.
            Assert.Equal(new[] { 7 }, repository.GetIdentifierSequenceNumbers(Context).Keys);
            // GetAll takes both sequence types and keys them by IdentifierSequence record id. The
            // keys are sorted because dictionary order is not assured.
            Assert.Equal(new[] { 1, 2, 3 }, new AccountIdentifierSequencesQueryRespository().GetAll(Context).Keys.OrderBy(k => k));
        }

        [Fact]
        public void AllocatedInvoiceAndBillNumbersAreThoseAboveTheLastNumber()
        {
            Db.Insert("SequenceNumber", new { RecordId = 1, LastNumber = 5 });
            Db.Insert("SequenceNumber", new { RecordId = 2, LastNumber = 0 });
            Db.Insert("IdentifierSequence", new { RecordId = 1, Type = IdentifierSequenceType.IdentifierSequence, EventType = IdentifierSequenceEventType.InvoiceNumber, Prefix = "IV", SequenceNumberId = 1 });
            Db.Insert("IdentifierSequence", new { RecordId = 2, Type = IdentifierSequenceType.IdentifierSequence, EventType = IdentifierSequenceEventType.BillNumber, Prefix = "", SequenceNumberId = 2 });
            // Invoice sequence: prefix IV, last number 5. IV7 is above 5 and counts. IV5 equals
            // the last number and does not. IV9 is on a Purchase event and is not expected. IV12
            // on a SaleQuote counts, and XX8 has the wrong prefix.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = BusinessEventOfType.Sale, Description = "IV7" });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = BusinessEventOfType.Sale, Description = "IV5" });
            Db.Insert("BusinessEvent", new { RecordId = 3, Type = BusinessEventOfType.Purchase, Description = "IV9" });
            Db.Insert("SaleQuote", new { RecordId = 1, Description = "IV12" });
            Db.Insert("SaleOrder", new { RecordId = 1, Description = "XX8" });
            // Bill sequence: empty prefix, last number 0. "42" on a PurchaseOrder is the only
            // expected bill number, and "B1" is not among them.
            Db.Insert("PurchaseOrder", new { RecordId = 1, Description = "42" });
            Db.Insert("PurchaseQuote", new { RecordId = 1, Description = "B1" });
            var repository = new SequenceNumberQueryRepository();

            var invoices = repository.GetAllocatedSequenceNumbersByIdentifierSequenceEventType(Context, IdentifierSequenceEventType.InvoiceNumber);
            var bills = repository.GetAllocatedSequenceNumbersByIdentifierSequenceEventType(Context, IdentifierSequenceEventType.BillNumber);

            Assert.Equal(1, invoices.Id);
            // Numbers come back padded to eleven digits, so string order matches numeric order;
            // the test still sorts them because result order is not fixed.
            Assert.Equal(new[] { "00000000007", "00000000012" }, invoices.EventIds.OrderBy(e => e));
            Assert.Equal(2, bills.Id);
            Assert.Equal(new[] { "00000000042" }, bills.EventIds);
            // A cast value other than the two event types used above is expected to raise
            // HuxleyApplicationException rather than return an empty result.
            Assert.Throws<HuxleyApplicationException>(() => repository.GetAllocatedSequenceNumbersByIdentifierSequenceEventType(Context, (IdentifierSequenceEventType)3));
        }

        [Fact]
        public void AllocatedNumbersByAccountListEveryAskedAccount()
        {
            // Account 100 uses prefix CH with last number 2. CH3 counts and CH2 does not. CH9
            // belongs to account 200, which has no sequence.
            Db.Insert("SequenceNumber", new { RecordId = 1, LastNumber = 2 });
            Db.Insert("IdentifierSequence", new { RecordId = 1, Type = IdentifierSequenceType.AccountIdentifierSequence, AccountId = 100, Prefix = "CH", SequenceNumberId = 1 });
            Db.Insert("BusinessEvent", new { RecordId = 1, AccountId = 100, Description = "CH3" });
            Db.Insert("BusinessEvent", new { RecordId = 2, AccountId = 100, Description = "CH2" });
            Db.Insert("BusinessEvent", new { RecordId = 3, AccountId = 200, Description = "CH9" });

            var allocations = new SequenceNumberQueryRepository().GetAllocatedSequenceNumbersByAccountIds(Context, new[] { 100, 200 });

            Assert.Equal(new[] { "00000000003" }, allocations[100].EventIds);
            // Here Id is the account id, whereas the event-type query above puts the
            // IdentifierSequence id in Id.
            Assert.Equal(100, allocations[100].Id);
            // Every requested account gets an entry, even with nothing allocated, so indexing by
            // 200 does not throw.
            Assert.Empty(allocations[200].EventIds);
        }

        [Fact]
        public void AccountSequenceQueriesRejectNullAndAnswerNoAccountsWithNothing()
        {
            var repository = new SequenceNumberQueryRepository();

            // A null id list is rejected, while an empty list gives an empty result instead of a
            // query error.
            Assert.Throws<ArgumentNullException>(() => repository.GetAccountIdentifierSequenceNumbersByAccountIds(Context, null));
            Assert.Throws<ArgumentNullException>(() => repository.GetAllocatedSequenceNumbersByAccountIds(Context, null));
            Assert.Empty(repository.GetAccountIdentifierSequenceNumbersByAccountIds(Context, new int[0]));
            Assert.Empty(repository.GetAllocatedSequenceNumbersByAccountIds(Context, new int[0]));
        }
    }
}
