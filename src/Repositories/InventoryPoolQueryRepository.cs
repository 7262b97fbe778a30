/*
 * Reads inventory pools and returns them keyed by pool Id. Each public query builds an optional
 * predicate (by item ids, by pool type, or none) and funnels it into GetPools. GetPools runs the
 * query through the base class with Map as the converter for each entity, then builds the
 * dictionary.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;
using System.Linq;
using PoolTypeDtoEnum = VALNEVIK.Huxley.API.Entities.InventoryPoolType;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class InventoryPoolQueryRepository : QueryRepositoryBase<InventoryPoolEntity, IInventoryPoolProjection>
    {
        /// <summary>
        /// itemIds is a params array, so a call that lists no ids still passes an empty array to
        /// the In predicate.
        /// </summary>
        public IDictionary<int, IInventoryPoolProjection> GetPoolsByItemId(IExecutionContext executionContext, params int[] itemIds)
        {
            var filter = InPredicateProducers.In(InventoryPoolFields.ItemId, itemIds);
            return GetPools(executionContext, filter);
        }

        public IDictionary<int, IInventoryPoolProjection> GetPoolsByType(IExecutionContext executionContext, params PoolTypeDtoEnum[] types)
        {
            var filter = InPredicateProducers.In(InventoryPoolFields.Type, types);
            return GetPools(executionContext, filter);
        }

        public IDictionary<int, IInventoryPoolProjection> GetAll(IExecutionContext executionContext)
        {
            return GetPools(executionContext);
        }

        /// <summary>
        /// filter defaults to null, which is how GetAll asks for pools without a Where condition of
        /// its own.
        /// </summary>
        private IDictionary<int, IInventoryPoolProjection> GetPools(IExecutionContext executionContext, IPredicate filter = null)
        {
            var query = new QueryFactory().InventoryPool.Where(filter);
            // Keys come from the projection's Id, which Map fills from RecordId, not from the item
            // or location id.
            return base.ExecuteQuery(executionContext, query, Map)
                .ToDictionary(a => a.Id, a => a);

        }

        public static IInventoryPoolProjection Map(InventoryPoolEntity source)
        {
            var dest = ARLiveDynamicType<IInventoryPoolProjection>.NewInstance();
            dest.ActualCost = source.ActualCost;
            dest.ChangeCtr = source.ChangeCtr;
            dest.Id = source.RecordId;
            dest.IsClosed = source.IsClosed;
            dest.ItemId = source.ItemId;
            dest.LocationId = source.LocationId;
            // An enum cast in C# does no range check, so a stored type value with no named
            // PoolTypeDtoEnum member still passes through unchanged.
            dest.PoolType = (PoolTypeDtoEnum)source.Type;
            dest.Quantity = source.Quantity;

            return dest;
        }
    }
}
