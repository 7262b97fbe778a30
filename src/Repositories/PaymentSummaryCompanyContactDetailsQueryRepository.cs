/*
 * Reads one payment summary company contact detail row and returns it as a projection.
 * GetCompanyContactDetailsProjection builds a one-row query and passes it, along with Map as the
 * row mapper, to the inherited ExecuteQuery. It returns that result, or null when no row exists.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.ARLive.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Linq;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PaymentSummaryCompanyContactDetailsQueryRepository : QueryRepositoryBase<PaymentSummaryCompanyContactDetailEntity, IPaymentSummaryCompanyContactDetailsProjection>, IPaymentSummaryCompanyContactDetailsQueryRepository
    {


        public IPaymentSummaryCompanyContactDetailsProjection GetCompanyContactDetailsProjection(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
                // Limit(1) caps the result at one row, and no ordering is set, so when several
                // rows exist the database picks which one comes back.
                var companyContactDetailsQuery = queryFactory
                    .PaymentSummaryCompanyContactDetail
                    .Limit(1);

            // SingleOrDefault gives null on an empty table, and the one-row limit stops the
            // more-than-one case from arising.
            return ExecuteQuery(executionContext,
            companyContactDetailsQuery, Map).SingleOrDefault();
        }

        /// <summary>
        /// This is the mapper handed to ExecuteQuery. It turns the entity into the projection
        /// through CloneFactory.Copy, and being public static it can be reused elsewhere.
        /// </summary>
        public static IPaymentSummaryCompanyContactDetailsProjection Map(PaymentSummaryCompanyContactDetailEntity source)
        {
            return CloneFactory.Copy<PaymentSummaryCompanyContactDetailEntity, IPaymentSummaryCompanyContactDetailsProjection, IPaymentSummaryCompanyContactDetailsProjection>(source);
        }
    }

}
