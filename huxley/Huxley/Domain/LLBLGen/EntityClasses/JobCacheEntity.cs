/*
 * Carries only a JobId beyond what CommonEntityBase provides.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JobCacheEntity : CommonEntityBase
    {
        public int JobId { get; set; }
    }
}
