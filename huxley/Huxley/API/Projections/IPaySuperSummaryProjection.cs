/*
 * Summarises one super amount per payment event line. It links the employee payment event, pay
 * period, account, payroll category, card and event identifier to fund and product details.
 */
using System;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPaySuperSummaryProjection : IProjection
    {
        int EmployeePaymentEventLineId { get; set; }
        decimal Amount { get; set; }
        DateTime PayPeriodStart { get; set; }
        DateTime PayPeriodEnd { get; set; }
        int AccountId { get; set; }
        int PayrollCategoryId { get; set; }
        int EmployeePaymentEventId { get; set; }
        DateTime DateOccurred { get; set; }
        /// <summary>
        /// IsLiabilityPaid and IsReversal are stored per line, so a summary line can be flagged
        /// apart from the IsReversal on its parent event.
        /// </summary>
        bool IsLiabilityPaid { get; set; }
        int CardId { get; set; }
        string EventIdentifier { get; set; }
        int SuperannuationFundId { get; set; }
        string SuperannuationFundName { get; set; }
        string SuperProductId { get; set; }
        string SuperProductName { get; set; }
        string SuperProductAbn { get; set; }
        /// <summary>
        /// FundType is a plain int here, while the registration projection uses the
        /// SuperannuationFundType enum.
        /// </summary>
        int FundType { get; set; }
        bool IsReversal { get; set; }
    }
}
