/*
 * Entity for a card: identifying and visibility columns plus eight child collections, each paired
 * with a static prefetch path that matches the card's RecordId to a foreign key on the child
 * entity. These paths load a card's children along with the card. Each read of a path property
 * builds a new element, so changing one element does not affect the others.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardEntity : CommonEntityBase
    {
        public int CardType { get; set; }
        /// <summary>
        /// IsIndividual, Name, Name2 and CompanyName are plain columns, and this class applies no
        /// rule that ties the name fields to the flag.
        /// </summary>
        public bool IsIndividual { get; set; }
        public string Name { get; set; }
        public string Name2 { get; set; }
        public string CompanyName { get; set; }
        public bool IsVisible { get; set; }
        public string CardIdentifier { get; set; }

        /// <summary>
        /// Each collection is created with the card and is getter-only, so its contents can change
        /// but the instance cannot be replaced.
        /// </summary>
        public EntityCollection<CardAddressEntity> CardAddresses { get; } = new EntityCollection<CardAddressEntity>();
        public EntityCollection<ContactLogEntity> ContactLogs { get; } = new EntityCollection<ContactLogEntity>();
        public EntityCollection<CardCustomListValueEntity> CardCustomListValues { get; } = new EntityCollection<CardCustomListValueEntity>();
        public EntityCollection<CardTagMappingEntity> CardTagMappings { get; } = new EntityCollection<CardTagMappingEntity>();
        public EntityCollection<CardCustomFieldValueEntity> CardCustomFieldValues { get; } = new EntityCollection<CardCustomFieldValueEntity>();
        public EntityCollection<EmployeePayAllocationEntity> EmployeePayAllocations { get; } = new EntityCollection<EmployeePayAllocationEntity>();
        public EntityCollection<EmployeePayrollDetailEntity> EmployeePayrollDetails { get; } = new EntityCollection<EmployeePayrollDetailEntity>();
        public EntityCollection<LiveCardRegistrationEntity> LiveCardRegistrations { get; } = new EntityCollection<LiveCardRegistrationEntity>();

        public static IPrefetchPathElement2 PrefetchPathCardAddresses => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, CardAddressFields.CardId), "CardAddresses");
        public static IPrefetchPathElement2 PrefetchPathContactLogs => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, ContactLogFields.CardId), "ContactLogs");
        /// <summary>
        /// This join uses CardRecordId on the child rather than CardId.
        /// </summary>
        public static IPrefetchPathElement2 PrefetchPathCardCustomListValues => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, CardCustomListValueFields.CardRecordId), "CardCustomListValues");
        public static IPrefetchPathElement2 PrefetchPathCardTagMappings => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, CardTagMappingFields.CardId), "CardTagMappings");
        public static IPrefetchPathElement2 PrefetchPathCardCustomFieldValues => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, CardCustomFieldValueFields.CardId), "CardCustomFieldValues");
        public static IPrefetchPathElement2 PrefetchPathEmployeePayAllocations => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, EmployeePayAllocationFields.CardId), "EmployeePayAllocations");
        /// <summary>
        /// Payroll details join on EmployeeId rather than CardId, so the card's RecordId serves as
        /// the employee id there.
        /// </summary>
        public static IPrefetchPathElement2 PrefetchPathEmployeePayrollDetails => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, EmployeePayrollDetailFields.EmployeeId), "EmployeePayrollDetails");
        public static IPrefetchPathElement2 PrefetchPathLiveCardRegistrations => new PrefetchPathElement2(new EntityRelation(CardFields.RecordId, LiveCardRegistrationFields.CardId), "LiveCardRegistrations");
    }
}
