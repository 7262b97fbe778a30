/*
 * Gives the AccountId field descriptor for AccountBankDetailEntity, built anew on each read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountBankDetailFields
    {
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(AccountBankDetailEntity));
    }
}
