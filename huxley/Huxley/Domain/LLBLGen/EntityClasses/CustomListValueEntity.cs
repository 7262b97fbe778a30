/*
 * Entity for one value in a custom list. CustomListId links up to its CustomListEntity, and
 * CardCustomListValues gathers the card links whose CustomListValueId matches this RecordId.
 * Together with CardCustomListValueEntity it forms the join between cards and list values, and
 * each direction has its own prefetch path.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CustomListValueEntity : CommonEntityBase
    {
        public int CustomListId { get; set; }

        public EntityCollection<CardCustomListValueEntity> CardCustomListValues { get; } = new EntityCollection<CardCustomListValueEntity>();
        public CustomListEntity CustomList { get; set; }

        public static IPrefetchPathElement2 PrefetchPathCardCustomListValues => new PrefetchPathElement2(new EntityRelation(CustomListValueFields.RecordId, CardCustomListValueFields.CustomListValueId), "CardCustomListValues");
        public static IPrefetchPathElement2 PrefetchPathCustomList => new PrefetchPathElement2(new EntityRelation(CustomListValueFields.CustomListId, CustomListFields.RecordId), "CustomList");
    }
}
