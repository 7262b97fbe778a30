/*
 * Query contract returning every tax table projection for the execution context, keyed by integer.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public interface ITaxTableQueryRepository
    {
        IDictionary<int, ITaxTableProjection> GetAll(IExecutionContext executionContext);
    }
}
