/*
 * Returns new EntityField2 references to JournalTransactionEntity's RecordId, BusinessEventId and
 * DateOccurred fields. BusinessEventId can be matched against BusinessEventFields.RecordId to
 * relate transactions to events.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class JournalTransactionFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(JournalTransactionEntity));
        public static EntityField2 BusinessEventId => new EntityField2("BusinessEventId", typeof(JournalTransactionEntity));
        public static EntityField2 DateOccurred => new EntityField2("DateOccurred", typeof(JournalTransactionEntity));
    }
}
