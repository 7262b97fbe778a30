/*
 * Defines the settings for filtering purchase events. The supplier id and both date bounds are
 * nullable, so each can be left unset.
 */
using System;

namespace VALNEVIK.Huxley.API.ApplicationServices.Container
{
    public interface IGetPurchaseEventsFilter
    {
        bool ShowAttached { get; set; }
        int? SupplierId { get; set; }
        DateTime? FromDate { get; set; }
        DateTime? ToDate { get; set; }
        bool IsStatusAll { get; set; }
    }
}
