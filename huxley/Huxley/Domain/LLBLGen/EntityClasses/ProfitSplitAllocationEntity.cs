/*
 * Holds one numbered allocation line of a profit split, naming retained and current earnings
 * accounts by record id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ProfitSplitAllocationEntity : CommonEntityBase
    {
        public int ProfitSplitId { get; set; }
        public int LineNumber { get; set; }
        public int RetainedEarningsAccountRecordId { get; set; }
        public int CurrentEarningsAccountRecordId { get; set; }
    }
}
