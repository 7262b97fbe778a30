/*
 * Builds, on each read, a relation pairing BusinessEventLineFields.ParentBusinessEventId with
 * BusinessEventFields.RecordId for joins.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.RelationClasses
{
    public class BusinessEventLineRelations
    {
        public EntityRelation BusinessEventEntityUsingParentBusinessEventId => new EntityRelation(BusinessEventLineFields.ParentBusinessEventId, BusinessEventFields.RecordId);
    }
}
