/*
 * Declares a single Description string beyond the base members.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SaleQuoteEntity : CommonEntityBase
    {
        public string Description { get; set; }
    }
}
