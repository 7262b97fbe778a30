/*
 * Query contract over identifier sequence numbers. It returns current sequence numbers for given
 * account ids, and allocated sequence numbers either for one event type or per account id.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface ISequenceNumberQueryRepository
    {
        IDictionary<int, ISequenceNumberProjection> GetAccountIdentifierSequenceNumbersByAccountIds(IExecutionContext executionContext, int[] accountIds);

        /// <summary>
        /// Unlike the two account-based lookups, this returns a single allocation projection for
        /// one event type instead of a dictionary.
        /// </summary>
        IEventSequenceNumberAllocationProjection GetAllocatedSequenceNumbersByIdentifierSequenceEventType(IExecutionContext executionContext, IdentifierSequenceEventType eventType);
        IDictionary<int, IAccountIdentifierSequenceNumberAllocationProjection> GetAllocatedSequenceNumbersByAccountIds(IExecutionContext executionContext, int[] accountIds);
    }
}
