/*
 * Provides per-read EntityField2 references for PayrollCategoryEntity: RecordId, Type and
 * ContributionBasis, plus two account fields, AccountId and ExpenseAccountId. A query names each
 * of the two account fields separately.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class PayrollCategoryFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(PayrollCategoryEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(PayrollCategoryEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(PayrollCategoryEntity));
        public static EntityField2 ExpenseAccountId => new EntityField2("ExpenseAccountId", typeof(PayrollCategoryEntity));
        public static EntityField2 ContributionBasis => new EntityField2("ContributionBasis", typeof(PayrollCategoryEntity));
    }
}
