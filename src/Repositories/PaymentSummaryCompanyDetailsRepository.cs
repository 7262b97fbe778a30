/*
 * Reads one payment summary company detail row and returns it as a projection. It works like the
 * contact details repository but requires that a row exist. GetCompanyDetailsProjection limits the
 * query to one row and passes it, with Map, to the inherited ExecuteQuery.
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
    public class PaymentSummaryCompanyDetailsRepository : QueryRepositoryBase<PaymentSummaryCompanyDetailEntity, IPaymentSummaryCompanyDetailsProjection>, IPaymentSummaryCompanyDetailsQueryRepository
    {


        public IPaymentSummaryCompanyDetailsProjection GetCompanyDetailsProjection(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();

                // Limit(1) without any ordering leaves the choice of row to the database when
                // several rows exist.
                var companyDetailsQuery = queryFactory
                    .PaymentSummaryCompanyDetail
                    .Limit(1);
            

            // Single throws InvalidOperationException when the table is empty, so callers get an
            // exception rather than null here.
            return ExecuteQuery(executionContext,
              companyDetailsQuery, Map).Single();
        }

        /// <summary>
        /// This is the mapper given to ExecuteQuery, which copies the entity into the projection
        /// via CloneFactory.Copy.
        /// </summary>
        public static IPaymentSummaryCompanyDetailsProjection Map(PaymentSummaryCompanyDetailEntity source)
        {
            return CloneFactory.Copy<PaymentSummaryCompanyDetailEntity, IPaymentSummaryCompanyDetailsProjection, IPaymentSummaryCompanyDetailsProjection>(source);
        }
    }
}
