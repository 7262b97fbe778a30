/*
 * Entity pairing an owning tax code id with an optional element tax code id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ConsolidatedTaxCodeEntity : CommonEntityBase
    {
        public int TaxCodeOwnerRecordId { get; set; }
        public int? TaxCodeElementRecordId { get; set; }
    }
}
