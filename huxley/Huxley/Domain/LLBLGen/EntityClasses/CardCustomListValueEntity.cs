/*
 * Join entity linking a card, through CardRecordId, to a custom list value.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardCustomListValueEntity : CommonEntityBase
    {
        public int CardRecordId { get; set; }
        public int CustomListValueId { get; set; }
    }
}
