/*
 * Builds, on each read, a relation pairing IdentifierSequenceFields.SequenceNumberId with
 * SequenceNumberFields.RecordId for joins.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.RelationClasses
{
    public class IdentifierSequenceRelations
    {
        public EntityRelation SequenceNumberEntityUsingSequenceNumberId => new EntityRelation(IdentifierSequenceFields.SequenceNumberId, SequenceNumberFields.RecordId);
    }
}
