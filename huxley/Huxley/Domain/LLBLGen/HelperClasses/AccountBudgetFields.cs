/*
 * Gives AccountBudgetEntity descriptors for AccountId and Amount; each read returns a fresh
 * EntityField2 named by a literal string.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountBudgetFields
    {
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(AccountBudgetEntity));
        public static EntityField2 Amount => new EntityField2("Amount", typeof(AccountBudgetEntity));
    }
}
