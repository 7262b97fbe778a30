/*
 * Carries only an IsPrimary flag beyond the CommonEntityBase members.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class LocationEntity : CommonEntityBase
    {
        public bool IsPrimary { get; set; }
    }
}
