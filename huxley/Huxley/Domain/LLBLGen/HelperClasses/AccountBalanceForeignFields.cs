/*
 * Gives AccountBalanceForeignEntity field descriptors for its account and currency ids, each a new
 * EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountBalanceForeignFields
    {
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(AccountBalanceForeignEntity));
        public static EntityField2 CurrencyId => new EntityField2("CurrencyId", typeof(AccountBalanceForeignEntity));
    }
}
