/*
 * Entity contract for an accounting event: a settable string EventId and a get-only Lines
 * collection.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.Services.API.Events
{
    public interface ISAPIGeneralAccountingEvent : IEntity
    {
        string EventId { get; set; }
        ICollection<ISAPIGeneralAccountingEventLine> Lines { get; }
    }
}
