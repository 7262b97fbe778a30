/*
 * Ties an action to a schedule by id and can load that schedule with it. The prefetch path joins
 * ScheduleId to the schedule's RecordId and fills the Schedule property named by its string.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ScheduleActionEntity : CommonEntityBase
    {
        public int ActionId { get; set; }
        public int ScheduleId { get; set; }

        public ScheduleEntity Schedule { get; set; }

        public static IPrefetchPathElement2 PrefetchPathSchedule => new PrefetchPathElement2(new EntityRelation(ScheduleActionFields.ScheduleId, ScheduleFields.RecordId), "Schedule");
    }
}
