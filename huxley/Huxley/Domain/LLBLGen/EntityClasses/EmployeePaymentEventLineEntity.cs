/*
 * Holds one line of an employee payment event, with relations for loading its business event and
 * payroll category alongside it. Both prefetch paths pair a key on this line with the target's
 * RecordId. Each path property builds a new element on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePaymentEventLineEntity : CommonEntityBase
    {
        /// <summary>
        /// PrefetchPathBusinessEvent matches this value against BusinessEventFields.RecordId, so it
        /// holds a business event's key.
        /// </summary>
        public int EmployeePaymentEventId { get; set; }
        public EmployeePaymentEventLineType Type { get; set; }
        public decimal? Amount { get; set; }
        public int? AccountId { get; set; }
        public decimal? Hours { get; set; }
        public int PayrollCategoryId { get; set; }
        public bool? IsLiabilityPaid { get; set; }

        public BusinessEventEntity BusinessEvent { get; set; }
        public PayrollCategoryEntity PayrollCategory { get; set; }

        public static IPrefetchPathElement2 PrefetchPathBusinessEvent => new PrefetchPathElement2(new EntityRelation(EmployeePaymentEventLineFields.EmployeePaymentEventId, BusinessEventFields.RecordId), "BusinessEvent");
        public static IPrefetchPathElement2 PrefetchPathPayrollCategory => new PrefetchPathElement2(new EntityRelation(EmployeePaymentEventLineFields.PayrollCategoryId, PayrollCategoryFields.RecordId), "PayrollCategory");
    }
}
