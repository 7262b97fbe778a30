/*
 * Groups a tax code with its paid account row, its collected account row and the consolidated
 * codes it owns. All three prefetch paths start from this RecordId and join to a key on the other
 * entity. That key is TaxCodeRecordId on the two account rows and TaxCodeOwnerRecordId on the
 * consolidated codes. The account rows are single properties, while the consolidated codes sit in
 * a get-only collection.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxCodeEntity : CommonEntityBase
    {
        public TaxCodePaidAccountEntity TaxCodePaidAccount { get; set; }
        public TaxCodeCollectedAccountEntity TaxCodeCollectedAccount { get; set; }
        public EntityCollection<ConsolidatedTaxCodeEntity> ConsolidatedTaxCodesUsingTaxCodeOwner { get; } = new EntityCollection<ConsolidatedTaxCodeEntity>();

        public static IPrefetchPathElement2 PrefetchPathTaxCodePaidAccount => new PrefetchPathElement2(new EntityRelation(TaxCodeFields.RecordId, TaxCodePaidAccountFields.TaxCodeRecordId), "TaxCodePaidAccount");
        public static IPrefetchPathElement2 PrefetchPathTaxCodeCollectedAccount => new PrefetchPathElement2(new EntityRelation(TaxCodeFields.RecordId, TaxCodeCollectedAccountFields.TaxCodeRecordId), "TaxCodeCollectedAccount");
        public static IPrefetchPathElement2 PrefetchPathConsolidatedTaxCodesUsingTaxCodeOwner => new PrefetchPathElement2(new EntityRelation(TaxCodeFields.RecordId, ConsolidatedTaxCodeFields.TaxCodeOwnerRecordId), "ConsolidatedTaxCodesUsingTaxCodeOwner");
    }
}
