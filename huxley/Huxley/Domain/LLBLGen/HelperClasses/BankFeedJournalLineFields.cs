/*
 * Gives BankFeedJournalLineEntity descriptors for its transaction and journal line ids;
 * JournalLineId is the join target of JournalLineEntity.PrefetchPathBankFeedJournalLines.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BankFeedJournalLineFields
    {
        public static EntityField2 BankFeedTransactionId => new EntityField2("BankFeedTransactionId", typeof(BankFeedJournalLineEntity));
        public static EntityField2 JournalLineId => new EntityField2("JournalLineId", typeof(BankFeedJournalLineEntity));
    }
}
