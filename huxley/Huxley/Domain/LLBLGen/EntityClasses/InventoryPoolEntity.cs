/*
 * Holds a quantity and an optional actual cost for one item and type, with an optional location,
 * an IsClosed flag and ChangeCtr bytes.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class InventoryPoolEntity : CommonEntityBase
    {
        public int ItemId { get; set; }
        public int Type { get; set; }
        public int? LocationId { get; set; }
        public decimal? ActualCost { get; set; }
        public byte[] ChangeCtr { get; set; }
        public bool IsClosed { get; set; }
        public decimal Quantity { get; set; }
    }
}
