/*
 * Loads every linked payroll category map row with no filter and returns them as projections in a
 * dictionary built by ToDictionary from the ExecuteQuery result. Map converts each entity by
 * delegating to CloneFactory.Copy.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class LinkedPayrollCategoryMapQueryRepository : QueryRepositoryBase<LinkedPayrollCategoryMapEntity, ILinkedPayrollCategoryMapProjection>
    {
        public IDictionary<int, ILinkedPayrollCategoryMapProjection> GetAll(IExecutionContext executionContext)
        {
            // QueryFactory is fully qualified because this file has no using directive for the
            // LLBLGen factory classes namespace.
            var query = new VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses.QueryFactory()
                .LinkedPayrollCategoryMap;

            return base.ExecuteQuery(executionContext, query, Map)
                .ToDictionary();
        }

        public static ILinkedPayrollCategoryMapProjection Map(LinkedPayrollCategoryMapEntity source)
        {
            return CloneFactory.Copy<LinkedPayrollCategoryMapEntity, ILinkedPayrollCategoryMapProjection, ILinkedPayrollCategoryMapProjection>(source);
        }
    }
}
