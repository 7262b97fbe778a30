/*
 * Describes an identifier sequence keyed by type, event type and account, with a prefix and format
 * specifier. It links to the SequenceNumber row that holds LastNumber. The prefetch path joins
 * SequenceNumberId to that row's RecordId, and Relations returns a new IdentifierSequenceRelations
 * on each read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.RelationClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class IdentifierSequenceEntity : CommonEntityBase
    {
        public int Type { get; set; }
        public int EventType { get; set; }
        public int AccountId { get; set; }
        public string FormatSpecifier { get; set; }
        public string Prefix { get; set; }
        public int SequenceNumberId { get; set; }

        public SequenceNumberEntity SequenceNumber { get; set; }

        public static IPrefetchPathElement2 PrefetchPathSequenceNumber => new PrefetchPathElement2(new EntityRelation(IdentifierSequenceFields.SequenceNumberId, SequenceNumberFields.RecordId), "SequenceNumber");

        public static IdentifierSequenceRelations Relations => new IdentifierSequenceRelations();
    }
}
