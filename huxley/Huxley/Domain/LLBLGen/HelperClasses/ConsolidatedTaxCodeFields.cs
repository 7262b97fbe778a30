/*
 * Supplies fresh EntityField2 references to the two record-id fields of ConsolidatedTaxCodeEntity,
 * the owner and the element, which a query can join or filter on separately.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ConsolidatedTaxCodeFields
    {
        public static EntityField2 TaxCodeOwnerRecordId => new EntityField2("TaxCodeOwnerRecordId", typeof(ConsolidatedTaxCodeEntity));
        public static EntityField2 TaxCodeElementRecordId => new EntityField2("TaxCodeElementRecordId", typeof(ConsolidatedTaxCodeEntity));
    }
}
