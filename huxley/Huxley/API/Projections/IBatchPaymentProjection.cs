/*
 * Describes a batch payment linked to a business event. It holds an optional batch Guid, a
 * BatchPaymentStatus, the date, identifier, memo, a decimal amount and an employee count.
 */
using System;
using VALNEVIK.Huxley.API.MSuper;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IBatchPaymentProjection
    {
        Guid? BatchPaymentId { get; set; }
        BatchPaymentStatus Status { get; set; }
        int BusinessEventId { get; set; }
        DateTime DateOccurred { get; set; }
        string EventIdentifier { get; set; }
        string Memo { get; set; }
        decimal Amount { get; set; }
        int EmployeeCount { get; set; }
    }
}
