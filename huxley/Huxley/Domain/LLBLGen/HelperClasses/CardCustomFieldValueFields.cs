/*
 * Supplies new EntityField2 references to the RecordId and CardId fields of
 * CardCustomFieldValueEntity on every property access, for use in LLBLGen queries.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardCustomFieldValueFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CardCustomFieldValueEntity));
        public static EntityField2 CardId => new EntityField2("CardId", typeof(CardCustomFieldValueEntity));
    }
}
