/*
 * Ties a row to a business event through BusinessEventId and declares nothing else.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EventPropertyEntity : CommonEntityBase
    {
        public int BusinessEventId { get; set; }
    }
}
