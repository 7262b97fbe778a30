/*
 * Exposes field descriptors for AccountBalanceEntity. Every property builds a new EntityField2
 * from a literal field name and the entity type on each read, so no instance is shared between
 * callers.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountBalanceFields
    {
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(AccountBalanceEntity));
        public static EntityField2 CurrentBalance => new EntityField2("CurrentBalance", typeof(AccountBalanceEntity));
        public static EntityField2 CurrentBalanceForeign => new EntityField2("CurrentBalanceForeign", typeof(AccountBalanceEntity));
    }
}
