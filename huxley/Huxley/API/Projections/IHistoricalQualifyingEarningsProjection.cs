/*
 * Records one payment's qualifying earnings by employee and payment event, with its date, a
 * decimal amount and a decimal hour count.
 */
using System;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IHistoricalQualifyingEarningsProjection
    {
        int EmployeeId { get; set; }
        int EmployeePaymentEventId { get; set; }
        DateTime PaymentDate { get; set; }
        decimal Amount { get; set; }
        decimal Hours { get; set; }
    }
}
