/*
 * Builds a dictionary of unpaid pay-super liabilities, keyed by employee payment event line id.
 * Each payment line is joined to its business event, the employee card, the payroll detail and the
 * super fund. Only lines that are unpaid, of a pay-super created, amended or voided type, and tied
 * to a pay-super fund are kept. Instead of fetching entities, the query selects aliased columns,
 * and a projector reads each row by alias into a summary. The aliases in Select and in the row
 * lookups must match exactly.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories.Utilities;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PaySuperSummaryQueryRepository : QueryRepositoryBase<EmployeePaymentEventLineEntity, IPaySuperSummaryProjection>
    {
        public IDictionary<int, IPaySuperSummaryProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            // The fund comes from the employee's payroll detail, not from the payment line. The
            // inner joins drop lines whose employee has no card or no payroll detail. The fund is
            // left-joined, but the IsPaySuperFund == true filter rejects rows where the fund is
            // missing, because SQL treats a NULL comparison as not true.
            var query = queryFactory.EmployeePaymentEventLine
                .From(QueryTarget.InnerJoin(queryFactory.BusinessEvent)
                    .On(EmployeePaymentEventLineFields.EmployeePaymentEventId == BusinessEventFields.RecordId)
                    .InnerJoin(queryFactory.Card)
                    .On(BusinessEventFields.CardId == CardFields.RecordId)
                    .InnerJoin(queryFactory.EmployeePayrollDetail)
                    .On(CardFields.RecordId == EmployeePayrollDetailFields.EmployeeId)
                    .LeftJoin(queryFactory.SuperannuationFund)
                    .On(EmployeePayrollDetailFields.SuperannuationFundId == SuperannuationFundFields.RecordId))
                .Where(EmployeePaymentEventLineFields.IsLiabilityPaid.IsFalse())
                .AndWhere(SuperannuationFundFields.IsPaySuperFund == true)
                .AndWhere(EmployeePaymentEventLineFields.Type
                    .In(EmployeePaymentEventTypes.PaySuperCreated,
                        EmployeePaymentEventTypes.PaySuperAmended,
                        EmployeePaymentEventTypes.PaySuperVoided))
                .Select(EmployeePaymentEventLineFields.RecordId.As("EmployeePaymentEventLineId"),
                    EmployeePaymentEventLineFields.Amount.As("Amount"),
                    EmployeePaymentEventLineFields.AccountId.As("AccountId"),
                    EmployeePaymentEventLineFields.PayrollCategoryId.As("PayrollCategoryId"),
                    EmployeePaymentEventLineFields.EmployeePaymentEventId.As("EmployeePaymentEventId"),
                    BusinessEventFields.DateOccurred.As("DateOccurred"),
                    EmployeePaymentEventLineFields.IsLiabilityPaid.As("IsLiabilityPaid"),
                    BusinessEventFields.CardId.As("CardId"),
                    BusinessEventFields.Description.As("EventIdentifier"),
                    BusinessEventFields.PayPeriodStart.As("PayPeriodStart"),
                    BusinessEventFields.PayPeriodEnd.As("PayPeriodEnd"),
                    SuperannuationFundFields.RecordId.As("SuperannuationFundId"),
                    SuperannuationFundFields.SuperProductId.As("SuperProductId"),
                    SuperannuationFundFields.SuperProductName.As("SuperProductName"),
                    SuperannuationFundFields.SuperProductAbn.As("SuperProductAbn"),
                    SuperannuationFundFields.Description.As("SuperannuationDescription"),
                    SuperannuationFundFields.FundType.As("FundType")
                )
                .WithProjector<IPaySuperSummaryProjection>(row =>
                {
                    // Amount, the pay period dates, the ids and DateOccurred are unboxed directly,
                    // so each column must return a value of exactly that type. IsLiabilityPaid,
                    // SuperannuationFundId and FundType go through nullable casts and fall back to
                    // false or 0.
                    var summary = ARLiveDynamicType<IPaySuperSummaryProjection>.NewInstance();
                    summary.EmployeePaymentEventLineId = (int)row["EmployeePaymentEventLineId"];
                    summary.Amount = (decimal)row["Amount"];
                    summary.PayPeriodStart = (DateTime)row["PayPeriodStart"];
                    summary.PayPeriodEnd = (DateTime)row["PayPeriodEnd"];
                    summary.AccountId = (int)row["AccountId"];
                    summary.PayrollCategoryId = (int)row["PayrollCategoryId"];
                    summary.EmployeePaymentEventId = (int)row["EmployeePaymentEventId"];
                    summary.DateOccurred = (DateTime)row["DateOccurred"];
                    // The Where clause keeps only lines with IsLiabilityPaid false, so this is
                    // false for every row returned.
                    summary.IsLiabilityPaid = ((bool?)row["IsLiabilityPaid"]).GetValueOrDefault();
                    summary.CardId = (int)row["CardId"];
                    summary.EventIdentifier = (string)row["EventIdentifier"];
                    summary.SuperannuationFundId = ((int?)row["SuperannuationFundId"]).GetValueOrDefault();
                    summary.SuperannuationFundName = (string)row["SuperannuationDescription"];
                    summary.SuperProductId = (string)row["SuperProductId"];
                    summary.SuperProductName = (string)row["SuperProductName"];
                    summary.SuperProductAbn = (string)row["SuperProductAbn"];
                    summary.FundType = ((int?)row["FundType"]).GetValueOrDefault();
                    return summary;
                });

            var results = FetchQuery(executionContext, query);
            // ToDictionary throws if two rows share a line id. That happens when the joins repeat
            // a line, for example when one employee has more than one payroll detail row.
            return results.ToDictionary(a => a.EmployeePaymentEventLineId);
        }
    }
}
