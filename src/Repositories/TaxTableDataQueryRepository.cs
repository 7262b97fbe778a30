/*
 * Reads tax table data and returns it in a dictionary keyed by integer. Each entity is mapped by a
 * plain copy into the projection.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class TaxTableDataQueryRepository : QueryRepositoryBase<TaxTableDataEntity, ITaxTableDataProjection>
    {
        public IDictionary<int, ITaxTableDataProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            // Limit(1) caps the query at one row, so despite the name GetAll the dictionary holds
            // at most one entry, and it is empty when the table has no rows.
            var query = queryFactory
                .TaxTableData
                .Limit(1);
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static ITaxTableDataProjection Map(TaxTableDataEntity source)
        {
            return CloneFactory.Copy<TaxTableDataEntity, ITaxTableDataProjection, ITaxTableDataProjection>(source);
        }
    }
}
