/*
 * Holds a line template's integer Type and its AccountId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PurchaseOrderLineTemplateEntity : CommonEntityBase
    {
        public int Type { get; set; }
        public int AccountId { get; set; }
    }
}
