/*
 * Exposes named field references on the business event entity for building LLBLGen queries,
 * filters and sorts. Each property is expression-bodied, so every read constructs a new
 * EntityField2 from a field-name string and BusinessEventEntity. A caller that aliases or
 * otherwise changes a returned field changes only that instance. No state is kept between reads.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BusinessEventFields
    {
        /// <summary>
        /// The quoted string, not the property name, decides which field the reference targets.
        /// Renaming a property leaves the query unchanged, while editing the string changes what
        /// the query reads or filters.
        /// </summary>
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BusinessEventEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(BusinessEventEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BusinessEventEntity));
        public static EntityField2 CardId => new EntityField2("CardId", typeof(BusinessEventEntity));
        public static EntityField2 Description => new EntityField2("Description", typeof(BusinessEventEntity));
        public static EntityField2 Memo => new EntityField2("Memo", typeof(BusinessEventEntity));
        public static EntityField2 ChangeCtr => new EntityField2("ChangeCtr", typeof(BusinessEventEntity));
        public static EntityField2 IsSystem => new EntityField2("IsSystem", typeof(BusinessEventEntity));
        public static EntityField2 DateOccurred => new EntityField2("DateOccurred", typeof(BusinessEventEntity));
        public static EntityField2 CachedAmount => new EntityField2("CachedAmount", typeof(BusinessEventEntity));
        public static EntityField2 CachedTaxAmount => new EntityField2("CachedTaxAmount", typeof(BusinessEventEntity));
        public static EntityField2 AppliedAmount => new EntityField2("AppliedAmount", typeof(BusinessEventEntity));
        public static EntityField2 AllocatedAmount => new EntityField2("AllocatedAmount", typeof(BusinessEventEntity));
        public static EntityField2 Uid => new EntityField2("Uid", typeof(BusinessEventEntity));
        public static EntityField2 LifecycleUid => new EntityField2("LifecycleUid", typeof(BusinessEventEntity));
        /// <summary>
        /// ReversalBusinessEventId and ConnectedBusinessEventId belong to the same entity as
        /// RecordId. Comparing either of them with RecordId relates one business event record to
        /// another.
        /// </summary>
        public static EntityField2 ReversalBusinessEventId => new EntityField2("ReversalBusinessEventId", typeof(BusinessEventEntity));
        public static EntityField2 ConnectedBusinessEventId => new EntityField2("ConnectedBusinessEventId", typeof(BusinessEventEntity));
        public static EntityField2 PayPeriodStart => new EntityField2("PayPeriodStart", typeof(BusinessEventEntity));
        public static EntityField2 PayPeriodEnd => new EntityField2("PayPeriodEnd", typeof(BusinessEventEntity));
        public static EntityField2 BfcreationRuleId => new EntityField2("BfcreationRuleId", typeof(BusinessEventEntity));
        public static EntityField2 EtpReason => new EntityField2("EtpReason", typeof(BusinessEventEntity));
    }
}
