/*
 * Query-building handles for four fields of SuperPortalEventInfoEntity: its business event id, a
 * status code and a status, and a super batch id. Each getter returns a new EntityField2 built
 * from the field name and entity type.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class SuperPortalEventInfoFields
    {
        public static EntityField2 BusinessEventId => new EntityField2("BusinessEventId", typeof(SuperPortalEventInfoEntity));
        public static EntityField2 StatusCode => new EntityField2("StatusCode", typeof(SuperPortalEventInfoEntity));
        public static EntityField2 Status => new EntityField2("Status", typeof(SuperPortalEventInfoEntity));
        public static EntityField2 SuperBatchId => new EntityField2("SuperBatchId", typeof(SuperPortalEventInfoEntity));
    }
}
