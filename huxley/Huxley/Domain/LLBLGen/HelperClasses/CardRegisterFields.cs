/*
 * Exposes the CardId, Year and Month fields of CardRegisterEntity as a new EntityField2 on each
 * read, so queries can combine card, year and month in one predicate.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardRegisterFields
    {
        public static EntityField2 CardId => new EntityField2("CardId", typeof(CardRegisterEntity));
        public static EntityField2 Year => new EntityField2("Year", typeof(CardRegisterEntity));
        public static EntityField2 Month => new EntityField2("Month", typeof(CardRegisterEntity));
    }
}
