/*
 * Returns fresh EntityField2 references to the RecordId and CustomListId fields of
 * CustomListValueEntity; CustomListId is the field for relating a value to its list.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CustomListValueFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CustomListValueEntity));
        public static EntityField2 CustomListId => new EntityField2("CustomListId", typeof(CustomListValueEntity));
    }
}
