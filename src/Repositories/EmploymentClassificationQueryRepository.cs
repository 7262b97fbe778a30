/*
 * Loads every employment classification and returns them in a dictionary keyed by integer. GetAll
 * builds an unfiltered query and passes Map to the base ExecuteQuery. Map is a straight copy from
 * entity to projection with no derived values.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class EmploymentClassificationQueryRepository : QueryRepositoryBase<EmploymentClassificationEntity, IEmploymentClassificationProjection>
    {
        public IDictionary<int, IEmploymentClassificationProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            // No filter or limit is applied, so every row in the table is read and mapped.
            var query = queryFactory.EmploymentClassification;
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static IEmploymentClassificationProjection Map(EmploymentClassificationEntity source)
        {
            return CloneFactory.Copy<EmploymentClassificationEntity, IEmploymentClassificationProjection, IEmploymentClassificationProjection>(source);
        }
    }
}
