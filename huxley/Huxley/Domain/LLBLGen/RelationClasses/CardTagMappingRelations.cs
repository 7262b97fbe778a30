/*
 * Builds, on each read, a relation pairing CardTagMappingFields.CardId with CardFields.RecordId
 * for joins.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.RelationClasses
{
    public class CardTagMappingRelations
    {
        public EntityRelation CardEntityUsingCardId => new EntityRelation(CardTagMappingFields.CardId, CardFields.RecordId);
    }
}
