/*
 * Entity placing an address on a card at a numbered index. AddressId feeds the prefetch path that
 * loads the AddressEntity, and CardEntity's CardAddresses path reaches these rows through CardId.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardAddressEntity : CommonEntityBase
    {
        public int CardId { get; set; }
        public int AddressIndex { get; set; }
        public int AddressId { get; set; }

        public AddressEntity Address { get; set; }

        public static IPrefetchPathElement2 PrefetchPathAddress => new PrefetchPathElement2(new EntityRelation(CardAddressFields.AddressId, AddressFields.RecordId), "Address");
    }
}
