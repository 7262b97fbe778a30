/*
 * Holds a profit split for a fiscal year and last fiscal month, with its allocation lines. The
 * prefetch path joins this RecordId to each allocation's ProfitSplitId and fills
 * ProfitSplitAllocations, a get-only collection created with the entity.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ProfitSplitEntity : CommonEntityBase
    {
        public int FiscalYear { get; set; }
        public int LastFiscalMonth { get; set; }

        public EntityCollection<ProfitSplitAllocationEntity> ProfitSplitAllocations { get; } = new EntityCollection<ProfitSplitAllocationEntity>();

        public static IPrefetchPathElement2 PrefetchPathProfitSplitAllocations => new PrefetchPathElement2(new EntityRelation(ProfitSplitFields.RecordId, ProfitSplitAllocationFields.ProfitSplitId), "ProfitSplitAllocations");
    }
}
