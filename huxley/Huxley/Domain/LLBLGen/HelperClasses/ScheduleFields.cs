/*
 * Query-building handles for the RecordId and Type fields of ScheduleEntity. Each is a new
 * EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ScheduleFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(ScheduleEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(ScheduleEntity));
    }
}
