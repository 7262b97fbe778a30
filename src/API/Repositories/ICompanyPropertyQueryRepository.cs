/*
 * Query contract that takes an execution context and an array of names and returns company
 * property projections keyed by integer.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface ICompanyPropertyQueryRepository
    {
        IDictionary<int, ICompanyPropertyProjection> GetCompanyPropertyByName(IExecutionContext executionContext, string[] names);
    }
}
