/*
 * Reads employee pay events and their payment lines. GetPayEventsByPayrunId fetches one pay run's
 * events newest first, prefetching each linked business event and its payment lines with only
 * selected columns, and Map turns each result into an IEmployeePayEvent with typed lines.
 * GetPayEventByEmployeePaymentEventId loads a single event with no related data through
 * MapEmployeePayEventOnly. GetHistoricalQualifyingEarnings skips entity mapping: it joins payment
 * lines to business events and builds projections straight from the selected columns.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Utilities;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class EmployeePayEventQueryRepository : QueryRepositoryBase<EmployeePayEventEntity, IEmployeePayEvent>, IEmployeePayEventQueryRepository
    {
        public IEnumerable<IEmployeePayEvent> GetPayEventsByPayrunId(IExecutionContext executionContext, Guid guid)
        {
            // The inclusion lists limit which columns are fetched; Map reads Type,
            // PayrollCategoryId, AccountId, Hours and Amount from each line, so any new field Map
            // or the cloned projections need must be added here too.
            var query = new QueryFactory().EmployeePayEvent
                .WithPath(EmployeePayEventEntity.PrefetchPathBusinessEvent.WithInclusions(
                    BusinessEventFields.CardId
                    , BusinessEventFields.Uid
                    , BusinessEventFields.PayPeriodStart
                    , BusinessEventFields.PayPeriodEnd
                    , BusinessEventFields.DateOccurred
                    , BusinessEventFields.EtpReason).WithSubPath(BusinessEventEntity.PrefetchPathEmployeePaymentEventLines.WithInclusions(
                                                                                            EmployeePaymentEventLineFields.Amount
                                                                                            , EmployeePaymentEventLineFields.AccountId
                                                                                            , EmployeePaymentEventLineFields.PayrollCategoryId
                                                                                            , EmployeePaymentEventLineFields.Hours
                                                                                            , EmployeePaymentEventLineFields.Type)))
                .Where(EmployeePayEventFields.PayrunId == guid)
                .OrderBy(EmployeePayEventFields.CreationDate.Descending());

            return ExecuteQuery(executionContext, query, Map);
        }

        /// <summary>
        /// Dereferences source.BusinessEvent and its EmployeePaymentEventLines directly, so it
        /// expects entities fetched with the prefetch path in GetPayEventsByPayrunId.
        /// </summary>
        public static IEmployeePayEvent Map(EmployeePayEventEntity source)
        {
            var employeePayEvent = CloneFactory.Copy<EmployeePayEventEntity, IEmployeePayEvent, IEmployeePayEvent>(source);
            employeePayEvent.EmployeePaymentEvent = CloneFactory.Copy<BusinessEventEntity, IEmployeePaymentEvent, IEmployeePaymentEventProjection>(source.BusinessEvent);

            source.BusinessEvent.EmployeePaymentEventLines.ForEach(eventLine =>
            {
                IEmployeePaymentEventLineBase line;
                // Hourly-wages lines are built by hand as IEmployeePaymentEventHourlyWagesLine;
                // every other type is cloned as a plain IEmployeePaymentEventLine.
                if (eventLine.Type == Huxley.API.Enums.EmployeePaymentEventLineType.HourlyWages)
                {
                    var hourlyWagesLine = ARLiveDynamicType<IEmployeePaymentEventHourlyWagesLine>.NewInstance();
                    // PayrollCategoryId is stored under HourlyWagesPayrollCategoryId on this line
                    // type.
                    hourlyWagesLine.HourlyWagesPayrollCategoryId = eventLine.PayrollCategoryId;
                    // Null AccountId, Hours and Amount become 0; for example Hours null and Amount
                    // 120.5 give Hours 0 and Amount.Value 120.5.
                    hourlyWagesLine.AccountId = eventLine.AccountId.GetValueOrDefault();
                    hourlyWagesLine.Hours = eventLine.Hours.GetValueOrDefault();
                    // Amount is set through its Value property, so the new instance must already
                    // carry an Amount object.
                    hourlyWagesLine.Amount.Value = eventLine.Amount.GetValueOrDefault();
                    line = hourlyWagesLine;
                }
                else
                {
                    line = CloneFactory.Copy<EmployeePaymentEventLineEntity, IEmployeePaymentEventLine, IEmployeePaymentEventLineProjection>(eventLine);
                }

                // Lines are appended in the order the prefetched collection holds them.
                employeePayEvent.EmployeePaymentEvent.Lines.Add(line);
            });

            return employeePayEvent;
        }

        public IEmployeePayEvent GetPayEventByEmployeePaymentEventId(IExecutionContext executionContext, int paymentId)
        {
            var query = new QueryFactory().EmployeePayEvent
                                          .Where(EmployeePayEventFields.EmployeePaymentEventId == paymentId);
            // SingleOrDefault yields null when no event has this payment id and throws if more
            // than one does.
            return ExecuteQuery(executionContext, query, MapEmployeePayEventOnly).SingleOrDefault();
        }


        /// <summary>
        /// Copies only the event itself; no business event or lines are mapped, since the caller's
        /// query fetches none.
        /// </summary>
        public static IEmployeePayEvent MapEmployeePayEventOnly(EmployeePayEventEntity source)
        {
            return CloneFactory.Copy<EmployeePayEventEntity, IEmployeePayEvent, IEmployeePayEvent>(source);
        }


        public IEnumerable<IHistoricalQualifyingEarningsProjection> GetHistoricalQualifyingEarnings(IExecutionContext executionContext, IEnumerable<int> employeeIds, IEnumerable<int> qualifyingCategoryIds, DateTime fromDate, DateTime toDate)
        {
            // Null inputs count as empty, and duplicates are removed before the ids go into the IN
            // filters.
            var employeeIdsList = (employeeIds ?? Enumerable.Empty<int>()).Distinct().ToList();
            var categoryIdsList = (qualifyingCategoryIds ?? Enumerable.Empty<int>()).Distinct().ToList();

            // If either list is empty no query runs; for example employees {5, 5, 7} with null
            // categories returns an empty sequence.
            if (!employeeIdsList.Any() || !categoryIdsList.Any())
            {
                return Enumerable.Empty<IHistoricalQualifyingEarningsProjection>();
            }

            var factory = new QueryFactory();
            var query = factory.EmployeePaymentEventLine
                    .From(QueryTarget.InnerJoin(factory.BusinessEvent)
                        .On(EmployeePaymentEventLineFields.EmployeePaymentEventId == BusinessEventFields.RecordId))
                    .Where(BusinessEventFields.CardId.In(employeeIdsList))
                    .AndWhere(BusinessEventFields.DateOccurred >= fromDate)
                    .AndWhere(BusinessEventFields.DateOccurred <= toDate)
                    .AndWhere(EmployeePaymentEventLineFields.PayrollCategoryId.In(categoryIdsList))
                    .Select(
                        BusinessEventFields.CardId.As("EmployeeId"),
                        EmployeePaymentEventLineFields.EmployeePaymentEventId.As("EmployeePaymentEventId"),
                        BusinessEventFields.DateOccurred.As("PaymentDate"),
                        EmployeePaymentEventLineFields.Amount.As("Amount"),
                        EmployeePaymentEventLineFields.Hours.As("Hours")).WithProjector(row =>
                        {
                            var earnings = ARLiveDynamicType<IHistoricalQualifyingEarningsProjection>.NewInstance();
                            // The row is read by the aliases given in Select, so each alias here
                            // must match the names above.
                            earnings.EmployeeId = (int)row["EmployeeId"];
                            earnings.EmployeePaymentEventId = (int)row["EmployeePaymentEventId"];
                            earnings.PaymentDate = (DateTime)row["PaymentDate"];
                            // The as-cast gives null for DBNull or any non-decimal value, and
                            // those become 0.
                            earnings.Amount = row["Amount"] as decimal? ?? decimal.Zero;
                            var hours = row["Hours"];
                            // Hours is tested for null and DBNull before unboxing; DBNull gives 0,
                            // 7.5m gives 7.5.
                            earnings.Hours = hours == null || hours == DBNull.Value ? decimal.Zero : (decimal)hours;
                            return earnings;
                        });

            return FetchQuery(executionContext, query);
        }
    }
}
