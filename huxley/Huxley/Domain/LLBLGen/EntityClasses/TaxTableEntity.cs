/*
 * Holds a tax table's description and its lines. The prefetch path joins this RecordId to each
 * line's TaxTableId and fills TaxTableLines, which is created with the entity.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxTableEntity : CommonEntityBase
    {
        public string Description { get; set; }

        public EntityCollection<TaxTableLineEntity> TaxTableLines { get; } = new EntityCollection<TaxTableLineEntity>();

        public static IPrefetchPathElement2 PrefetchPathTaxTableLines => new PrefetchPathElement2(new EntityRelation(TaxTableFields.RecordId, TaxTableLineFields.TaxTableId), "TaxTableLines");
    }
}
