/*
 * Holds an optional supplier id and date range, each settable and nullable.
 */
using System;

namespace VALNEVIK.Huxley.API.ApplicationServices.Container
{
    public interface IGetPaymentEventsFilter
    {
        int? SupplierId { get; set; }
        DateTime? FromDate { get; set; }
        DateTime? ToDate { get; set; }
    }
}
