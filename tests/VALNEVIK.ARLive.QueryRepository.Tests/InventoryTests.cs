/*
 * Checks the inventory read repositories: items and inventory items fetched by id, inventory pools
 * filtered by item or by pool type with their columns mapped onto the entity, and locations with
 * the primary one picked out. Each result is a dictionary keyed by record id, so the tests sort
 * the keys before comparing.
 */
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class InventoryTests : DatabaseTest
    {
        [Fact]
        public void ItemsAndInventoryItemsReadByIds()
        {
            Db.Insert("Item", new { RecordId = 1 });
            Db.Insert("Item", new { RecordId = 2, IsInactive = true });
            Db.Insert("Item", new { RecordId = 3 });
            var r = new InventoryItemQueryRepository();

            var items = new ItemQueryRepository().GetByIds(Context, new[] { 1, 2 });

            Assert.Equal(new[] { 1, 2 }, items.Keys.OrderBy(k => k));
            // IsActive is the inverse of the IsInactive column; item 1 was inserted without that
            // column and still reads as active.
            Assert.True(items[1].IsActive);
            Assert.False(items[2].IsActive);
            // Inventory items are read from the same Item rows and keyed by the item id, so ids 1
            // and 3 pick out items 1 and 3.
            Assert.Equal(new[] { 1, 3 }, r.GetInventoryItemsByItemIds(Context, new[] { 1, 3 }).Keys.OrderBy(k => k));
            // An empty id list gives an empty dictionary instead of every item.
            Assert.Empty(r.GetInventoryItemsByItemIds(Context, new int[0]));
            Assert.Equal(new[] { 1, 2, 3 }, r.GetAll(Context).Keys.OrderBy(k => k));
        }

        [Fact]
        public void InventoryPoolsFilterByItemOrTypeAndMapValues()
        {
            Db.Insert("InventoryPool", new { RecordId = 1, ItemId = 1, Type = 2, LocationId = 4, ActualCost = 9.5m, IsClosed = true, Quantity = 3.25m });
            Db.Insert("InventoryPool", new { RecordId = 2, ItemId = 2, Type = 1 });
            Db.Insert("InventoryPool", new { RecordId = 3, ItemId = 3, Type = 1 });
            var r = new InventoryPoolQueryRepository();

            var pool = r.GetPoolsByItemId(Context, 1)[1];
            Assert.Equal((InventoryPoolType)2, pool.PoolType);
            Assert.Equal(3.25m, pool.Quantity);
            Assert.Equal(9.5m, pool.ActualCost);
            Assert.Equal(4, pool.LocationId);
            Assert.True(pool.IsClosed);
            // Pool 2 was inserted without a LocationId and reads back as null, not zero.
            Assert.Null(r.GetAll(Context)[2].LocationId);
            // GetPoolsByItemId accepts several item ids; pools 1 and 3 belong to items 1 and 3,
            // and pool 2 is left out.
            Assert.Equal(new[] { 1, 3 }, r.GetPoolsByItemId(Context, 1, 3).Keys.OrderBy(k => k));
            Assert.Equal(new[] { 2, 3 }, r.GetPoolsByType(Context, (InventoryPoolType)1).Keys.OrderBy(k => k));
            // With no pool types given, no pool matches, unlike a fetch with no filter.
            Assert.Empty(r.GetPoolsByType(Context));
        }

        [Fact]
        public void LocationsReadAllAndThePrimaryOne()
        {
            var r = new LocationQueryRepository();
            Db.Insert("Location", new { RecordId = 1 });
            // Location 1 exists but isn't marked IsPrimary, so there is no default location yet.
            Assert.Null(r.GetDefaultLocation(Context));

            Db.Insert("Location", new { RecordId = 2, IsPrimary = true });

            Assert.Equal(new[] { 1, 2 }, r.GetAll(Context).Keys.OrderBy(k => k));
            Assert.Equal(2, r.GetDefaultLocation(Context).Id);
        }
    }
}
