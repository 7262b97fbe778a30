/*
 * Entity for one line of a business event. It has references to another business event, an
 * employee payment event line, a superannuation fund and a tax transaction, and a prefetch path
 * reaches each of them from a nullable id on this line to the target's RecordId. Each read of
 * Relations returns a fresh BusinessEventLineRelations object.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.RelationClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BusinessEventLineEntity : CommonEntityBase
    {
        /// <summary>
        /// ParentBusinessEventId is the key that BusinessEventEntity joins on to fill
        /// BusinessEventLinesUsingParent; it has no reference property here.
        /// </summary>
        public int ParentBusinessEventId { get; set; }
        public int? AccountId { get; set; }
        /// <summary>
        /// OriginalEventId, PurchaseEventId and SaleEventId are non-nullable ints with no
        /// navigation or prefetch path in this class.
        /// </summary>
        public int OriginalEventId { get; set; }
        public int PurchaseEventId { get; set; }
        public int SaleEventId { get; set; }
        public int Type { get; set; }
        public int? TaxTransactionId { get; set; }
        public int LineNumber { get; set; }
        public decimal? Amount { get; set; }
        public int? SuperannuationFundId { get; set; }
        /// <summary>
        /// A line can point at a second business event through EmployeePaymentBusinessEventId,
        /// separate from its parent; both employee payment ids are nullable.
        /// </summary>
        public int? EmployeePaymentBusinessEventId { get; set; }
        public int? EmployeePaymentEventLineId { get; set; }

        public BusinessEventEntity BusinessEventUsingEmployeePayment { get; set; }
        public EmployeePaymentEventLineEntity EmployeePaymentEventLine { get; set; }
        public SuperannuationFundEntity SuperannuationFund { get; set; }
        public TaxTransactionEntity TaxTransaction { get; set; }

        public static IPrefetchPathElement2 PrefetchPathBusinessEventUsingEmployeePayment => new PrefetchPathElement2(new EntityRelation(BusinessEventLineFields.EmployeePaymentBusinessEventId, BusinessEventFields.RecordId), "BusinessEventUsingEmployeePayment");
        public static IPrefetchPathElement2 PrefetchPathEmployeePaymentEventLine => new PrefetchPathElement2(new EntityRelation(BusinessEventLineFields.EmployeePaymentEventLineId, EmployeePaymentEventLineFields.RecordId), "EmployeePaymentEventLine");
        public static IPrefetchPathElement2 PrefetchPathSuperannuationFund => new PrefetchPathElement2(new EntityRelation(BusinessEventLineFields.SuperannuationFundId, SuperannuationFundFields.RecordId), "SuperannuationFund");
        public static IPrefetchPathElement2 PrefetchPathTaxTransaction => new PrefetchPathElement2(new EntityRelation(BusinessEventLineFields.TaxTransactionId, TaxTransactionFields.RecordId), "TaxTransaction");

        public static BusinessEventLineRelations Relations => new BusinessEventLineRelations();
    }
}
