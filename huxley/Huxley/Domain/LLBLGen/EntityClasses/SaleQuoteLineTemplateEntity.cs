/*
 * Holds an integer Type and an AccountId for one line template.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SaleQuoteLineTemplateEntity : CommonEntityBase
    {
        public int Type { get; set; }
        public int AccountId { get; set; }
    }
}
