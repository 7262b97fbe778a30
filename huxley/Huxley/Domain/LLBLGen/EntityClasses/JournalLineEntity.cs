/*
 * Holds one journal line with its transaction id, account record id and optional reconciled date.
 * It has navigation properties for its transaction, its parent transaction, its job and its bank
 * feed lines. The bank feed lines path joins this RecordId to each BankFeedJournalLine's
 * JournalLineId.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JournalLineEntity : CommonEntityBase
    {
        public int JournalTransactionId { get; set; }
        public int AccountRecordId { get; set; }
        public DateTime? ReconciledDate { get; set; }

        public JournalTransactionEntity JournalTransaction { get; set; }
        public JournalTransactionEntity JournalParent { get; set; }
        public JobEntity Job { get; set; }
        public EntityCollection<BankFeedJournalLineEntity> BankFeedJournalLines { get; } = new EntityCollection<BankFeedJournalLineEntity>();

        public static IPrefetchPathElement2 PrefetchPathBankFeedJournalLines => new PrefetchPathElement2(new EntityRelation(JournalLineFields.RecordId, BankFeedJournalLineFields.JournalLineId), "BankFeedJournalLines");
    }
}
