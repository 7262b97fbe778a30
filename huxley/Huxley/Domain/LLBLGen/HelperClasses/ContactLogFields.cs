/*
 * Creates new EntityField2 references to the RecordId and CardId fields of ContactLogEntity on
 * every property read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ContactLogFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(ContactLogEntity));
        public static EntityField2 CardId => new EntityField2("CardId", typeof(ContactLogEntity));
    }
}
