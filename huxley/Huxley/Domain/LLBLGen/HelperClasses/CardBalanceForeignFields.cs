/*
 * Builds EntityField2 references to the CardId and CurrencyId fields of CardBalanceForeignEntity,
 * creating a new instance each time a property is read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CardBalanceForeignFields
    {
        public static EntityField2 CardId => new EntityField2("CardId", typeof(CardBalanceForeignEntity));
        public static EntityField2 CurrencyId => new EntityField2("CurrencyId", typeof(CardBalanceForeignEntity));
    }
}
