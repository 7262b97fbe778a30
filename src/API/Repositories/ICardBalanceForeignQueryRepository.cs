/*
 * Declares one lookup from an execution context and an array of card foreign-balance keys to
 * projections keyed by int.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface ICardBalanceForeignQueryRepository
    {
        IDictionary<int, ICardBalanceForeignProjection> GetCardBalanceForeign(IExecutionContext executionContext, ICardBalanceForeignKey[] registerKey);
    }
}
