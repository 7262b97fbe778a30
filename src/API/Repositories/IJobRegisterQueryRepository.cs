/*
 * Query contract that resolves an array of job register keys to job register projections keyed by
 * integer, within an execution context.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IJobRegisterQueryRepository
    {
        IDictionary<int, IJobRegisterProjection> GetJobRegisters(IExecutionContext executionContext, IJobRegisterKey[] registerKey);
    }
}
