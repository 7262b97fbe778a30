/*
 * This part of the repository loads item entities that match a caller's predicate and turns each
 * into an inventory item projection. GetInventoryItems builds an Item query filtered by that
 * predicate. It runs the query through the base class's ExecuteQuery with Map as the converter. A
 * parameterless ToDictionary then turns the result into a dictionary with int keys.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public partial class InventoryItemQueryRepository : QueryRepositoryBase<ItemEntity, IInventoryItemProjection>
    {
        private IDictionary<int, IInventoryItemProjection> GetInventoryItems(IExecutionContext executionContext, IPredicate filter)
        {
            var query = new QueryFactory().Item.Where(filter);
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static IInventoryItemProjection Map(ItemEntity source)
        {
            // Copies the entity into a new IInventoryItemProjection through CloneFactory. Because
            // the method is static, it needs no repository instance.
            return CloneFactory.Copy<ItemEntity, IInventoryItemProjection, IInventoryItemProjection>(source);
        }
    }
}
