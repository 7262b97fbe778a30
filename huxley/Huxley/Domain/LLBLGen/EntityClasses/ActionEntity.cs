/*
 * Entity with a type number, an optional event template id and a ScheduleActions collection, which
 * its prefetch path loads by matching ScheduleAction.ActionId to this RecordId.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ActionEntity : CommonEntityBase
    {
        /// <summary>
        /// EventTemplateId is nullable, unlike the required Type.
        /// </summary>
        public int? EventTemplateId { get; set; }
        public int Type { get; set; }

        public EntityCollection<ScheduleActionEntity> ScheduleActions { get; } = new EntityCollection<ScheduleActionEntity>();

        public static IPrefetchPathElement2 PrefetchPathScheduleActions => new PrefetchPathElement2(new EntityRelation(ActionFields.RecordId, ScheduleActionFields.ActionId), "ScheduleActions");
    }
}
