/*
 * Checks how ProfitSplitQueryRepository reads profit splits and their allocations from rows
 * inserted through the DatabaseTest base. The tests cover the dictionary of all splits, allocation
 * order within a split, the order of the plain list, and lookup by id. They also cover the current
 * split, which is chosen from the AccountingProperty row, and the split chosen for a
 * business-event date.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class ProfitSplitTests : DatabaseTest
    {
        [Fact]
        public void ProfitSplitsAreReadWithAllocationsInLineOrder()
        {
            Db.Insert("ProfitSplit", new { RecordId = 1, FiscalYear = 2024, LastFiscalMonth = 6 });
            Db.Insert("ProfitSplit", new { RecordId = 2, FiscalYear = 2023, LastFiscalMonth = 6 });
            Db.Insert("ProfitSplitAllocation", new { RecordId = 10, ProfitSplitId = 1, LineNumber = 2 });
            Db.Insert("ProfitSplitAllocation", new { RecordId = 11, ProfitSplitId = 1, LineNumber = 1 });
            Db.Insert("ProfitSplitAllocation", new { RecordId = 12, ProfitSplitId = 2, LineNumber = 1 });
            var repository = new ProfitSplitQueryRepository();

            // GetAll is keyed by split record id, not by position: with only two rows, all[2] can
            // only work as a key lookup.
            var all = repository.GetAll(Context);
            Assert.Equal(new[] { 11, 10 }, all[1].ProfitSplitAllocations.Select(a => a.Id));
            Assert.Equal(new[] { 12 }, all[2].ProfitSplitAllocations.Select(a => a.Id));
            // The 2023 split (id 2) comes before the 2024 split (id 1), the reverse of insertion
            // order.
            Assert.Equal(new[] { 2, 1 }, repository.GetAllProfitSplit(Context).Select(p => p.Id));
            Assert.Equal(new[] { 11, 10 }, repository.GetById(Context, 1).ProfitSplitAllocations.Select(a => a.Id));
            // An id with no row gives null rather than throwing.
            Assert.Null(repository.GetById(Context, 3));
        }

        [Fact]
        public void CurrentProfitSplitMatchesAccountingPropertiesYearAndMonth()
        {
            Db.Insert("ProfitSplit", new { RecordId = 1, FiscalYear = 2024, LastFiscalMonth = 6 });
            Db.Insert("ProfitSplit", new { RecordId = 2, FiscalYear = 2024, LastFiscalMonth = 12 });
            Db.Insert("ProfitSplitAllocation", new { RecordId = 10, ProfitSplitId = 2, LineNumber = 1 });
            var repository = new ProfitSplitQueryRepository();

            // With no AccountingProperty row there is nothing to match, so no current split comes
            // back even though splits exist.
            Assert.Null(repository.GetCurrentProfitSplit(Context));
            // Year 2024 with month 12 matches only split 2; split 1 shares the year but not the
            // month.
            Db.Insert("AccountingProperty", new { RecordId = 1, CurrentFiscalYear = 2024, LastFiscalMonth = 12 });
            var current = repository.GetCurrentProfitSplit(Context);
            Assert.Equal(2, current.Id);
            Assert.Equal(10, current.ProfitSplitAllocations.Single().Id);
        }

        [Fact]
        public void ProfitSplitByDateIsTheEarliestEndingOnOrAfterTheDate()
        {
            Db.Insert("ProfitSplit", new { RecordId = 1, FiscalYear = 2024, LastFiscalMonth = 6 });
            Db.Insert("ProfitSplit", new { RecordId = 2, FiscalYear = 2024, LastFiscalMonth = 9 });
            Db.Insert("ProfitSplit", new { RecordId = 3, FiscalYear = 2026, LastFiscalMonth = 3 });
            var repository = new ProfitSplitQueryRepository();

            // A null date gives null.
            Assert.Null(repository.GetProfitSplitByBusinessEventDate(Context, null));
            // Worked cases: 30 June 2024 lands on split 1 (2024, month 6) and 1 July 2024 moves on
            // to split 2 (2024, month 9). 1 June 2025 has no 2025 split and resolves to split 3
            // (2026, month 3).
            Assert.Equal(1, repository.GetProfitSplitByBusinessEventDate(Context, new DateTime(2024, 6, 30)).Id);
            Assert.Equal(2, repository.GetProfitSplitByBusinessEventDate(Context, new DateTime(2024, 7, 1)).Id);
            Assert.Equal(3, repository.GetProfitSplitByBusinessEventDate(Context, new DateTime(2025, 6, 1))?.Id);
        }
    }
}
