/*
 * Checks the payroll read repositories: settings, payroll categories with the category ids
 * associated or linked to each, pay events with their lines, qualifying earnings, unpaid
 * timesheets and activity slips, and payment summary details. Several tests build small sets of
 * rows by id, then trace which rows and ids each query returns for given filters and date ranges.
 */
using System;
using System.IO;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class PayrollTests : DatabaseTest
    {
        [Fact]
        public void GetAllReadsPayrollSettingsRowOrNull()
        {
            // With no settings row GetAll returns null, not an empty object.
            Assert.Null(new PayrollSettingsQueryRepository().GetAll(Context));
            Db.Insert("PayrollSetting", new { RecordId = 1, CurrentYear = 2024 });

            Assert.Equal(2024, new PayrollSettingsQueryRepository().GetAll(Context).CurrentYear);
        }

        [Fact]
        public void GetAllAssociatesTaxBasisAndGroupCategories()
        {
            foreach (var (id, type) in new[] { (1, 4), (3, 1), (4, 2), (5, 5), (8, 10), (10, 9) })
            {
                Db.Insert("PayrollCategory", new { RecordId = id, Type = type });
            }

            foreach (var (source, exempt) in new[] { (4, 1), (3, 1), (9, 2) })
            {
                Db.Insert("ExemptPayrollCategoryMap", new { RecordId = source, SourcePayrollCategoryId = source, ExemptPayrollCategoryId = exempt });
            }

            Db.Insert("PayrollCategory", new { RecordId = 2, Type = 1, WageType = 1 });
            Db.Insert("PayrollCategory", new { RecordId = 6, Type = 9, IsSystem = true, GroupCalculatorKey = "GrossWages" });
            Db.Insert("PayrollCategory", new { RecordId = 7, Type = 7, CalculationBasis = 3, LimitPayrollCategoryId = 4 });
            Db.Insert("PayrollCategory", new { RecordId = 9, Type = 8, CalculationBasisPayrollCategoryId = 10, LimitPayrollCategoryId = 8 });
            Db.Insert("LinkedPayrollCategoryMap", new { RecordId = 1, ParentPayrollCategoryId = 6, LinkedHourlyWagesPayrollCategoryId = 2 });

            var c = new PayrollCategoryQueryRepository().GetAll(Context, 6, 8);

            // Category 1 ends up with calculation ids 4, 2 and 5 in that order and no limit ids.
            Assert.Equal(new[] { 4, 2, 5 }, c[1].AssociatedCalculationPayrollCategoryIds);
            Assert.Empty(c[1].AssociatedLimitPayrollCategoryIds);
            // The four lists are joined in one assertion: category 7 gives calculation [2] and
            // limit [4], and category 9 gives calculation [3] and limit [2], ids that differ from
            // row 9's own basis (10) and limit (8) columns.
            Assert.Equal(new[] { 2, 4, 3, 2 }, c[7].AssociatedCalculationPayrollCategoryIds.Concat(c[7].AssociatedLimitPayrollCategoryIds).Concat(c[9].AssociatedCalculationPayrollCategoryIds).Concat(c[9].AssociatedLimitPayrollCategoryIds));
            Assert.Empty(c[2].AssociatedCalculationPayrollCategoryIds);
            // The LinkedPayrollCategoryMap row with parent 6 gives category 6 the linked hourly
            // wages id 2.
            Assert.Equal(new[] { 2 }, c[6].LinkedHourlyWagesPayrollCategoryIds);
        }

        [Fact]
        public void CategoriesNeedTaxAndFallBackWithoutGrossWages()
        {
            Db.Insert("PayrollCategory", new { RecordId = 2, Type = 1 });
            Db.Insert("PayrollCategory", new { RecordId = 7, Type = 7, CalculationBasis = 3, CalculationBasisPayrollCategoryId = 2 });
            var repo = new PayrollCategoryQueryRepository();

            // With no category of type 4 present GetAll throws InvalidDataException; once one is
            // inserted the same call succeeds.
            Assert.Throws<InvalidDataException>(() => repo.GetAll(Context, 0, 0));
            Db.Insert("PayrollCategory", new { RecordId = 1, Type = 4 });
            // With 0 and 0 passed, category 7's calculation ids are [2], matching its
            // CalculationBasisPayrollCategoryId.
            Assert.Equal(new[] { 2 }, repo.GetAll(Context, 0, 0)[7].AssociatedCalculationPayrollCategoryIds);
        }

        [Fact]
        public void GetAllReadsLinkedMapsAndClassifications()
        {
            Db.Insert("LinkedPayrollCategoryMap", new { RecordId = 3, ParentPayrollCategoryId = 1, LinkedHourlyWagesPayrollCategoryId = 2 });
            Db.Insert("EmploymentClassification", new { RecordId = 4 });
            Db.Insert("EmploymentClassification", new { RecordId = 5 });

            // The maps are keyed by record id, so key 3 holds map 3.
            Assert.Equal(3, new LinkedPayrollCategoryMapQueryRepository().GetAll(Context)[3].Id);
            Assert.Equal(new[] { 4, 5 }, new EmploymentClassificationQueryRepository().GetAll(Context).Values.Select(c => c.Id).OrderBy(i => i));
        }

        [Fact]
        public void PayEventsOfPayrunNewestFirstWithTypedLines()
        {
            var run = Guid.NewGuid();
            Db.Insert("EmployeePayEvent", new { RecordId = 1, PayrunId = run, CreationDate = new DateTime(2024, 3, 1), EmployeePaymentEventId = 10 });
            Db.Insert("EmployeePayEvent", new { RecordId = 2, PayrunId = run, CreationDate = new DateTime(2024, 3, 2), EmployeePaymentEventId = 20 });
            Db.Insert("EmployeePayEvent", new { RecordId = 3, PayrunId = Guid.NewGuid(), EmployeePaymentEventId = 10 });
            Db.Insert("BusinessEvent", new { RecordId = 10 });
            Db.Insert("BusinessEvent", new { RecordId = 20 });
            Db.Insert("EmployeePaymentEventLine", new { RecordId = 1, EmployeePaymentEventId = 10, Type = 1, Amount = 50m, AccountId = 4, Hours = 2m, PayrollCategoryId = 11 });
            Db.Insert("EmployeePaymentEventLine", new { RecordId = 2, EmployeePaymentEventId = 10, Type = 2, Amount = 5m });
            Db.Insert("EmployeePaymentEventLine", new { RecordId = 3, EmployeePaymentEventId = 10, Type = 1, PayrollCategoryId = 12 });
            var repo = new EmployeePayEventQueryRepository();

            // Only the given payrun's events come back (event 3 is in another run), newest
            // CreationDate first: event 2 (2 March) before event 1 (1 March).
            var events = repo.GetPayEventsByPayrunId(Context, run).ToList();

            // Event 2's payment event 20 has no lines, while event 1's payment event 10 has three.
            Assert.Equal(new[] { 0, 3 }, events.Select(e => e.EmployeePaymentEvent.Lines.Count));
            var lines = events[1].EmployeePaymentEvent.Lines;
            Assert.Equal(new[] { (11, 4, 2m, 50m), (12, 0, 0m, 0m) }, lines.OfType<IEmployeePaymentEventHourlyWagesLine>().Select(l => (l.HourlyWagesPayrollCategoryId, l.AccountId, l.Hours, l.Amount.Value)).OrderBy(l => l.Item1));
            // Only one of the three lines implements IEmployeePaymentEventLine, which leaves the
            // type 2 line.
            Assert.Single(lines.OfType<IEmployeePaymentEventLine>());
            // Fetched on its own, pay event 2 has a null EmployeePaymentEvent, whereas the payrun
            // fetch gave it one with no lines; an unknown payment event id gives null.
            Assert.Null(repo.GetPayEventByEmployeePaymentEventId(Context, 20).EmployeePaymentEvent);
            Assert.Null(repo.GetPayEventByEmployeePaymentEventId(Context, 99));
            // Without a PayRunDocument row the result is null.
            Assert.Null(new PayRunDocumentQueryRepository().GetAll(Context));
            Db.Insert("PayRunDocument", new { RecordId = 1 });
            Assert.NotNull(new PayRunDocumentQueryRepository().GetAll(Context));
        }

        [Fact]
        public void QualifyingEarningsFilterEmployeesCategoriesAndDates()
        {
            var dates = new[] { "2024-01-01", "2024-01-31", "2023-12-31 23:59", "2024-01-15", "2024-02-01" };
            for (var i = 0; i < dates.Length; i++)
            {
                // Only row i == 3 belongs to card 8; events and lines share ids 1 to 5, with
                // amounts 10 to 50 and hours only on the first.
                Db.Insert("BusinessEvent", new { RecordId = i + 1, CardId = i == 3 ? 8 : 7, DateOccurred = DateTime.Parse(dates[i]) });
                Db.Insert("EmployeePaymentEventLine", new { RecordId = i + 1, EmployeePaymentEventId = i + 1, PayrollCategoryId = 11, Amount = 10m * (i + 1), Hours = i == 0 ? 1.5m : (decimal?)null });
            }

            Db.Insert("EmployeePaymentEventLine", new { RecordId = 9, EmployeePaymentEventId = 2, PayrollCategoryId = 12, Amount = 1m });
            Db.Insert("EmployeePaymentEventLine", new { RecordId = 10, EmployeePaymentEventId = 2, PayrollCategoryId = 11 });
            var repo = new EmployeePayEventQueryRepository();
            var from = new DateTime(2024, 1, 1);
            var to = new DateTime(2024, 1, 31);

            var earnings = repo.GetHistoricalQualifyingEarnings(Context, new[] { 7, 7 }, new[] { 11 }, from, to).OrderBy(e => e.PaymentDate).ThenBy(e => e.Amount);

            Assert.Equal(new[] { (7, 1, from, 10m, 1.5m), (7, 2, to, 0m, 0m), (7, 2, to, 20m, 0m) }, earnings.Select(e => (e.EmployeeId, e.EmployeePaymentEventId, e.PaymentDate, e.Amount, e.Hours)));
            // A null employee list or an empty category list gives an empty result.
            Assert.Empty(repo.GetHistoricalQualifyingEarnings(Context, null, new[] { 11 }, from, to));
            Assert.Empty(repo.GetHistoricalQualifyingEarnings(Context, new[] { 7 }, new int[0], from, to));
        }

        [Fact]
        public void LastPaymentEventsTakeHighestIdsWithLines()
        {
            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 10 });
            Db.Insert("BusinessEvent", new { RecordId = 2, Type = 10 });
            Db.Insert("BusinessEvent", new { RecordId = 3, Type = 1 });
            for (var i = 1; i <= 6; i++)
            {
                Db.Insert("EmployeePaymentEventLine", new { RecordId = i, EmployeePaymentEventId = i < 2 ? 1 : i < 4 ? 2 : 3 });
            }

            var repo = new EmployeePaymentEventQueryRepository();

            Assert.Equal(new[] { 2 }, repo.GetLastEmployeePaymentEvents(Context, 1).Select(e => e.Lines.Count));
            Assert.Equal(new[] { 2, 1 }, repo.GetLastEmployeePaymentEvents(Context, 5).Select(e => e.Lines.Count));
        }

        [Fact]
        public void TimesheetsAndSlipsTakeUnpaidEntriesOfWholeDays()
        {
            var dates = new[] { "2024-03-04", "2024-03-10 23:59", "2024-03-03 23:59", "2024-03-11", "2024-03-05" };
            for (var i = 0; i < dates.Length; i++)
            {
                // Entry 4 on 5 March is already paid (2 hours); all the others are unpaid.
                Db.Insert("TimesheetEntry", new { RecordId = i, Date = DateTime.Parse(dates[i]), HoursPaid = i == 4 ? 2m : 0m });
                Db.Insert("ActivitySlip", new { RecordId = i, Date = DateTime.Parse(dates[i]), HourlySalaryPayrollCategoryId = 11, PaidToEmployeeAmount = i == 4 ? 2m : 0m });
            }

            Db.Insert("ActivitySlip", new { RecordId = 9, Date = new DateTime(2024, 3, 5) });
            var start = new DateTime(2024, 3, 4, 12, 0, 0);
            var end = new DateTime(2024, 3, 10);

            // The noon start on 4 March still takes in that whole day, and the end takes in 23:59
            // on 10 March, so entries 0 and 1 count; entries 2 and 3 fall outside and entry 4 is
            // paid.
            Assert.Equal(2, new TimesheetEntryQueryRepository().GetPayrollTimesheets(Context, start, end, DayOfWeek.Monday).Count);
            // Slips use the same window, and slip 9 on 5 March, which has no
            // HourlySalaryPayrollCategoryId, isn't counted either.
            Assert.Equal(2, new ActivitySlipQueryRepository().GetPayrollActivitySlips(Context, start, end, DayOfWeek.Monday).Count);
        }

        [Fact]
        public void PaymentSummaryNeedsCompanyRowContactOptional()
        {
            var company = new PaymentSummaryCompanyDetailsRepository();
            var contact = new PaymentSummaryCompanyContactDetailsQueryRepository();

            // On an empty table the company details projection throws InvalidOperationException,
            // while the contact projection returns null.
            Assert.Throws<InvalidOperationException>(() => company.GetCompanyDetailsProjection(Context));
            Assert.Null(contact.GetCompanyContactDetailsProjection(Context));
            Db.Insert("PaymentSummaryCompanyDetail", new { RecordId = 1 });
            Db.Insert("PaymentSummaryCompanyContactDetail", new { RecordId = 1 });
            Assert.NotNull(company.GetCompanyDetailsProjection(Context));
            Assert.NotNull(contact.GetCompanyContactDetailsProjection(Context));
        }
    }
}
