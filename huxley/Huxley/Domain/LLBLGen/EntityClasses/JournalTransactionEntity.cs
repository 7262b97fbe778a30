/*
 * Holds a transaction's business event id and date, together with its journal lines. The prefetch
 * path fills JournalLines by joining this RecordId to each line's JournalTransactionId, the
 * reverse direction of the key JournalLineEntity carries.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JournalTransactionEntity : CommonEntityBase
    {
        public int BusinessEventId { get; set; }
        public DateTime DateOccurred { get; set; }

        public BusinessEventEntity BusinessEvent { get; set; }
        public EntityCollection<JournalLineEntity> JournalLines { get; } = new EntityCollection<JournalLineEntity>();

        public static IPrefetchPathElement2 PrefetchPathJournalLines => new PrefetchPathElement2(new EntityRelation(JournalTransactionFields.RecordId, JournalLineFields.JournalTransactionId), "JournalLines");
    }
}
