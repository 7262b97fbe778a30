/*
 * Declares one lookup that takes an execution context and an array of foreign balance keys and
 * returns projections keyed by int.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IAccountBalanceForeignQueryRepository
    {
        IDictionary<int, IAccountBalanceForeignProjection> GetAccountForeignBalances(IExecutionContext executionContext, IAccountBalanceForeignKey[] accountBalanceForeignKey);
    }
}
