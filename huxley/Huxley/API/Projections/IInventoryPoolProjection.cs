/*
 * Describes an inventory pool for an item with an optional location, a pool type, a quantity, an
 * optional actual cost and a closed flag. Unlike IProjection, its Id here is settable, and it
 * keeps a ChangeCtr byte array.
 */
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IInventoryPoolProjection
    {
        decimal? ActualCost { get; set; }
        byte[] ChangeCtr { get; set; }
        int Id { get; set; }
        bool IsClosed { get; set; }
        int ItemId { get; set; }
        int? LocationId { get; set; }
        InventoryPoolType PoolType { get; set; }
        decimal Quantity { get; set; }
    }
}
