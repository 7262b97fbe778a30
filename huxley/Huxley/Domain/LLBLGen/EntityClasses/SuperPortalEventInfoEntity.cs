/*
 * Stores a status code, status text and optional batch Guid for one business event. Its prefetch
 * path loads that event by joining BusinessEventId to BusinessEventFields.RecordId, the same
 * target EmployeePaymentEventLineEntity joins from its own key.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SuperPortalEventInfoEntity : CommonEntityBase
    {
        public int BusinessEventId { get; set; }
        public int? StatusCode { get; set; }
        public string Status { get; set; }
        public Guid? SuperBatchId { get; set; }

        public BusinessEventEntity BusinessEvent { get; set; }

        public static IPrefetchPathElement2 PrefetchPathBusinessEvent => new PrefetchPathElement2(new EntityRelation(SuperPortalEventInfoFields.BusinessEventId, BusinessEventFields.RecordId), "BusinessEvent");
    }
}
