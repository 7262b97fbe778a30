/*
 * Query contract returning the company details projection used for payment summaries, given an
 * execution context.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.ARLive.Projections;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public interface IPaymentSummaryCompanyDetailsQueryRepository
    {
        IPaymentSummaryCompanyDetailsProjection GetCompanyDetailsProjection(IExecutionContext executionContext);
    }
}
