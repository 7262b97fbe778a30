/*
 * Holds a single Tag string beyond the CommonEntityBase members.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TagEntity : CommonEntityBase
    {
        public string Tag { get; set; }
    }
}
