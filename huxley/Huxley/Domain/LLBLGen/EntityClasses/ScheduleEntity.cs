/*
 * Carries only an integer Type; ScheduleActionEntity points here by id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ScheduleEntity : CommonEntityBase
    {
        public int Type { get; set; }
    }
}
