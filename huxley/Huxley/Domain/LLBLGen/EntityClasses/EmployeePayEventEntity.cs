/*
 * Entity linking a payrun Guid and a creation date to a business event. Its prefetch path loads
 * that BusinessEventEntity by matching the non-nullable EmployeePaymentEventId to the event's
 * RecordId.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayEventEntity : CommonEntityBase
    {
        public Guid PayrunId { get; set; }
        public DateTime CreationDate { get; set; }
        public int EmployeePaymentEventId { get; set; }

        public BusinessEventEntity BusinessEvent { get; set; }

        public static IPrefetchPathElement2 PrefetchPathBusinessEvent => new PrefetchPathElement2(new EntityRelation(EmployeePayEventFields.EmployeePaymentEventId, BusinessEventFields.RecordId), "BusinessEvent");
    }
}
