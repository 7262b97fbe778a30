/*
 * Describes a pay super event with a reversal flag, an optional batch Guid, a BatchPaymentStatus,
 * and a get-only collection of summary lines.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.MSuper;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPaySuperEventProjection
    {
        bool IsReversal { get; set; }
        Guid? SuperBatchId { get; set; }
        BatchPaymentStatus BatchPaymentStatus { get; set; }
        ICollection<IPaySuperSummaryProjection> Lines { get; }
    }
}
