/*
 * Gives BankFeedRuleAccountEntity descriptors for RecordId and AccountId; every read returns a new
 * EntityField2 naming the field by a literal string.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BankFeedRuleAccountFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BankFeedRuleAccountEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BankFeedRuleAccountEntity));
    }
}
