/*
 * Gives BankFeedTransactionEntity descriptors for RecordId and Date, each a fresh EntityField2
 * whose name string matches the property.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BankFeedTransactionFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BankFeedTransactionEntity));
        public static EntityField2 Date => new EntityField2("Date", typeof(BankFeedTransactionEntity));
    }
}
