/*
 * Holds the LastNumber counter for the identifier sequences that point at it. The prefetch path
 * joins this RecordId to each sequence's SequenceNumberId, the reverse of
 * IdentifierSequenceEntity's SequenceNumber path. It fills the get-only IdentifierSequences
 * collection.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SequenceNumberEntity : CommonEntityBase
    {
        public int LastNumber { get; set; }

        public EntityCollection<IdentifierSequenceEntity> IdentifierSequences { get; } = new EntityCollection<IdentifierSequenceEntity>();

        public static IPrefetchPathElement2 PrefetchPathIdentifierSequences => new PrefetchPathElement2(new EntityRelation(SequenceNumberFields.RecordId, IdentifierSequenceFields.SequenceNumberId), "IdentifierSequences");
    }
}
