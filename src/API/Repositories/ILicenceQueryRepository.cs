/*
 * Query contract returning the single licence projection for the given execution context.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface ILicenceQueryRepository
    {
        ILicenceProjection GetLicence(IExecutionContext executionContext);
    }
}
