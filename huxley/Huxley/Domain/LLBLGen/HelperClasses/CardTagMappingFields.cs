/*
 * Provides EntityField2 references for CardTagMappingEntity, whose CardId and TagId fields let a
 * query relate cards to tags. Each read returns a new instance.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardTagMappingFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CardTagMappingEntity));
        public static EntityField2 CardId => new EntityField2("CardId", typeof(CardTagMappingEntity));
        public static EntityField2 TagId => new EntityField2("TagId", typeof(CardTagMappingEntity));
    }
}
