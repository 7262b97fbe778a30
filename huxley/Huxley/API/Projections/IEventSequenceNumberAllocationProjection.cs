/*
 * Holds the set of event ids already given sequence numbers. A HashSet drops any duplicate ids.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEventSequenceNumberAllocationProjection : IIdentity
    {
        HashSet<string> EventIds { get; set; }
    }
}
