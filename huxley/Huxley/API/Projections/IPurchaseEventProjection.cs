/*
 * Read-write shape of a purchase event: date, ids, customer order identifier, supplier, amount,
 * optional balance due, register status and optional lifecycle Guid. Unlike the payment
 * projection, it carries EventId as a string and EventUid as a nullable Guid.
 */
using System;
using VALNEVIK.Huxley.Presentation.API.PresentationEntities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPurchaseEventProjection
    {
        int Id { get; set; }
        DateTime DateOccurred { get; set; }
        string EventId { get; set; }
        Guid? EventUid { get; set; }
        string CustomerPurchaseOrderIdentifier { get; set; }
        string SupplierName { get; set; }
        decimal? BalanceDue { get; set; }
        PurchaseRegisterStatus Status { get; set; }
        decimal Amount { get; set; }
        Guid? LifecycleUid { get; set; }
    }
}
