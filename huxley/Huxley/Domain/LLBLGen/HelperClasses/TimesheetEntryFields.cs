/*
 * Query-building handles for the Date and HoursPaid fields of TimesheetEntryEntity. Each getter
 * builds a new EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class TimesheetEntryFields
    {
        public static EntityField2 Date => new EntityField2("Date", typeof(TimesheetEntryEntity));
        public static EntityField2 HoursPaid => new EntityField2("HoursPaid", typeof(TimesheetEntryEntity));
    }
}
