/*
 * Declares one lookup from an execution context and an array of card register keys to projections
 * keyed by int.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface ICardRegisterQueryRepository
    {
        IDictionary<int, ICardRegisterProjection> GetCardRegisters(IExecutionContext executionContext, ICardRegisterKey[] registerKey);
    }
}
