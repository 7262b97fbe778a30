/*
 * Gives ActivityEntity its IncomeAccountId descriptor, a new EntityField2 on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ActivityFields
    {
        public static EntityField2 IncomeAccountId => new EntityField2("IncomeAccountId", typeof(ActivityEntity));
    }
}
