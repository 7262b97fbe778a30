/*
 * Extends the card validation view with get-only addresses keyed by integer. It adds custom field
 * values and arrays of ids for contact log entries, custom list values and tags.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICardProjection : ICardValidationProjection
    {
        IDictionary<int, IAddress> Addresses { get; }
        ICardCustomFieldValue[] CustomFieldValues { get; set; }
        int[] ContactLogEntries { get; set; }
        int[] CustomListValues { get; set; }
        int[] Tags { get; set; }
    }
}
