/*
 * Returns fresh EntityField2 references for CardCustomListValueEntity. The card link here is named
 * CardRecordId rather than CardId, so filters must use that exact field name.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardCustomListValueFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CardCustomListValueEntity));
        public static EntityField2 CardRecordId => new EntityField2("CardRecordId", typeof(CardCustomListValueEntity));
        public static EntityField2 CustomListValueId => new EntityField2("CustomListValueId", typeof(CardCustomListValueEntity));
    }
}
