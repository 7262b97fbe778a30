/*
 * Gives BankFeedRuleAllocationEntity the same two descriptors, RecordId and AccountId, each
 * constructed anew from its name literal and entity type on read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BankFeedRuleAllocationFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BankFeedRuleAllocationEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BankFeedRuleAllocationEntity));
    }
}
