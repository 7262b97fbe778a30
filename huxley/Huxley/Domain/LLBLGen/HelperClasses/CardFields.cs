/*
 * Provides query field references on the card entity: its identity, type, naming, visibility and
 * identifier fields. Each one is built anew from its name string and CardEntity whenever its
 * property is read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CardEntity));
        public static EntityField2 CardType => new EntityField2("CardType", typeof(CardEntity));
        public static EntityField2 IsIndividual => new EntityField2("IsIndividual", typeof(CardEntity));
        public static EntityField2 Name => new EntityField2("Name", typeof(CardEntity));
        /// <summary>
        /// Name and Name2 are separate fields, so a predicate on one does not match values held in
        /// the other.
        /// </summary>
        public static EntityField2 Name2 => new EntityField2("Name2", typeof(CardEntity));
        public static EntityField2 CompanyName => new EntityField2("CompanyName", typeof(CardEntity));
        public static EntityField2 IsVisible => new EntityField2("IsVisible", typeof(CardEntity));
        public static EntityField2 CardIdentifier => new EntityField2("CardIdentifier", typeof(CardEntity));
    }
}
