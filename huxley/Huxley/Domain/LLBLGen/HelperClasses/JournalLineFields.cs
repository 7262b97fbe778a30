/*
 * Provides per-read EntityField2 references for JournalLineEntity. JournalTransactionId can be
 * matched against JournalTransactionFields.RecordId, AccountRecordId holds the account link, and
 * ReconciledDate is available to filters.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class JournalLineFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(JournalLineEntity));
        public static EntityField2 JournalTransactionId => new EntityField2("JournalTransactionId", typeof(JournalLineEntity));
        public static EntityField2 AccountRecordId => new EntityField2("AccountRecordId", typeof(JournalLineEntity));
        public static EntityField2 ReconciledDate => new EntityField2("ReconciledDate", typeof(JournalLineEntity));
    }
}
