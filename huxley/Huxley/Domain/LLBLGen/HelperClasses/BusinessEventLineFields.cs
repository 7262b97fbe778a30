/*
 * Supplies field references on the business event line entity for LLBLGen predicates, joins and
 * projections. Every property read builds a new EntityField2 from the quoted field name and
 * BusinessEventLineEntity, so each caller gets its own object.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BusinessEventLineFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BusinessEventLineEntity));
        /// <summary>
        /// ParentBusinessEventId sits on the line entity. Matching it against
        /// BusinessEventFields.RecordId in a filter or join is how line rows can be paired with
        /// their business event.
        /// </summary>
        public static EntityField2 ParentBusinessEventId => new EntityField2("ParentBusinessEventId", typeof(BusinessEventLineEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BusinessEventLineEntity));
        public static EntityField2 OriginalEventId => new EntityField2("OriginalEventId", typeof(BusinessEventLineEntity));
        public static EntityField2 PurchaseEventId => new EntityField2("PurchaseEventId", typeof(BusinessEventLineEntity));
        public static EntityField2 SaleEventId => new EntityField2("SaleEventId", typeof(BusinessEventLineEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(BusinessEventLineEntity));
        public static EntityField2 TaxTransactionId => new EntityField2("TaxTransactionId", typeof(BusinessEventLineEntity));
        public static EntityField2 SuperannuationFundId => new EntityField2("SuperannuationFundId", typeof(BusinessEventLineEntity));
        public static EntityField2 EmployeePaymentBusinessEventId => new EntityField2("EmployeePaymentBusinessEventId", typeof(BusinessEventLineEntity));
        public static EntityField2 EmployeePaymentEventLineId => new EntityField2("EmployeePaymentEventLineId", typeof(BusinessEventLineEntity));
    }
}
