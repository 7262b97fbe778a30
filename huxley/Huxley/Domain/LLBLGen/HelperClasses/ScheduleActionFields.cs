/*
 * Query-building handles for the ActionId and ScheduleId fields of ScheduleActionEntity. Each is a
 * new EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ScheduleActionFields
    {
        public static EntityField2 ActionId => new EntityField2("ActionId", typeof(ScheduleActionEntity));
        public static EntityField2 ScheduleId => new EntityField2("ScheduleId", typeof(ScheduleActionEntity));
    }
}
