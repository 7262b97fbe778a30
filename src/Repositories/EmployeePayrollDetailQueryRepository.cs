/*
 * Reads employee payroll details through LLBLGen queries and turns each entity into an
 * IEmployeePayrollDetailProjection keyed by employee. Every public fetch builds a query with
 * prefetch paths for the related card, its address, pay lines, superannuation fund, pay
 * allocations or termination detail, then runs it through ExecuteQuery with the static Map method,
 * which copies the entity graph into projections. The overloads that take a payment date then call
 * MapPreviousPayThisMonth, which counts pay business events in the month so far and writes the
 * count onto each projection. Other methods return pay frequencies, filter payroll line keys down
 * to those stored, and test whether an account is used as a wages expense account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrightSword.SwissKnife;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Utilities;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public partial class EmployeePayrollDetailQueryRepository : QueryRepositoryBase<EmployeePayrollDetailEntity, IEmployeePayrollDetailProjection>,
                                                                IEmployeePayrollDetailQueryRepository
    {
        /// <summary>
        /// Loads the card with its address and the termination detail, but no pay lines, fund or
        /// pay allocations. PreviousPaysThisMonth stays at the 0 that Map sets, because no payment
        /// date is given.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> GetByEmployeeIds(IExecutionContext executionContext, IEnumerable<int> employeeIds)
        {
            // The CardAddresses prefetch is filtered to AddressIndex 1, so Map's FirstOrDefault on
            // CardAddresses picks that address, or none if the card has no such row.
            var query = new QueryFactory().EmployeePayrollDetail
                                          .Where(EmployeePayrollDetailFields.EmployeeId.In(employeeIds))
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                            .WithSubPath(CardAddressEntity.PrefetchPathAddress)))
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeeTerminationDetail);

            // Keyed explicitly by EmployeeId; LINQ ToDictionary throws if two returned details
            // share an employee id.
            return ExecuteQuery(executionContext, query, Map).ToDictionary(e => e.EmployeeId, e => e);
        }

        /// <summary>
        /// Fuller graph than the overload without a date: pay lines, the fund description and the
        /// card's pay allocations with banking details, but no termination detail. The payment date
        /// drives the previous-pays count.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> GetByEmployeeIds(IExecutionContext executionContext, IEnumerable<int> employeeIds, DateTime paymentDate)
        {
            // WithInclusions(SuperannuationFundFields.Description) limits the prefetched fund to
            // its Description field, which is the only fund value Map reads.
            var query = new QueryFactory().EmployeePayrollDetail
                                          .Where(EmployeePayrollDetailFields.EmployeeId.In(employeeIds))
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeePayrollDetailsLines)
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund.WithInclusions(SuperannuationFundFields.Description))
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                                  .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                                                                                                .WithSubPath(CardEntity.PrefetchPathEmployeePayAllocations.WithSubPath(EmployeePayAllocationEntity.PrefetchPathBankingDetail)));

            var employeePayRollDetailDictionary = ExecuteQuery(executionContext, query, Map).ToDictionary();

            // Runs after Map, so it overwrites the 0 Map set only for employees that have pay
            // events in the window. Passing employeeIds limits the event query to the same cards.
            MapPreviousPayThisMonth(executionContext, paymentDate, employeePayRollDetailDictionary, employeeIds);

            return employeePayRollDetailDictionary;
        }

        /// <summary>
        /// Same graph as the dated GetByEmployeeIds overload except that the superannuation fund is
        /// not prefetched, so SuperannuationFundDescription is not filled from a fund loaded by
        /// this query.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> GetByEmployeeIdsForPayRunCalculate(IExecutionContext executionContext, IEnumerable<int> employeeIds, DateTime paymentDate)
        {
            var query = new QueryFactory().EmployeePayrollDetail
                                          .Where(EmployeePayrollDetailFields.EmployeeId.In(employeeIds))
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeePayrollDetailsLines)
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                                  .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                                                                                                .WithSubPath(CardEntity.PrefetchPathEmployeePayAllocations.WithSubPath(EmployeePayAllocationEntity.PrefetchPathBankingDetail)));

            var employeePayRollDetailDictionary = ExecuteQuery(executionContext, query, Map).ToDictionary();

            // The previous-pays count is restricted to the requested employee ids, as in the dated
            // GetByEmployeeIds overload.
            MapPreviousPayThisMonth(executionContext, paymentDate, employeePayRollDetailDictionary, employeeIds);

            return employeePayRollDetailDictionary;
        }

        /// <summary>
        /// Returns every payroll detail whose card is visible, with no date-based counting and no
        /// termination detail.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory.EmployeePayrollDetail
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeePayrollDetailsLines)
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund.WithInclusions(SuperannuationFundFields.Description))
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                            .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                                                                                          .WithSubPath(CardEntity.PrefetchPathEmployeePayAllocations.WithSubPath(EmployeePayAllocationEntity.PrefetchPathBankingDetail)))
                                    .From(QueryTarget.InnerJoin(queryFactory.Card).On(EmployeePayrollDetailFields.EmployeeId == CardFields.RecordId))
                                    .Where(CardFields.IsVisible == true);

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// Combines two queries: hidden or terminated employees that had payroll activity in the
        /// given year, plus visible, non-terminated employees whatever their history. For a
        /// non-null IsVisible the two filters are complementary, so an employee can meet only one
        /// of them.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> GetAll(IExecutionContext executionContext, int year)
        {
            var queryResult = GetInactiveOrTerminatedEmployeesByPayHistoryAndEmploymentBasis(executionContext, year);
            // AddRange merges the active set into the dictionary returned by the first query, and
            // that dictionary is the one returned.
            queryResult.AddRange(GetActiveAndNotTerminatedEmployees(executionContext));
            return queryResult;
        }

        /// <summary>
        /// Loads every payroll detail without a card-visibility filter, then counts this month's
        /// pays across all cards.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> GetAll(IExecutionContext executionContext, DateTime paymentDate)
        {
            var query = new QueryFactory().EmployeePayrollDetail
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeePayrollDetailsLines)
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund.WithInclusions(SuperannuationFundFields.Description))
                                          .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                                  .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                                                                                                .WithSubPath(CardEntity.PrefetchPathEmployeePayAllocations.WithSubPath(EmployeePayAllocationEntity.PrefetchPathBankingDetail)));

            var employeePayRollDetailDictionary = ExecuteQuery(executionContext, query, Map).ToDictionary();

            // null employeeIds leaves the business event query unfiltered by card, so pays for
            // every card in the window are counted. Counts for cards with no detail here are
            // simply not used.
            MapPreviousPayThisMonth(executionContext, paymentDate, employeePayRollDetailDictionary, null);

            return employeePayRollDetailDictionary;

        }

        /// <summary>
        /// Selects only two columns and projects each row into a pair, so no entities or prefetches
        /// are loaded.
        /// </summary>
        public IDictionary<int, FrequencyOfPay> GetAllEmployeePayFrequencies(IExecutionContext executionContext)
        {
            var query = new QueryFactory().EmployeePayrollDetail
                                          .Select(
                                               EmployeePayrollDetailFields.EmployeeId.As("EmployeeId"),
                                               EmployeePayrollDetailFields.PayFrequency.As("PayFrequency"))
                                          .WithProjector(x => new KeyValuePair<int, FrequencyOfPay>((int)x["EmployeeId"], (FrequencyOfPay)x["PayFrequency"]));

            // LINQ ToDictionary throws if EmployeeId repeats in the result.
            return FetchQuery(executionContext, query).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Returns the subset of the given (EmployeePayrollDetailsId, PayrollCategoryId) keys for
        /// which a payroll line row exists. The input order is kept, and repeated keys come back
        /// repeated.
        /// </summary>
        public IList<IEmployeePayrollDetailLineKey> GetEmployeePayrollDetailLinePayrollCategories(IExecutionContext executionContext,
            IEmployeePayrollDetailLineKey[] employeePayrollDetailLineKeys)
        {
            // A null array is rejected before any query. An empty array returns a new empty list
            // and hits the database zero times.
            if (employeePayrollDetailLineKeys == null)
            {
                throw new ArgumentNullException("employeePayrollDetailLineKeys");
            }

            if (employeePayrollDetailLineKeys.Length == 0)
            {
                return new List<IEmployeePayrollDetailLineKey>();
            }

            // Collects the composite keys found in the database across all batches, so the final
            // filter is one in-memory lookup per input key.
            var existingLines = new HashSet<(int, int)>();

            // Split(200) breaks the keys into batches, and each batch issues its own query,
            // keeping the IN predicate from growing with the full input.
            foreach (var subset in employeePayrollDetailLineKeys.Split(200))
            {
                var query = new QueryFactory().EmployeePayrollDetailsLine
                                              .Where(InPredicateProducers.In(
                                                  new[] { EmployeePayrollDetailsLineFields.EmployeePayrollDetailsId, EmployeePayrollDetailsLineFields.PayrollCategoryId },
                                                  subset))
                                              .Select(
                                                  EmployeePayrollDetailsLineFields.EmployeePayrollDetailsId.As("EmployeePayrollDetailsId"),
                                                  EmployeePayrollDetailsLineFields.PayrollCategoryId.As("PayrollCategoryId"))
                                              .WithProjector(x => ((int)x["EmployeePayrollDetailsId"], (int)x["PayrollCategoryId"]));

                // UnionWith removes duplicates, so keys that appear in several batches or rows are
                // stored once.
                existingLines.UnionWith(FetchQuery(executionContext, query));
            }

            // For example, inputs (5,10), (5,11), (5,10) with only (5,10) stored yield two (5,10)
            // keys and drop (5,11).
            return employeePayrollDetailLineKeys.Where(k => existingLines.Contains((k.EmployeePayrollDetailsId, k.PayrollCategoryId)))
                                                .ToList();
        }

        /// <summary>
        /// True when at least one payroll detail uses accountId as its wages expense account. The
        /// check is an existence query, so no rows are materialized.
        /// </summary>
        public bool HasAccountLinkedEmployeePayrollDetail(IExecutionContext executionContext, int accountId)
        {
            return new QueryFactory().Exists<EmployeePayrollDetailEntity>(EmployeePayrollDetailFields.WagesExpenseAccountId == accountId, executionContext);
        }

        /// <summary>
        /// Employees who are hidden or terminated, included only if they have a category register
        /// for the year with a nonzero Activity or Adjustment and an EmploymentBasis other than 2.
        /// </summary>
        private IDictionary<int, IEmployeePayrollDetailProjection> GetInactiveOrTerminatedEmployeesByPayHistoryAndEmploymentBasis(IExecutionContext executionContext, int year)
        {
            var queryFactory = new QueryFactory();
            // Unlike the active-employee query, this also prefetches the termination detail, so
            // Map fills EmployeeTerminationDetails for these employees.
            var query = queryFactory.EmployeePayrollDetail
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeePayrollDetailsLines)
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeeTerminationDetail)
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund.WithInclusions(SuperannuationFundFields.Description))
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                            .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                                                                                          .WithSubPath(CardEntity.PrefetchPathEmployeePayAllocations.WithSubPath(EmployeePayAllocationEntity.PrefetchPathBankingDetail)))
                                    .From(QueryTarget.InnerJoin(queryFactory.Card).On(CardFields.RecordId == EmployeePayrollDetailFields.EmployeeId)
                                                     .InnerJoin(queryFactory.EmployeePayrollCategoryRegisters).On(EmployeePayrollCategoryRegistersFields.EmployeePayrollDetailsId == EmployeePayrollDetailFields.RecordId)
                                                     .InnerJoin(queryFactory.EmployeePayrollCategoryRegister).On(EmployeePayrollCategoryRegistersFields.RecordId == EmployeePayrollCategoryRegisterFields.EmployeePayrollCategoryRegistersId))
                                    .Where(EmployeePayrollCategoryRegistersFields.Year == year)
                                    .AndWhere(EmployeePayrollDetailFields.EmploymentBasis.NotEqual(2))
                                    .AndWhere(EmployeePayrollCategoryRegisterFields.Activity.NotEqual(0)
                                                                                    .Or(EmployeePayrollCategoryRegisterFields.Adjustment.NotEqual(0)))
                                    .AndWhere((CardFields.IsVisible == false)
                                                  .Or(EmployeePayrollDetailFields.TerminationDetailsId.IsNotNull()));

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// Visible cards with no termination detail id. No termination prefetch is needed because
        /// such rows have no termination detail to load.
        /// </summary>
        private IDictionary<int, IEmployeePayrollDetailProjection> GetActiveAndNotTerminatedEmployees(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory.EmployeePayrollDetail
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathEmployeePayrollDetailsLines)
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund.WithInclusions(SuperannuationFundFields.Description))
                                    .WithPath(EmployeePayrollDetailEntity.PrefetchPathCard.WithSubPath(CardEntity.PrefetchPathCardAddresses.WithFilter(CardAddressFields.AddressIndex == 1)
                                                                                                                                            .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                                                                                          .WithSubPath(CardEntity.PrefetchPathEmployeePayAllocations.WithSubPath(EmployeePayAllocationEntity.PrefetchPathBankingDetail)))
                                    .From(QueryTarget.InnerJoin(queryFactory.Card).On(CardFields.RecordId == EmployeePayrollDetailFields.EmployeeId))
                                    .Where(CardFields.IsVisible == true)
                                    .AndWhere(EmployeePayrollDetailFields.TerminationDetailsId.IsNull());

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// Sets PreviousPaysThisMonth to the number of PaySalaryAndWages business events per card
        /// from the first of the payment month up to and including the payment day. It mutates the
        /// projections in the dictionary in place and returns nothing.
        /// </summary>
        private void MapPreviousPayThisMonth(IExecutionContext executionContext, DateTime paymentDate,
            IDictionary<int, IEmployeePayrollDetailProjection> employeePayrollDetails, IEnumerable<int> employeeIds)
        {
            // Both bounds drop the time of day. For a payment at 14:30 on the 15th, the window
            // runs from 00:00 on the 1st to before 00:00 on the 16th, so pays on the 15th itself
            // are counted.
            var startOfMonth = new DateTime(paymentDate.Year, paymentDate.Month, 1);
            var endOfPaymentDate = paymentDate.Date.AddDays(1);

            var query = new QueryFactory().BusinessEvent
                                          .Where(BusinessEventFields.Type == BusinessEventOfType.PaySalaryAndWages)
                                          .AndWhere(BusinessEventFields.DateOccurred >= startOfMonth)
                                          .AndWhere(BusinessEventFields.DateOccurred < endOfPaymentDate);

            // When employeeIds is given, the event query is limited to those cards. When null,
            // events for all cards in the window are fetched.
            if (employeeIds != null)
            {
                query = query.AndWhere(BusinessEventFields.CardId.In(employeeIds));
            }

            // Only CardId is selected. Null card ids are dropped, then the rows are grouped per
            // card and counted, so three pay events for card 7 give 7 → 3.
            var previousPays = FetchQuery(executionContext, query.Select(BusinessEventFields.CardId.As("CardId"))
                                                                  .WithProjector(x => (int?)x["CardId"]))
                .Where(cardId => cardId.HasValue)
                .GroupBy(cardId => cardId.Value)
                .ToDictionary(g => g.Key, g => g.Count());

            // Employees with no events in the window keep the 0 assigned in Map, because they are
            // not found in previousPays.
            foreach (var employeePayrollDetail in employeePayrollDetails.Values)
            {
                int previousPaysThisMonth;
                // Matching EmployeeId against the event CardId relies on an employee id being the
                // card's record id, as the joins in this class assume.
                if (previousPays.TryGetValue(employeePayrollDetail.EmployeeId, out previousPaysThisMonth))
                {
                    employeePayrollDetail.PreviousPaysThisMonth = previousPaysThisMonth;
                }
            }
        }

        /// <summary>
        /// Converts one fetched entity into its projection by copying the entity and each
        /// prefetched child through CloneFactory. It is passed to ExecuteQuery by every entity
        /// query here, and it is public and static, so it can be used outside this class.
        /// </summary>
        public static IEmployeePayrollDetailProjection Map(EmployeePayrollDetailEntity source)
        {
            var result = CloneFactory.Copy<EmployeePayrollDetailEntity, IEmployeePayrollDetailProjection, IEmployeePayrollDetailProjection>(source);
            // Reset to 0 so callers without a payment date get a defined count.
            // MapPreviousPayThisMonth overwrites it afterwards when a date is given.
            result.PreviousPaysThisMonth = 0;

            // The fund is present only when its prefetch path was included, as in the dated
            // GetByEmployeeIds overload, the GetAll overloads and the two private queries.
            if (source.SuperannuationFund != null)
            {
                result.SuperannuationFundDescription = source.SuperannuationFund.Maybe(a => a.Description);
            }

            // The card holds the employee data. When it is missing, Employee, IncomeStream,
            // OriginCountry and pay allocations are left as the copy produced them.
            var employee = source.Card;
            if (employee != null)
            {
                result.Employee = CloneFactory.Copy<CardEntity, IEmployeeProjection, IEmployeeProjection>(employee);
                // With the prefetch filtered to AddressIndex 1, this is that address. The address
                // is copied only when such a card address exists.
                var cardAddress = employee.CardAddresses.FirstOrDefault();
                if (cardAddress != null)
                {
                    result.Employee.Address = CloneFactory.Copy<AddressEntity, IAddress, IAddress>(cardAddress.Address);
                }
                result.IncomeStream = (IncomeStreamOptions?)source.IncomeStream;
                result.OriginCountry = source.OriginCountry;
                // Pay allocations are present only when their prefetch path was included. Each is
                // copied with its banking detail and stored under its AllocationIndex.
                foreach (EmployeePayAllocationEntity employeePayAllocation in employee.EmployeePayAllocations)
                {
                    var payAllocation = CloneFactory.Copy<EmployeePayAllocationEntity, IEmployeePayAllocationProjection, IEmployeePayAllocationProjection>(employeePayAllocation);
                    payAllocation.BankingDetails = CloneFactory.Copy<BankingDetailEntity, IBankingDetails, IBankingDetails>(employeePayAllocation.BankingDetail);
                    result.Employee.PayAllocations.Add(employeePayAllocation.AllocationIndex, payAllocation);
                }
            }

            // Each line is copied into the interface that matches its Type, so the projection's
            // StandardPay list holds typed line objects in the order the lines were fetched.
            foreach (EmployeePayrollDetailsLineEntity employeePayrollDetailsLine in source.EmployeePayrollDetailsLines)
            {

                // The stored integer type is cast to EmployeePayrollDetailsLineTypes, so a new
                // line type needs both an enum member and a case here.
                switch ((EmployeePayrollDetailsLineTypes)employeePayrollDetailsLine.Type)
                {
                    case EmployeePayrollDetailsLineTypes.Wages:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsWagesLine, IEmployeePayrollDetailsWagesLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.Tax:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsTaxLine, IEmployeePayrollDetailsTaxLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.Deduction:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsDeductionLine, IEmployeePayrollDetailsDeductionLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.UserDefinedDeduction:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsUserDefinedDeductionLine, IEmployeePayrollDetailsUserDefinedDeductionLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.Entitlement:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsEntitlementLine, IEmployeePayrollDetailsEntitlementLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.UserDefinedEntitlement:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsUserDefinedEntitlementLine, IEmployeePayrollDetailsUserDefinedEntitlementLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.Expense:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsExpenseLine, IEmployeePayrollDetailsExpenseLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.HourlyWage:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsHourlyWagesLine, IEmployeePayrollDetailsHourlyWagesLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.SuperannuationExpenseLine:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsSuperannuationExpenseLine, IEmployeePayrollDetailsSuperannuationExpenseLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.SuperannuationDeductionBeforeTax:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsSuperannuationDeductionBeforeTaxLine, IEmployeePayrollDetailsSuperannuationDeductionBeforeTaxLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.SuperannuationDeductionAfterTax:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsSuperannuationDeductionAfterTaxLine, IEmployeePayrollDetailsSuperannuationDeductionAfterTaxLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.UserDefinedSuperannuationExpenseLine:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsUserDefinedSuperannuationExpenseLine, IEmployeePayrollDetailsUserDefinedSuperannuationExpenseLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.UserDefinedSuperannuationDeductionBeforeTax:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsUserDefinedSuperannuationDeductionBeforeTaxLine, IEmployeePayrollDetailsUserDefinedSuperannuationDeductionBeforeTaxLine>(employeePayrollDetailsLine));
                        break;
                    case EmployeePayrollDetailsLineTypes.UserDefinedSuperannuationDeductionAfterTax:
                        result.StandardPay.Add(CloneFactory.Copy<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailsUserDefinedSuperannuationDeductionAfterTaxLine, IEmployeePayrollDetailsUserDefinedSuperannuationDeductionAfterTaxLine>(employeePayrollDetailsLine));
                        break;
                    // A Type value with no case throws, and that exception leaves Map, so mapping
                    // of the detail fails.
                    default:
                        throw new ArgumentOutOfRangeException("source", $"EmployeePayrollDetailsLineTypes: {employeePayrollDetailsLine.Type} does not exist in Enum.");
                }
            }

            // Filled only by the queries that prefetch the termination detail: the
            // GetByEmployeeIds overload without a date and the hidden-or-terminated query behind
            // GetAll(year).
            if (source.EmployeeTerminationDetail != null)
            {
                result.EmployeeTerminationDetails = CloneFactory.Copy<EmployeeTerminationDetailEntity, IEmployeeTerminationProjection, IEmployeeTerminationProjection>(source.EmployeeTerminationDetail);
            }

            return result;
        }
    }
}
