/*
 * Tracks which event ids have had sequence numbers allocated, kept as a string set. With the
 * default comparer, duplicate ids collapse and matching is case-sensitive.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IAccountIdentifierSequenceNumberAllocationProjection : IIdentity
    {
        HashSet<string> EventIds { get; set; }
    }
}
