/*
 * Gives LLBLGen query code fresh EntityField2 references to the card address entity's card,
 * address index and address fields, with one new object per property read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardAddressFields
    {
        public static EntityField2 CardId => new EntityField2("CardId", typeof(CardAddressEntity));
        public static EntityField2 AddressIndex => new EntityField2("AddressIndex", typeof(CardAddressEntity));
        public static EntityField2 AddressId => new EntityField2("AddressId", typeof(CardAddressEntity));
    }
}
