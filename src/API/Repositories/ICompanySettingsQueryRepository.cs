/*
 * Query contract returning a single company settings projection for the given execution context,
 * with no other inputs.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface ICompanySettingsQueryRepository
    {
        ICompanySettingsProjection GetCompanySettings(IExecutionContext executionContext);
    }
}
