/*
 * Builds a new EntityField2 for the BusinessEventId field of EventPropertyEntity on every read,
 * for matching properties to events.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EventPropertyFields
    {
        public static EntityField2 BusinessEventId => new EntityField2("BusinessEventId", typeof(EventPropertyEntity));
    }
}
