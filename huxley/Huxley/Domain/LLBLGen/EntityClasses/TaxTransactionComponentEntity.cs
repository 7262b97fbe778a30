/*
 * Carries only the TaxTransactionId that ties it to its transaction.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxTransactionComponentEntity : CommonEntityBase
    {
        public int TaxTransactionId { get; set; }
    }
}
