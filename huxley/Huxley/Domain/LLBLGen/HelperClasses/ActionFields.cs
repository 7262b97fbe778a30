/*
 * Gives ActionEntity descriptors for its key, event template id and type; each property constructs
 * a new EntityField2 from a name literal and the entity type.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ActionFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(ActionEntity));
        public static EntityField2 EventTemplateId => new EntityField2("EventTemplateId", typeof(ActionEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(ActionEntity));
    }
}
