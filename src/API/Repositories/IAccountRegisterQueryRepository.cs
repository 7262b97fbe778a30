/*
 * Declares one lookup that takes an execution context and an array of register keys and returns
 * register projections keyed by int.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IAccountRegisterQueryRepository
    {
        IDictionary<int, IAccountRegisterProjection> GetAccountRegisters(IExecutionContext executionContext, IAccountRegisterKey[] registerKey);
    }
}
