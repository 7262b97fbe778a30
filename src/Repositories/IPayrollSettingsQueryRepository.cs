/*
 * Query contract whose GetAll returns one payroll settings projection, not a collection.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public interface IPayrollSettingsQueryRepository
    {
        IPayrollSettingsProjection GetAll(IExecutionContext executionContext);
    }
}
