/*
 * Loads currency rows for a set of record ids and returns each one as an ICurrencyProjection that
 * Map builds from its entity.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CurrencyQueryRepository : QueryRepositoryBase<CurrencyEntity, ICurrencyProjection>
    {
        public IEnumerable<ICurrencyProjection> GetCurrencyByIds(IExecutionContext executionContext, int[] currencyIds)
        {
            // Comparing the field with an int array makes LLBLGen emit an IN list, so one query
            // returns every listed currency that exists. Ids with no row are simply absent.
            var query = new QueryFactory().Currency.Where(CurrencyFields.RecordId == currencyIds);

            return ExecuteQuery(executionContext, query, Map);
        }

        public static ICurrencyProjection Map(CurrencyEntity source)
        {
            return source.Copy<CurrencyEntity, ICurrencyProjection, ICurrencyProjection>();
        }
    }
}
