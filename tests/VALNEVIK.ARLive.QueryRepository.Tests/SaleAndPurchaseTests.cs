/*
 * Exercises the sale, purchase, bill-register and spend-money query repositories against rows
 * inserted into the test database. Each test inserts events, lines, cards and accounts, builds a
 * repository and checks what comes back; the private Filter class drives both the bill and the
 * payment queries. The tests pin down which event types and line types each query counts and how
 * amounts, balances and statuses follow from cached, tax, applied and allocated amounts. They also
 * show how supplier names are chosen and that date filters cover whole days.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.ApplicationServices.Container;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Presentation.API.PresentationEntities;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class SaleAndPurchaseTests : DatabaseTest
    {
        [Fact]
        public void ExistenceChecksMatchEventTypeWithCardOrLifecycle()
        {
            var sales = new SaleQueryRepository();
            var purchases = new PurchaseQueryRepository();
            // This runs before any insert: an empty table gives false.
            Assert.False(sales.AreThereAnySales(Context));
            var life = Guid.NewGuid();
            var other = Guid.NewGuid();
            // The sale order sits on card 3 with lifecycle other and the purchase on card 4 with
            // lifecycle life, so each check is shown to match both the event type and the key.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = (int)BusinessEventOfType.SaleOrder, CardId = 3, LifecycleUid = other });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = (int)BusinessEventOfType.Purchase, CardId = 4, LifecycleUid = life });

            Assert.True(sales.AreThereAnySales(Context));
            Assert.True(sales.AreThereAnySalesForCard(Context, 3));
            // Card 4 has an event, but it is a purchase, so the sales check stays false.
            Assert.False(sales.AreThereAnySalesForCard(Context, 4));
            Assert.True(purchases.AreThereAnyPurchasesForCard(Context, 4));
            Assert.False(purchases.AreThereAnyPurchasesForCard(Context, 3));
            Assert.True(purchases.AreThereAnyPurchasesForLifecycleUid(Context, life));
            // other belongs to the sale order, so the purchase lifecycle check rejects it.
            Assert.False(purchases.AreThereAnyPurchasesForLifecycleUid(Context, other));
        }

        [Fact]
        public void LastSettlementDateIsLatestPaymentWithAnApplicationLineOfTheDocument()
        {
            // Each parent event's DateOccurred is a candidate settlement date. Lines tie a parent
            // to the sale or purchase they settle through SaleEventId and PurchaseEventId.
            Db.Insert("BusinessEvent", new { RecordId = 2, DateOccurred = new DateTime(2024, 2, 1) });
            Db.Insert("BusinessEvent", new { RecordId = 3, DateOccurred = new DateTime(2024, 3, 1) });
            Db.Insert("BusinessEvent", new { RecordId = 4, DateOccurred = new DateTime(2024, 4, 1) });
            Db.Insert("BusinessEvent", new { RecordId = 5, DateOccurred = new DateTime(2024, 5, 1) });
            Db.Insert("BusinessEventLine", new { RecordId = 10, ParentBusinessEventId = 2, SaleEventId = 1, Type = (int)BusinessEventLineTypes.ReceiveObjectWithCashReceipt });
            Db.Insert("BusinessEventLine", new { RecordId = 11, ParentBusinessEventId = 3, SaleEventId = 1, PurchaseEventId = 7, Type = (int)BusinessEventLineTypes.ReceiveObjectWithProjectionReceipt });
            Db.Insert("BusinessEventLine", new { RecordId = 12, ParentBusinessEventId = 4, SaleEventId = 1, PurchaseEventId = 7, Type = (int)BusinessEventLineTypes.PurchasePrepaymentApplication });
            Db.Insert("BusinessEventLine", new { RecordId = 13, ParentBusinessEventId = 5, PurchaseEventId = 8, Type = (int)BusinessEventLineTypes.ReceiveObjectWithCashReceipt });
            var sales = new SaleQueryRepository();
            var purchases = new PurchaseQueryRepository();

            // Sale 1 has lines on February, March and April parents but resolves to March. So the
            // April PurchasePrepaymentApplication line does not count for sales, while the
            // projection-receipt line does.
            Assert.Equal(new DateTime(2024, 3, 1), sales.GetLastPaymentSettlementDate(Context, 1));
            // Purchase 7 has lines on March and April parents and resolves to April, so the
            // prepayment-application line counts on the purchase side.
            Assert.Equal(new DateTime(2024, 4, 1), purchases.GetLastPaymentSettlementDate(Context, 7));
            // Purchase 8's only line is a cash-receipt type on the May parent, yet the result is
            // DateTime.MinValue, so that line type does not count for purchases.
            Assert.Equal(DateTime.MinValue, purchases.GetLastPaymentSettlementDate(Context, 8));
            // An id with no lines, and id 0, both give DateTime.MinValue rather than null.
            Assert.Equal(DateTime.MinValue, sales.GetLastPaymentSettlementDate(Context, 9));
            Assert.Equal(DateTime.MinValue, sales.GetLastPaymentSettlementDate(Context, 0));
            Assert.Equal(DateTime.MinValue, purchases.GetLastPaymentSettlementDate(Context, 0));
        }

        [Fact]
        public void InvoiceCommentDetailsGiveOpenAmountStatusAndCustomerType()
        {
            Db.Insert("Card", new { RecordId = 3, IsIndividual = true });
            Db.Insert("Card", new { RecordId = 4 });
            // Rows 1 to 3 have Type 6 and row 4 has Type 7; row 3 has no card and no cached
            // amounts.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 6, CardId = 3, Description = "INV1", Comment = "c1", CachedAmount = 100m, CachedTaxAmount = 10m, AppliedAmount = 30m });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = 6, CardId = 4, CachedAmount = 50m, AppliedAmount = 50m });
            Db.Insert("BusinessEvent", new { RecordId = 3, Type = 6, AppliedAmount = 20m });
            Db.Insert("BusinessEvent", new { RecordId = 4, Type = 7, CachedAmount = 50m });
            var repo = new SaleQueryRepository();

            var details = repo.GetInvoiceCommentDetails(Context, new[] { 1, 2, 3, 4 });

            // Row 4 is left out, so the result is filtered by type and keyed by event id.
            Assert.Equal(new[] { 1, 2, 3 }, details.Keys.OrderBy(k => k));
            var open = details[1];
            // Worked numbers for row 1: Amount 80 = 100 + 10 tax - 30 applied, and TotalAmount 110
            // = 100 + 10. Its card is marked individual, giving B2C, and with 80 still owed the
            // status is Open.
            Assert.Equal(new object[] { 1, "c1", "INV1", 80m, 110m, "B2C", "Open" }, new object[] { open.InvoiceId, open.Comment, open.InvoiceNumber, open.Amount, open.TotalAmount, open.CustomerType, open.InvoiceStatus });
            // Row 2: 50 + 0 - 50 = 0, reported as Closed; its card is not marked individual,
            // giving B2B.
            Assert.Equal(new object[] { 0m, "B2B", "Closed" }, new object[] { details[2].Amount, details[2].CustomerType, details[2].InvoiceStatus });
            // Row 3: 0 - 20 = -20, reported as Credit, and having no card still yields B2B.
            Assert.Equal(new object[] { -20m, "B2B", "Credit" }, new object[] { details[3].Amount, details[3].CustomerType, details[3].InvoiceStatus });
            // A null id list gives an empty result.
            Assert.Empty(repo.GetInvoiceCommentDetails(Context, null));
        }

        [Fact]
        public void BillRegisterReadsBillsInBothBranchesWithFiltersAndHidesAttachedOnes()
        {
            var uid = Guid.NewGuid();
            var life = Guid.NewGuid();
            var attached = Guid.NewGuid();
            Db.Insert("Card", new { RecordId = 3, IsIndividual = true, Name = "Smith", Name2 = "Jo", CompanyName = "x" });
            Db.Insert("Card", new { RecordId = 4, CompanyName = "Acme" });
            // Bill 1 uses an individual card that also has a CompanyName, to show that individuals
            // are named from Name2 then Name.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 7, CardId = 3, DateOccurred = new DateTime(2024, 1, 10, 9, 30, 0), Description = "B1", Uid = uid, LifecycleUid = life, ReferenceForCard = "PO1", CachedAmount = 100m, CachedTaxAmount = 10m, AppliedAmount = 40m, AllocatedAmount = 10m });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = 7, CardId = 4, DateOccurred = new DateTime(2024, 1, 20, 23, 0, 0), CachedAmount = 50m, CachedTaxAmount = 0m, AppliedAmount = 60m, AllocatedAmount = 0m });
            // Bill 3 shares its LifecycleUid with a LinkedDocument row, which is what makes it
            // attached.
            Db.Insert("BusinessEvent", new { RecordId = 3, Type = 7, CardId = 4, DateOccurred = new DateTime(2024, 2, 1), LifecycleUid = attached, CachedAmount = 50m, AppliedAmount = 50m });
            // Row 4 has Type 6 and never appears in any bill result.
            Db.Insert("BusinessEvent", new { RecordId = 4, Type = 6, CardId = 3, DateOccurred = new DateTime(2024, 1, 10) });
            Db.Insert("LinkedDocument", new { RecordId = 1, BusinessEventLifecycleUid = attached });
            var repo = new PurchaseEventQueryRepository();

            // Every filter case runs with ShowAttached off and on; only the results that involve
            // bill 3 change.
            foreach (var show in new[] { false, true })
            {
                var bills = repo.GetPurchaseEvents(Context, new Filter { ShowAttached = show, IsStatusAll = true }).OrderBy(b => b.Id).ToList();
                // Bill 3 comes back only when ShowAttached is true.
                Assert.Equal(show ? new[] { 1, 2, 3 } : new[] { 1, 2 }, bills.Select(b => b.Id));
                var bill = bills[0];
                // Bill 1: Amount 110 = 100 + 10 tax, and BalanceDue 80 fits 100 + 10 - 40 applied
                // + 10 allocated. Its status is Active.
                Assert.Equal(new object[] { new DateTime(2024, 1, 10, 9, 30, 0), "B1", uid, "PO1", "Jo Smith", 80m, PurchaseRegisterStatus.Active, 110m, life }, new object[] { bill.DateOccurred, bill.EventId, bill.EventUid, bill.CustomerPurchaseOrderIdentifier, bill.SupplierName, bill.BalanceDue, bill.Status, bill.Amount, bill.LifecycleUid });
                // Bill 2: 50 + 0 - 60 + 0 = -10, with 60 applied against 50 giving ClosedOverpaid.
                // A non-individual card is named by its CompanyName.
                Assert.Equal(new object[] { "Acme", -10m, PurchaseRegisterStatus.ClosedOverpaid }, new object[] { bills[1].SupplierName, bills[1].BalanceDue, bills[1].Status });
                // SupplierId 4 keeps only bills 2 and 3, and ShowAttached still decides bill 3.
                Assert.Equal(show ? new[] { 2, 3 } : new[] { 2 }, repo.GetPurchaseEvents(Context, new Filter { ShowAttached = show, IsStatusAll = true, SupplierId = 4 }).Select(b => b.Id).OrderBy(i => i));
                // Without IsStatusAll only bill 1, the one Active bill, comes back; the
                // ClosedOverpaid bill 2 and the fully applied bill 3 are dropped.
                Assert.Equal(new[] { 1 }, repo.GetPurchaseEvents(Context, new Filter { ShowAttached = show }).Select(b => b.Id));
                // Date bounds act on whole days: a start of 15:00 on 10 January still keeps bill 1
                // at 9:30 that day. An end of midnight on 20 January still keeps bill 2 at 23:00,
                // and bill 3 on 1 February falls outside.
                Assert.Equal(new[] { 1, 2 }, repo.GetPurchaseEvents(Context, new Filter { ShowAttached = show, IsStatusAll = true, FromDate = new DateTime(2024, 1, 10, 15, 0, 0), ToDate = new DateTime(2024, 1, 20) }).Select(b => b.Id).OrderBy(i => i));
            }

            // GetBillStatus is a static function of two nullable decimals. Either value being null
            // gives None. First greater than second gives Active, equal values give
            // ClosedComplete, and second greater gives ClosedOverpaid.
            var status = PurchaseEventQueryRepository.GetBillStatus;
            Assert.Equal(
                new[] { PurchaseRegisterStatus.None, PurchaseRegisterStatus.None, PurchaseRegisterStatus.Active, PurchaseRegisterStatus.ClosedComplete, PurchaseRegisterStatus.ClosedOverpaid },
                new[] { status(null, 1m), status(1m, null), status(2m, 1m), status(1m, 1m), status(1m, 2m) });
        }

        [Fact]
        public void SpendMoneyListReadsPaymentsWithAccountAndSupplierAndWholeDayFilters()
        {
            var uid = Guid.NewGuid();
            Db.Insert("Card", new { RecordId = 3, IsIndividual = true, Name = "Smith", Name2 = "Jo" });
            Db.Insert("Card", new { RecordId = 4, CompanyName = "Acme" });
            Db.Insert("Account", new { RecordId = 9, Identifier = "1-1100", AccountName = "Cheque" });
            // Payment 1 has every mapped field filled, with Uid equal to LifecycleUid; rows 2 and
            // 3 leave out the card, account or Uid to show the fallbacks.
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 4, CardId = 3, AccountId = 9, DateOccurred = new DateTime(2024, 3, 5, 18, 0, 0), CachedAmount = 20m, CachedTaxAmount = 2m, Uid = uid, LifecycleUid = uid });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = 4, DateOccurred = new DateTime(2024, 3, 6, 23, 0, 0) });
            Db.Insert("BusinessEvent", new { RecordId = 3, Type = 4, CardId = 4, DateOccurred = new DateTime(2024, 3, 7) });
            // Row 4 has Type 7 and is left out of the payment list.
            Db.Insert("BusinessEvent", new { RecordId = 4, Type = 7, CardId = 4, DateOccurred = new DateTime(2024, 3, 7) });
            var repo = new CashPaymentEventQueryRepository();

            // A null filter returns every payment row.
            var payments = repo.GetPaymentEvents(Context, null).OrderBy(p => p.Id).ToList();

            Assert.Equal(new[] { 1, 2, 3 }, payments.Select(p => p.Id));
            var paid = payments[0];
            // Payment 1: EventUid is the Uid as a string, Amount 22 = 20 + 2 tax, and
            // PaidFromAccount joins the account identifier and name with a space.
            Assert.Equal(new object[] { new DateTime(2024, 3, 5, 18, 0, 0), uid.ToString(), "Jo Smith", 22m, uid, 9, "1-1100 Cheque" }, new object[] { paid.DateOccurred, paid.EventUid, paid.SupplierName, paid.Amount, paid.LifecycleUid, paid.AccountId, paid.PaidFromAccount });
            // Payment 2 has no card, account or Uid. EventUid is null, SupplierName falls back to
            // (not specified), Amount and AccountId are 0, and PaidFromAccount is a single space.
            Assert.Equal(new object[] { null, "(not specified)", 0m, 0, " " }, new object[] { payments[1].EventUid, payments[1].SupplierName, payments[1].Amount, payments[1].AccountId, payments[1].PaidFromAccount });
            Assert.Equal("Acme", payments[2].SupplierName);
            // A range from 20:00 on 5 March to 08:00 on 6 March still keeps payment 1 at 18:00 on
            // the 5th and payment 2 at 23:00 on the 6th, so both bounds cover whole days. Payment
            // 3 on 7 March falls outside.
            var filter = new Filter { FromDate = new DateTime(2024, 3, 5, 20, 0, 0), ToDate = new DateTime(2024, 3, 6, 8, 0, 0) };
            Assert.Equal(new[] { 1, 2 }, repo.GetPaymentEvents(Context, filter).Select(p => p.Id).OrderBy(i => i));
            // Adding SupplierId 3 to the same dates leaves only payment 1, the one on card 3.
            filter.SupplierId = 3;
            Assert.Equal(new[] { 1 }, repo.GetPaymentEvents(Context, filter).Select(p => p.Id));
        }

        [Fact]
        public void PaymentInclusionChecksAreAlwaysFalse()
        {
            // Both checks return false, here for a null argument.
            Assert.False(new CashPaymentEventQueryRepository().IsIncludedInElectronicPayment(Context, null) || new CashReceiptEventQueryRepository().IsIncludedInBankDeposit(Context, null));
        }

        /// <summary>
        /// One filter type implements both filter interfaces so the same object can drive the bill
        /// and the payment queries. Properties left unset stay null or false.
        /// </summary>
        private class Filter : IGetPurchaseEventsFilter, IGetPaymentEventsFilter
        {
            public bool ShowAttached { get; set; }
            public int? SupplierId { get; set; }
            public DateTime? FromDate { get; set; }
            public DateTime? ToDate { get; set; }
            public bool IsStatusAll { get; set; }
        }
    }
}
