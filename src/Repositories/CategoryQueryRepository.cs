/*
 * Reads categories and checks whether a category number is unique. GetAll loads every category and
 * maps each one through Map, which copies the fields and turns the inverted IsInactive flag into
 * IsActive. AnyCategoryIdentifierExists runs an existence query only and loads no rows.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CategoryQueryRepository : QueryRepositoryBase<CategoryEntity, ICategoryProjection>
    {
        public IDictionary<int, ICategoryProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory.Category;

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public bool AnyCategoryIdentifierExists(IExecutionContext executionContext, int recordId, string identifier)
        {
            var queryFactory = new QueryFactory();
            // Leaving out recordId means a record being edited is not compared with itself. For
            // example, editing record 7 with number "C100" returns true only if a different record
            // also has "C100".
            IPredicateExpression predicate = (CategoryFields.RecordId != recordId)
                .And(CategoryFields.CategoryNumber == identifier);

            var query = queryFactory.Category.Select(CategoryFields.RecordId).Any(predicate);

            return query.Exists(executionContext);
        }

        public static ICategoryProjection Map(CategoryEntity source)
        {
            var target = CloneFactory.Copy<CategoryEntity, ICategoryProjection, ICategoryProjection>(source);
            // A null or false IsInactive gives IsActive true, and only an explicit true gives
            // false.
            target.IsActive = source.IsInactive != true;

            return target;
        }
    }
}
