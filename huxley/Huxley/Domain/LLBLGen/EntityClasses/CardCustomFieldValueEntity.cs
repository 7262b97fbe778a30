/*
 * Custom field value entity attached to a card by CardId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardCustomFieldValueEntity : CommonEntityBase
    {
        public int CardId { get; set; }
    }
}
