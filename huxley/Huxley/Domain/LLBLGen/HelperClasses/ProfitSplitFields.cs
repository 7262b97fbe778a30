/*
 * Returns new EntityField2 references to ProfitSplitEntity's RecordId, FiscalYear and
 * LastFiscalMonth fields each time a property is read, for filtering splits by fiscal period.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ProfitSplitFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(ProfitSplitEntity));
        public static EntityField2 FiscalYear => new EntityField2("FiscalYear", typeof(ProfitSplitEntity));
        public static EntityField2 LastFiscalMonth => new EntityField2("LastFiscalMonth", typeof(ProfitSplitEntity));
    }
}
