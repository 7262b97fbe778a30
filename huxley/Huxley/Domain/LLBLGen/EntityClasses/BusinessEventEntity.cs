/*
 * Entity for a business event row: scalar columns on top of the RecordId key inherited from
 * CommonEntityBase, two single references, three child collections and one static prefetch path
 * per navigation. In each path the foreign key sits on the child side: Account and Card are found
 * from this row's AccountId and CardId, while lines, employee payment lines and super portal infos
 * are found by matching their own event-id column to this row's RecordId.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BusinessEventEntity : CommonEntityBase
    {
        public int Type { get; set; }
        /// <summary>
        /// AccountId and CardId are nullable, so an event may lack either one, and the matching
        /// Account or Card reference then has nothing to join to.
        /// </summary>
        public int? AccountId { get; set; }
        public int? CardId { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }
        public string ReferenceForCard { get; set; }
        public bool IsSystem { get; set; }
        public DateTime DateOccurred { get; set; }
        /// <summary>
        /// The cached, applied and allocated amounts are all nullable decimals, so null stays
        /// distinct from zero.
        /// </summary>
        public decimal? CachedAmount { get; set; }
        public decimal? CachedTaxAmount { get; set; }
        public decimal? AppliedAmount { get; set; }
        public decimal? AllocatedAmount { get; set; }
        public Guid? Uid { get; set; }
        public Guid? LifecycleUid { get; set; }
        /// <summary>
        /// ReversalBusinessEventId is nullable but ConnectedBusinessEventId is not; no relation or
        /// prefetch path in this class follows either id.
        /// </summary>
        public int? ReversalBusinessEventId { get; set; }
        public int ConnectedBusinessEventId { get; set; }
        public DateTime PayPeriodStart { get; set; }
        public DateTime PayPeriodEnd { get; set; }
        public int? BfcreationRuleId { get; set; }
        public byte[] ChangeCtr { get; set; }
        public int? EtpReason { get; set; }
        public string Comment { get; set; }

        public AccountEntity Account { get; set; }
        public CardEntity Card { get; set; }
        /// <summary>
        /// Each collection is created with the entity and exposed getter-only, so its contents can
        /// change but the instance cannot be replaced.
        /// </summary>
        public EntityCollection<BusinessEventLineEntity> BusinessEventLinesUsingParent { get; } = new EntityCollection<BusinessEventLineEntity>();
        public EntityCollection<EmployeePaymentEventLineEntity> EmployeePaymentEventLines { get; } = new EntityCollection<EmployeePaymentEventLineEntity>();
        public EntityCollection<SuperPortalEventInfoEntity> SuperPortalEventInfos { get; } = new EntityCollection<SuperPortalEventInfoEntity>();

        public static IPrefetchPathElement2 PrefetchPathAccount => new PrefetchPathElement2(new EntityRelation(BusinessEventFields.AccountId, AccountFields.RecordId), "Account");
        public static IPrefetchPathElement2 PrefetchPathCard => new PrefetchPathElement2(new EntityRelation(BusinessEventFields.CardId, CardFields.RecordId), "Card");
        public static IPrefetchPathElement2 PrefetchPathBusinessEventLinesUsingParent => new PrefetchPathElement2(new EntityRelation(BusinessEventFields.RecordId, BusinessEventLineFields.ParentBusinessEventId), "BusinessEventLinesUsingParent");
        public static IPrefetchPathElement2 PrefetchPathEmployeePaymentEventLines => new PrefetchPathElement2(new EntityRelation(BusinessEventFields.RecordId, EmployeePaymentEventLineFields.EmployeePaymentEventId), "EmployeePaymentEventLines");
        public static IPrefetchPathElement2 PrefetchPathSuperPortalEventInfos => new PrefetchPathElement2(new EntityRelation(BusinessEventFields.RecordId, SuperPortalEventInfoFields.BusinessEventId), "SuperPortalEventInfos");
    }
}
