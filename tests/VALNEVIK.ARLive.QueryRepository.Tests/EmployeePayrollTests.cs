/*
 * Checks the payroll repositories for employee payroll details, category registers and entitlement
 * accruals against rows seeded through the DatabaseTest helper. The tests pin down which details
 * each GetAll overload includes, how PreviousPaysThisMonth is counted from pay events, how a date
 * selects the payroll year, and how accruals roll into a later year. The nested Key class supplies
 * the composite keys for two of the lookups.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class EmployeePayrollTests : DatabaseTest
    {
        [Fact]
        public void GetByEmployeeIdsReadsDetailsLinesAndPaysThisMonth()
        {
            // Of card 7's two address rows only address 20, at index 1, exists. The termination,
            // fund, banking and line rows all hang off detail 3.
            Db.Insert("Card", new { RecordId = 7 });
            Db.Insert("CardAddress", new { RecordId = 1, CardId = 7, AddressIndex = 2, AddressId = 21 });
            Db.Insert("CardAddress", new { RecordId = 2, CardId = 7, AddressIndex = 1, AddressId = 20 });
            Db.Insert("Address", new { RecordId = 20 });
            Db.Insert("EmployeeTerminationDetail", new { RecordId = 30 });
            Db.Insert("EmployeePayrollDetail", new { RecordId = 3, EmployeeId = 7, SuperannuationFundId = 40, TerminationDetailsId = 30, IncomeStream = 2 });
            Db.Insert("EmployeePayrollDetail", new { RecordId = 4, EmployeeId = 8 });
            Db.Insert("SuperannuationFund", new { RecordId = 40, Description = "Aus Super" });
            Db.Insert("EmployeePayAllocation", new { RecordId = 1, CardId = 7, AllocationIndex = 2, BankingDetailsId = 50 });
            Db.Insert("BankingDetail", new { RecordId = 50 });
            Db.Insert("EmployeePayrollDetailsLine", new { RecordId = 1, EmployeePayrollDetailsId = 3, Type = 1 });
            Db.Insert("EmployeePayrollDetailsLine", new { RecordId = 2, EmployeePayrollDetailsId = 3, Type = 8 });
            // Events 0 to 3 have type 10 and event 4 has type 1. For 15 March only events 0 (1
            // March) and 1 (15 March 23:00) are type 10 and in March up to that day, giving 2. So
            // a later hour on the same day counts, while 29 February and 16 March do not.
            var dates = new[] { "2024-03-01", "2024-03-15 23:00", "2024-02-29 23:59", "2024-03-16", "2024-03-05" };
            for (var i = 0; i < dates.Length; i++)
            {
                Db.Insert("BusinessEvent", new { RecordId = i, Type = i < 4 ? 10 : 1, CardId = 7, DateOccurred = DateTime.Parse(dates[i]) });
            }

            var repo = new EmployeePayrollDetailQueryRepository();

            var byEmployee = repo.GetByEmployeeIds(Context, new[] { 7 });
            var detail = repo.GetByEmployeeIds(Context, new[] { 7 }, new DateTime(2024, 3, 15, 10, 0, 0)).Single().Value;
            // The plain overload is indexed by employee id 7, the pay-run one by detail id 3.
            var forPayRun = repo.GetByEmployeeIdsForPayRunCalculate(Context, new[] { 7 }, new DateTime(2024, 3, 15))[3];

            Assert.Equal((3, (IncomeStreamOptions?)2), (byEmployee[7].Id, byEmployee[7].IncomeStream));
            Assert.NotNull(byEmployee[7].Employee.Address);
            Assert.NotNull(byEmployee[7].EmployeeTerminationDetails);
            Assert.Equal((3, 2, "Aus Super"), (detail.Id, detail.PreviousPaysThisMonth, detail.SuperannuationFundDescription));
            // Line types 1 and 8 come back as one wages line and one hourly wages line.
            Assert.Single(detail.StandardPay.OfType<IEmployeePayrollDetailsWagesLine>());
            Assert.Single(detail.StandardPay.OfType<IEmployeePayrollDetailsHourlyWagesLine>());
            Assert.NotNull(detail.Employee.PayAllocations[2].BankingDetails);
            // The pay-run overload counts the same two pays but leaves the fund description null.
            Assert.Equal((2, (string)null), (forPayRun.PreviousPaysThisMonth, forPayRun.SuperannuationFundDescription));
        }

        [Fact]
        public void GetAllOverloadsPickVisibleOrInactiveWithActivity()
        {
            // Cards 1 and 4 are visible, and details 11 to 15 belong to cards 1 to 5. Detail 13
            // has EmploymentBasis 2, and detail 14 has a termination record.
            var visible = new[] { true, false, false, true, false };
            for (var i = 1; i <= 5; i++)
            {
                Db.Insert("Card", new { RecordId = i, IsVisible = visible[i - 1] });
                Db.Insert("EmployeePayrollDetail", new { RecordId = 10 + i, EmployeeId = i, EmploymentBasis = i == 3 ? 2 : 1, TerminationDetailsId = i == 4 ? 1 : (int?)null });
            }

            // Each triple is detail id, year and adjustment. Details 12 to 14 have non-zero 2024
            // amounts, while detail 15 has a 2023 amount and a zero for 2024.
            var registers = new[] { new[] { 12, 2024, 5 }, new[] { 13, 2024, 5 }, new[] { 14, 2024, 3 }, new[] { 15, 2023, 9 }, new[] { 15, 2024, 0 } };
            for (var i = 0; i < registers.Length; i++)
            {
                Db.Insert("EmployeePayrollCategoryRegisters", new { RecordId = i, EmployeePayrollDetailsId = registers[i][0], Year = registers[i][1] });
                Db.Insert("EmployeePayrollCategoryRegister", new { RecordId = i, EmployeePayrollCategoryRegistersId = i, Adjustment = (decimal)registers[i][2] });
            }

            Db.Insert("BusinessEvent", new { RecordId = 1, Type = 10, CardId = 2, DateOccurred = new DateTime(2024, 3, 10) });
            var repo = new EmployeePayrollDetailQueryRepository();

            // Without arguments only the details of visible cards come back, with terminated
            // detail 14 included.
            Assert.Equal(new[] { 11, 14 }, repo.GetAll(Context).Keys.OrderBy(k => k));
            // For 2024, hidden detail 12 joins through its amount. Detail 13 also has an amount
            // but is left out; it differs from 12 in EmploymentBasis 2 and in having no pay event.
            // Detail 15's 2024 amount is zero.
            Assert.Equal(new[] { 11, 12, 14 }, repo.GetAll(Context, 2024).Keys.OrderBy(k => k));
            var byDate = repo.GetAll(Context, new DateTime(2024, 3, 15));
            Assert.Equal(new[] { 11, 12, 13, 14, 15 }, byDate.Keys.OrderBy(k => k));
            // The dated overload returns all five details, and detail 12 counts card 2's one type
            // 10 event on 10 March.
            Assert.Equal((1, 0), (byDate[12].PreviousPaysThisMonth, byDate[11].PreviousPaysThisMonth));
        }

        [Fact]
        public void MapRejectsUnknownLineType()
        {
            // Line type 15 makes the dated GetAll throw ArgumentOutOfRangeException.
            Db.Insert("EmployeePayrollDetail", new { RecordId = 3, EmployeeId = 7 });
            Db.Insert("EmployeePayrollDetailsLine", new { RecordId = 1, EmployeePayrollDetailsId = 3, Type = 15 });

            Assert.Throws<ArgumentOutOfRangeException>(() => new EmployeePayrollDetailQueryRepository().GetAll(Context, new DateTime(2024, 3, 1)));
        }

        [Fact]
        public void GetAllEmployeePayFrequenciesByEmployee()
        {
            Db.Insert("EmployeePayrollDetail", new { RecordId = 1, EmployeeId = 7, PayFrequency = 2 });
            Db.Insert("EmployeePayrollDetail", new { RecordId = 2, EmployeeId = 8, PayFrequency = 4 });

            var frequencies = new EmployeePayrollDetailQueryRepository().GetAllEmployeePayFrequencies(Context);

            Assert.Equal(new[] { (7, (FrequencyOfPay)2), (8, (FrequencyOfPay)4) }, frequencies.Select(f => (f.Key, f.Value)).OrderBy(f => f.Key));
        }

        [Fact]
        public void LinePayrollCategoriesKeepExistingPairsAcrossChunks()
        {
            Db.Insert("EmployeePayrollDetailsLine", new { RecordId = 1, EmployeePayrollDetailsId = 3, PayrollCategoryId = 11 });
            Db.Insert("EmployeePayrollDetailsLine", new { RecordId = 2, EmployeePayrollDetailsId = 4, PayrollCategoryId = 12 });
            var repo = new EmployeePayrollDetailQueryRepository();
            // There are 223 keys: (3,11), (4,11), fillers for details 100 to 319, then (4,12) at
            // index 222. Only (3,11) and (4,12) match a line row, because detail 4's line has
            // category 12.
            var keys = new[] { new Key(3, 11), new Key(4, 11) }.Concat(Enumerable.Range(100, 220).Select(i => new Key(i, 11))).Append(new Key(4, 12)).ToArray();

            var found = repo.GetEmployeePayrollDetailLinePayrollCategories(Context, keys);

            // Key has no Equals override, so this passes only if the caller's own key instances
            // come back, in input order.
            Assert.Equal(new[] { keys[0], keys[222] }, found);
            Assert.Empty(repo.GetEmployeePayrollDetailLinePayrollCategories(Context, new Key[0]));
            Assert.Throws<ArgumentNullException>(() => repo.GetEmployeePayrollDetailLinePayrollCategories(Context, null));
        }

        [Fact]
        public void RegistersUseSettingsOrPayrollYearAndSumAmounts()
        {
            // Payroll year 2024 comes from PayrollSetting, and a register's Amount sums Activity
            // and Adjustment: 5 + 2 = 7.
            Db.Insert("PayrollSetting", new { RecordId = 1, CurrentYear = 2024 });
            Db.Insert("EmployeePayrollCategoryRegisters", new { RecordId = 1, EmployeePayrollDetailsId = 3, PayrollCategoryId = 11, Year = 2024 });
            Db.Insert("EmployeePayrollCategoryRegisters", new { RecordId = 2, EmployeePayrollDetailsId = 4, PayrollCategoryId = 11, Year = 2025 });
            Db.Insert("EmployeePayrollCategoryRegister", new { RecordId = 1, EmployeePayrollCategoryRegistersId = 1, Activity = 5m, Adjustment = 2m });
            Db.Insert("EmployeePayrollCategoryRegister", new { RecordId = 2, EmployeePayrollCategoryRegistersId = 2, Activity = 3m });
            var repo = new EmployeePayrollCategoryRegistersQueryRepository();

            var current = Assert.Single(repo.GetAll(Context));
            Assert.Equal((3, 11), (current.EmployeePayrollDetailsId, current.PayrollCategoryId));
            Assert.Equal(7m, Assert.Single(current.Registers).Amount);
            // A date picks the payroll year: 30 June 2024 is in 2024, and 1 July 2024 is in 2025.
            Assert.Equal(3, Assert.Single(repo.GetAll(Context, new DateTime(2024, 6, 30))).EmployeePayrollDetailsId);
            Assert.Equal(4, Assert.Single(repo.GetAll(Context, new DateTime(2024, 7, 1))).EmployeePayrollDetailsId);
            // Detail 4 has only a 2025 register. The default year misses it and year 2025 finds
            // it, but adding a 30 June 2024 date misses it again, so the date outranks the year.
            Assert.Empty(repo.GetByEmployeePayRollDetailId(Context, 4));
            Assert.Single(repo.GetByEmployeePayRollDetailId(Context, 4, 2025));
            Assert.Empty(repo.GetByEmployeePayRollDetailId(Context, 4, 2025, new DateTime(2024, 6, 30)));
        }

        [Fact]
        public void EntitlementAccrualsByKeyMatchWholeKeysAcrossChunks()
        {
            // Accrual 2 differs from accrual 1 only in payroll year 2025, while every Key carries
            // 2024.
            foreach (var (id, detail, category, year) in new[] { (1, 3, 11, 2024), (2, 3, 11, 2025), (3, 4, 12, 2024) })
            {
                Db.Insert("EmployeePayrollDetailsEntitlementAccrual", new { RecordId = id, EmployeePayrollDetailsId = detail, EntitlementPayrollCategoryId = category, PayrollYear = year });
            }

            var repo = new EmployeePayrollDetailsEntitlementAccrualQueryRepository();
            var keys = new[] { new Key(3, 11), new Key(4, 11) }.Concat(Enumerable.Range(100, 220).Select(i => new Key(i, 11))).Append(new Key(4, 12)).ToArray();

            var accruals = repo.GetEmployeePayrollDetailsEntitlementAccruals(Context, keys);

            // Detail, category and year must all match. Accruals 1 and 3 do, accrual 2 fails on
            // year, and (4,11) fails on category.
            Assert.Equal(new[] { 1, 3 }, accruals.Keys.OrderBy(k => k));
            Assert.Empty(repo.GetEmployeePayrollDetailsEntitlementAccruals(Context, new Key[0]));
            Assert.Throws<ArgumentNullException>(() => repo.GetEmployeePayrollDetailsEntitlementAccruals(Context, null));
        }

        [Fact]
        public void EntitlementAccrualsTakeBalanceAndRollIntoLaterYear()
        {
            // Detail 3's 2024 register totals 7 for category 11. Accrual 1 carries over 10, and
            // accrual 2, for detail 4, which has no register, carries over 1.
            Db.Insert("PayrollSetting", new { RecordId = 1, CurrentYear = 2024 });
            Db.Insert("EmployeePayrollCategoryRegisters", new { RecordId = 1, EmployeePayrollDetailsId = 3, PayrollCategoryId = 11, Year = 2024 });
            Db.Insert("EmployeePayrollCategoryRegister", new { RecordId = 1, EmployeePayrollCategoryRegistersId = 1, Activity = 5m, Adjustment = 2m });
            Db.Insert("EmployeePayrollDetailsEntitlementAccrual", new { RecordId = 1, EmployeePayrollDetailsId = 3, EntitlementPayrollCategoryId = 11, PayrollYear = 2024, CarryOver = 10m });
            Db.Insert("EmployeePayrollDetailsEntitlementAccrual", new { RecordId = 2, EmployeePayrollDetailsId = 4, EntitlementPayrollCategoryId = 11, PayrollYear = 2024, CarryOver = 1m });
            var repo = new EmployeePayrollDetailsEntitlementAccrualQueryRepository();
            var laterYear = new DateTime(2024, 8, 1);

            // 1 August 2024 lies in payroll year 2025. The two stored accruals are therefore
            // joined by two rolled ones carrying over 10 + 7 = 17 and 1 + 0 = 1.
            var rolled = repo.GetAll(Context, laterYear);
            var byDetailRolled = repo.GetByEmployeePayRollDetailId(Context, 3, new IEmployeePayrollCategoryRegistersProjection[0], laterYear);

            Assert.Equal(new[] { 1, 2, 3, 4 }, rolled.Keys.OrderBy(k => k));
            Assert.Equal(new[] { 1m, 17m }, new[] { 3, 4 }.Select(k => rolled[k].CarryOver).OrderBy(c => c));
            Assert.Equal(new[] { 1, 2 }, byDetailRolled.Keys.OrderBy(k => k));
            // The registers array passed in is empty, yet AsOfBalance is 7, the stored register
            // total; the rolled entry is in 2025 for detail 3.
            Assert.Equal((7m, 17m, 2025, 3), (byDetailRolled[1].AsOfBalance, byDetailRolled[2].CarryOver, byDetailRolled[2].PayrollYear, byDetailRolled[2].EmployeePayrollDetailsId));
        }

        /// <summary>
        /// One category id fills both category properties and PayrollYear is fixed at 2024, which
        /// is why accrual 2 never matches.
        /// </summary>
        private class Key : IEmployeePayrollDetailLineKey, IEmployeePayrollDetailsEntitlementAccrualKey
        {
            public Key(int detailId, int categoryId)
            {
                EmployeePayrollDetailsId = detailId;
                PayrollCategoryId = EntitlementPayrollCategoryId = categoryId;
                PayrollYear = 2024;
            }

            public int EmployeePayrollDetailsId { get; set; }

            public int PayrollCategoryId { get; set; }

            public int EntitlementPayrollCategoryId { get; set; }

            public int PayrollYear { get; set; }
        }
    }
}
