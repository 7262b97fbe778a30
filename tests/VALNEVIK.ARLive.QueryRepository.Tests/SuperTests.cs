/*
 * Tests the superannuation query repositories: fund lookup, the PaySuper summary, PaySuper
 * employee registrations, and a PaySuper event with its batch payment. Each test links cards,
 * payroll details, business events, payment event lines and funds through explicit record ids. It
 * then compares many projected fields at once as tuples, so one assert covers a whole row.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class SuperTests : DatabaseTest
    {
        [Fact]
        public void SuperannuationFundGetByIdAndDescriptionClash()
        {
            Db.Insert("SuperannuationFund", new { RecordId = 5, Description = "Aus Super" });
            Db.Insert("SuperannuationFund", new { RecordId = 6, Description = "Hostplus" });
            var repo = new SuperannuationFundQueryRepository();

            Assert.Equal(5, repo.GetById(Context, 5).Id);
            Assert.Null(repo.GetById(Context, 9));
            // Fund 6 asking about "Aus Super" clashes with fund 5. Fund 5 asking about its own
            // name does not clash, because the fund's own id is excluded. An unused name gives
            // false.
            Assert.True(repo.AnySuperannuationFundescriptionExists(Context, 6, "Aus Super"));
            Assert.False(repo.AnySuperannuationFundescriptionExists(Context, 5, "Aus Super"));
            Assert.False(repo.AnySuperannuationFundescriptionExists(Context, 5, "Other"));
        }

        [Fact]
        public void PaySuperSummaryTakesUnpaidLinesOfPaySuperFunds()
        {
            // Two employees: cards 7 and 8, payroll details 0 and 1 pointing at funds 40 and 41,
            // and pay events 10 and 11 on those cards with the same dates.
            for (var i = 0; i < 2; i++)
            {
                Db.Insert("Card", new { RecordId = 7 + i });
                Db.Insert("EmployeePayrollDetail", new { RecordId = i, EmployeeId = 7 + i, SuperannuationFundId = 40 + i });
                Db.Insert("BusinessEvent", new { RecordId = 10 + i, CardId = 7 + i, Description = "PAY1", DateOccurred = new DateTime(2024, 3, 8), PayPeriodStart = new DateTime(2024, 3, 1), PayPeriodEnd = new DateTime(2024, 3, 7) });
            }

            Db.Insert("SuperannuationFund", new { RecordId = 40, Description = "Fund", SuperProductId = "P1", SuperProductName = "Prod", SuperProductAbn = "123", FundType = 2, IsPaySuperFund = true });
            Db.Insert("SuperannuationFund", new { RecordId = 41 });
            var lines = new[] { new[] { 10, 5, 0 }, new[] { 10, 7, 0 }, new[] { 10, 5, 1 }, new[] { 10, 2, 0 }, new[] { 11, 5, 0 } };
            for (var i = 0; i < lines.Length; i++)
            {
                Db.Insert("EmployeePaymentEventLine", new { RecordId = i + 1, EmployeePaymentEventId = lines[i][0], Type = lines[i][1], IsLiabilityPaid = lines[i][2] == 1, Amount = 100m, AccountId = 3, PayrollCategoryId = 11 });
            }

            // IsLiabilityPaid is omitted here, so Insert gives it false or NULL depending on the
            // column. The test still expects this line in the summary.
            Db.Insert("EmployeePaymentEventLine", new { RecordId = 6, EmployeePaymentEventId = 10, Type = 5, Amount = 100m, AccountId = 3, PayrollCategoryId = 11 });

            var summary = new PaySuperSummaryQueryRepository().GetAll(Context);

            Assert.Equal(new[] { 1, 2, 6 }, summary.Keys.OrderBy(k => k));
            var line = summary[1];
            // The card comes from event 10's CardId, and the fund from that card's payroll detail.
            Assert.Equal((100m, 3, 11, 10, 7, false), (line.Amount, line.AccountId, line.PayrollCategoryId, line.EmployeePaymentEventId, line.CardId, line.IsLiabilityPaid));
            Assert.Equal((new DateTime(2024, 3, 8), new DateTime(2024, 3, 1), new DateTime(2024, 3, 7)), (line.DateOccurred, line.PayPeriodStart, line.PayPeriodEnd));
            Assert.Equal(("PAY1", 40, "Fund", "P1", "Prod", "123", 2), (line.EventIdentifier, line.SuperannuationFundId, line.SuperannuationFundName, line.SuperProductId, line.SuperProductName, line.SuperProductAbn, line.FundType));
        }

        [Fact]
        public void PaySuperEmployeesReadSuperLinesWithEmployeeAndFund()
        {
            Db.Insert("Card", new { RecordId = 7, CardType = 1, Name = "Lee", Name2 = "Ann", CardIdentifier = "E1" });
            Db.Insert("Card", new { RecordId = 8, CardType = 2 });
            Db.Insert("EmployeePayrollDetail", new { RecordId = 1, EmployeeId = 7, Gender = 2, DateOfBirth = new DateTime(1990, 5, 1), TaxFileNumber = "123", SuperannuationFundMembershipNumber = "M1", SuperannuationFundId = 40 });
            Db.Insert("SuperannuationFund", new { RecordId = 40, SuperProductId = "P1", EmployerMembershipNumber = "EM", SuperFundIdentifier = "SF", FundType = 1 });
            Db.Insert("LiveCardRegistration", new { RecordId = 1, CardId = 7 });
            Db.Insert("CardAddress", new { RecordId = 1, CardId = 7, AddressIndex = 1, AddressId = 20 });
            Db.Insert("Address", new { RecordId = 20 });
            // Category 11 has type 7 and category 12 has type 2, both with ContributionBasis 3.
            Db.Insert("PayrollCategory", new { RecordId = 11, Type = 7, ContributionBasis = 3 });
            Db.Insert("PayrollCategory", new { RecordId = 12, Type = 2, ContributionBasis = 3 });
            Db.Insert("BusinessEvent", new { RecordId = 10, CardId = 7 });
            for (var i = 1; i <= 3; i++)
            {
                Db.Insert("EmployeePaymentEventLine", new { RecordId = i, EmployeePaymentEventId = 10, Type = i * 2, PayrollCategoryId = i == 2 ? 12 : 11 });
            }

            var repo = new PaySuperEmployeeRegistrationQueryRepository();

            var employees = repo.GetAll(Context);

            Assert.Equal(new[] { 1, 2 }, employees.Keys.OrderBy(k => k));
            var e = employees[1];
            // FirstName is expected from Name2 and LastName from Name. The category type comes
            // from category 11, which has type 7.
            Assert.Equal((7, "Ann", "Lee", "E1", PayrollCategoryType.Superannuation, 3, 40, (Gender)2, new DateTime(1990, 5, 1), "123", "M1"), (e.CardId, e.FirstName, e.LastName, e.CardIdentifier, e.PayrollCategoryType, e.PayrollContributionsBasis, e.SuperannuationFundId, e.Gender, e.DateOfBirth, e.TaxFileNumber, e.EmployeeMemberNumber));
            Assert.Equal(("P1", "EM", "SF", (SuperannuationFundType)1), (e.SuperProductId, e.EmployerMemberNumber, e.SuperFundIdentifier, e.FundType));
            Assert.Null(employees[2].PayrollContributionsBasis);
            Assert.Equal(new[] { 2 }, repo.GetEmployeeDetailsForPaySuper(Context, new[] { 2, 3 }).Keys);
            var card = repo.GetEmployeeRegistrationByCardId(Context, 7);
            Assert.Equal(("Lee", "M1", "SF"), (card.LastName, card.EmployeeMemberNumber, card.SuperFundIdentifier));
            // The registration projection comes through LiveCardRegistration.CardId, and the
            // address through CardAddress index 1 to Address 20.
            Assert.All(new object[] { e.LiveCardRegistrationProjection, e.Address, card.LiveCardRegistrationProjection, card.Address }, Assert.NotNull);
            // Card 8 has no payroll detail and is expected to give null.
            Assert.Null(repo.GetEmployeeRegistrationByCardId(Context, 8));
        }

        [Fact]
        public void PaySuperEventAndBatchesReadStatusLinesAndEmployees()
        {
            var batch = Guid.NewGuid();
            // Event 50 has ReversalBusinessEventId set, which the test expects to make IsReversal
            // true. Event 49 itself need not exist.
            Db.Insert("BusinessEvent", new { RecordId = 50, ReversalBusinessEventId = 49, Description = "PS1", Memo = "m", DateOccurred = new DateTime(2024, 4, 2) });
            Db.Insert("SuperPortalEventInfo", new { RecordId = 1, BusinessEventId = 50, StatusCode = 3, Status = "Paid", SuperBatchId = batch });
            Db.Insert("SuperannuationFund", new { RecordId = 40, Description = "Fund", SuperProductId = "P1" });
            // Three fund lines of event 50 are seeded, worth 100, 200 and 300. They link to
            // employee events 11 to 13 on cards 7, 7 and 8, with categories 21 to 23.
            for (var i = 1; i <= 3; i++)
            {
                Db.Insert("BusinessEvent", new { RecordId = 10 + i, CardId = i < 3 ? 7 : 8, DateOccurred = new DateTime(2024, 3, i) });
                Db.Insert("EmployeePaymentEventLine", new { RecordId = i, EmployeePaymentEventId = 10 + i, PayrollCategoryId = 20 + i, IsLiabilityPaid = true });
                Db.Insert("BusinessEventLine", new { RecordId = i, ParentBusinessEventId = 50, Amount = 100m * i, AccountId = 3, SuperannuationFundId = 40, EmployeePaymentEventLineId = i, EmployeePaymentBusinessEventId = 10 + i });
            }

            // A balancing line with no fund or payment link; it is expected with zero ids and a
            // null fund name.
            Db.Insert("BusinessEventLine", new { RecordId = 4, ParentBusinessEventId = 50, Amount = -600m, AccountId = 1 });
            var paySuper = new PaySuperQueryRepository().GetPaySuperEventById(Context, 50);
            var batches = new BatchPaymentQueryRepository().GetAll(Context);

            Assert.Equal((true, batch, 3, "Paid"), (paySuper.IsReversal, paySuper.SuperBatchId, paySuper.BatchPaymentStatus.StatusCode, paySuper.BatchPaymentStatus.Status));
            var line = paySuper.Lines.Single(l => l.EmployeePaymentEventLineId == 3);
            Assert.Equal((new DateTime(2024, 3, 3), 300m, 3, "Fund", 40, "P1", 23, 13, 8, true, true), (line.DateOccurred, line.Amount, line.AccountId, line.SuperannuationFundName, line.SuperannuationFundId, line.SuperProductId, line.PayrollCategoryId, line.EmployeePaymentEventId, line.CardId, line.IsLiabilityPaid, line.IsReversal));
            var balancing = paySuper.Lines.Single(l => l.EmployeePaymentEventLineId == 0);
            Assert.Equal((-600m, 1, null, 0, 0), (balancing.Amount, balancing.AccountId, balancing.SuperannuationFundName, balancing.SuperannuationFundId, balancing.CardId));
            Assert.Null(new PaySuperQueryRepository().GetPaySuperEventById(Context, 99));
            var payment = Assert.Single(batches).Value;
            // The batch Amount is expected to be 0, the sum 100 + 200 + 300 - 600. EmployeeCount
            // is 2, the distinct cards 7 and 8.
            Assert.Equal((batch, 50, new DateTime(2024, 4, 2), "PS1", "m", 0m, 2, 3), (payment.BatchPaymentId, payment.BusinessEventId, payment.DateOccurred, payment.EventIdentifier, payment.Memo, payment.Amount, payment.EmployeeCount, payment.Status.StatusCode));
        }
    }
}
