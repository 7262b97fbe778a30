/*
 * Entity pairing a card id with a tag id. Only the tag side has a reference and a prefetch path,
 * and CardEntity's CardTagMappings path covers the card side. Each read of Relations returns a new
 * CardTagMappingRelations instance.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.RelationClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardTagMappingEntity : CommonEntityBase
    {
        public int CardId { get; set; }
        public int TagId { get; set; }

        public TagEntity Tag { get; set; }

        public static IPrefetchPathElement2 PrefetchPathTag => new PrefetchPathElement2(new EntityRelation(CardTagMappingFields.TagId, TagFields.RecordId), "Tag");

        public static CardTagMappingRelations Relations => new CardTagMappingRelations();
    }
}
