/*
 * Loads payment methods for a set of record ids through ExecuteQuery and returns each one as an
 * IPaymentMethodProjection that Map builds through CloneFactory.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PaymentMethodQueryRepository : QueryRepositoryBase<PaymentMethodEntity, IPaymentMethodProjection>
    {
        public IEnumerable<IPaymentMethodProjection> GetPaymentMethodByIds(IExecutionContext executionContext, int[] paymentMethodIds)
        {
            // The array comparison becomes an IN list over record ids, and ids with no row are
            // left out. Include names RecordId as the field list to fetch, so the mapped
            // projections reflect only what that fetch loads.
            var query = new QueryFactory().PaymentMethod
                                          .Where(PaymentMethodFields.RecordId == paymentMethodIds)
                                          .Include(PaymentMethodFields.RecordId);

            return ExecuteQuery(executionContext, query, Map);
        }
        public static IPaymentMethodProjection Map(PaymentMethodEntity source)
        {
            return CloneFactory.Copy<PaymentMethodEntity, IPaymentMethodProjection, IPaymentMethodProjection>(source);
        }
    }
}
