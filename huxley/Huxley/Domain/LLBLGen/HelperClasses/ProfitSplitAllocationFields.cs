/*
 * Supplies fresh EntityField2 references for ProfitSplitAllocationEntity: RecordId, the
 * ProfitSplitId link that can be matched against ProfitSplitFields.RecordId, and separate account
 * record ids for retained and current earnings.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ProfitSplitAllocationFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(ProfitSplitAllocationEntity));
        public static EntityField2 ProfitSplitId => new EntityField2("ProfitSplitId", typeof(ProfitSplitAllocationEntity));
        public static EntityField2 RetainedEarningsAccountRecordId => new EntityField2("RetainedEarningsAccountRecordId", typeof(ProfitSplitAllocationEntity));
        public static EntityField2 CurrentEarningsAccountRecordId => new EntityField2("CurrentEarningsAccountRecordId", typeof(ProfitSplitAllocationEntity));
    }
}
