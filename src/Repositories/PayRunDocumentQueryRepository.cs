/*
 * Returns a single pay run document projection, copied from the entity, or null when the table has
 * no rows.
 */
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PayRunDocumentQueryRepository : QueryRepositoryBase<PayRunDocumentEntity, IPayRunDocumentProjection>
    {
        public IPayRunDocumentProjection GetAll(IExecutionContext executionContext)
        {
            // Limit(1) with no ordering fetches at most one row. Which row comes back is not fixed
            // by this query, and FirstOrDefault yields null when there are none.
            var query = new QueryFactory()
                .PayRunDocument.Limit(1);
            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public static IPayRunDocumentProjection Map(PayRunDocumentEntity source)
        {
            return CloneFactory.Copy(source);
        }
    }
}
