/*
 * Carries only the TaxTableId that ties it to its table.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxTableLineEntity : CommonEntityBase
    {
        public int TaxTableId { get; set; }
    }
}
