/*
 * Read-write shape of a payment event: record id, date, string event uid, supplier, amount,
 * optional lifecycle Guid, and the paying account's id and name.
 */
using System;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPaymentEventProjection
    {
        int Id { get; set; }
        DateTime DateOccurred { get; set; }
        string EventUid { get; set; }
        string SupplierName { get; set; }
        decimal Amount { get; set; }
        Guid? LifecycleUid { get; set; }
        int AccountId { get; set; }
        string PaidFromAccount { get; set; }
    }
}
