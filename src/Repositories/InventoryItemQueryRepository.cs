/*
 * Inventory item lookups that differ only in the filter they hand to the shared GetInventoryItems
 * helper: GetInventoryItemsByItemIds builds an In predicate on ItemFields.RecordId, while GetAll
 * passes null so no item filter is supplied.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public partial class InventoryItemQueryRepository
    {
        public IDictionary<int, IInventoryItemProjection> GetInventoryItemsByItemIds(IExecutionContext executionContext, int[] itemIds)
        {
            var filter = InPredicateProducers.In(ItemFields.RecordId, itemIds);
            return GetInventoryItems(executionContext, filter);
        }

        public IDictionary<int, IInventoryItemProjection> GetAll(IExecutionContext executionContext)
        {
            return GetInventoryItems(executionContext, null);
        }

        public InventoryItemQueryRepository()
        {
        }
    }
}
