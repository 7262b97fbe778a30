/*
 * Lets a journal transaction expose its lines as one collection.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.ARLive.API.Entities
{
    public interface IJournalTransaction : IEntity
    {
        ICollection<IJournalLine> JournalLines { get; }
    }
}
