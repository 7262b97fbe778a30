/*
 * Describes a business event line projection with an optional tax transaction id.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IBusinessEventLineProjection : IProjection
    {
        int? TaxTransactionId { get; set; }
    }
}
