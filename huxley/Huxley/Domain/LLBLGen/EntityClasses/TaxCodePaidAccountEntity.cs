/*
 * Mirrors TaxCodeCollectedAccountEntity, pairing tax code and account record ids.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxCodePaidAccountEntity : CommonEntityBase
    {
        public int TaxCodeRecordId { get; set; }
        public int AccountRecordId { get; set; }
    }
}
