/*
 * Loads items as projections keyed by id and checks whether any item points at a given account.
 * GetByIds and AccountUsage both go through query factory expressions; mapping flips the stored
 * inactive flag into an active flag after the generic copy.
 */
using System.Collections.Generic;
using System.Data;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ItemQueryRepository : QueryRepositoryBase<ItemEntity, IItemProjection>
    {
        /// <summary>
        /// Filters on RecordId with an IN list of the given ids; ids matching no row are simply
        /// absent from the result.
        /// </summary>
        public IDictionary<int, IItemProjection> GetByIds(IExecutionContext executionContext, int[] ids)
        {
            var query = new QueryFactory().Item.Where(ItemFields.RecordId.In(ids));
            // The result is keyed by each projection's Id through
            // RepositoryExtensions.ToDictionary, so two rows with the same Id would throw.
            return ExecuteQuery(executionContext: executionContext, query: query, map: Map).ToDictionary();
        }
        public static IItemProjection Map(ItemEntity source)
        {
            var projection = source.Copy<ItemEntity, IItemProjection, IItemProjection>();

            // Set after the copy so the inverted flag wins: an item stored with IsInactive true
            // maps to IsActive false.
            projection.IsActive = !source.IsInactive;

            return projection;
        }
        public bool AreThereAnyItemsForAccount(IExecutionContext executionContext, int accountId)
        {
            var queryFactory = new QueryFactory();
            // An item counts if the account appears in any one of its four account columns.
            var whereClause = (ItemFields.ExpenseAccountId == accountId)
                .Or(ItemFields.CostOfSalesAccountId == accountId)
                .Or(ItemFields.IncomeAccountId == accountId)
                .Or(ItemFields.AssetAccountId == accountId);
            // Only RecordId is selected because the query is wrapped in an existence check; Exists
            // turns a null scalar into false.
            return queryFactory.Item.Select(ItemFields.RecordId).Any(whereClause).Exists(executionContext: executionContext);
        }
    }
}
