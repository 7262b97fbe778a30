/*
 * Declares a single Description string beyond the base members.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PurchaseQuoteEntity : CommonEntityBase
    {
        public string Description { get; set; }
    }
}
