/*
 * Contact log entity tied to a card through CardId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ContactLogEntity : CommonEntityBase
    {
        public int CardId { get; set; }
    }
}
