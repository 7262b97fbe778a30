/*
 * Gives BankFeedAccountEntity descriptors for its RecordId and AccountId, each a new EntityField2
 * built from a name literal on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BankFeedAccountFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BankFeedAccountEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BankFeedAccountEntity));
    }
}
