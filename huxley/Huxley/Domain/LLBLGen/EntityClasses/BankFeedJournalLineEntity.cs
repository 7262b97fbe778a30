/*
 * Entity joining a bank feed transaction to a journal line through two non-nullable ids, with a
 * reference and a prefetch path for each side. Each relation runs from an id on this row to the
 * target's RecordId, so both targets are loaded from this row's own columns.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BankFeedJournalLineEntity : CommonEntityBase
    {
        public int BankFeedTransactionId { get; set; }
        public int JournalLineId { get; set; }

        public JournalLineEntity JournalLine { get; set; }
        public BankFeedTransactionEntity BankFeedTransaction { get; set; }

        public static IPrefetchPathElement2 PrefetchPathJournalLine => new PrefetchPathElement2(new EntityRelation(BankFeedJournalLineFields.JournalLineId, JournalLineFields.RecordId), "JournalLine");
        public static IPrefetchPathElement2 PrefetchPathBankFeedTransaction => new PrefetchPathElement2(new EntityRelation(BankFeedJournalLineFields.BankFeedTransactionId, BankFeedTransactionFields.RecordId), "BankFeedTransaction");
    }
}
