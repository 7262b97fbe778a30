/*
 * Gives ActivitySlipEntity descriptors for its date, hourly salary payroll category id and amount
 * paid to the employee. Each read constructs a new EntityField2 from the literal name.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ActivitySlipFields
    {
        public static EntityField2 Date => new EntityField2("Date", typeof(ActivitySlipEntity));
        public static EntityField2 HourlySalaryPayrollCategoryId => new EntityField2("HourlySalaryPayrollCategoryId", typeof(ActivitySlipEntity));
        public static EntityField2 PaidToEmployeeAmount => new EntityField2("PaidToEmployeeAmount", typeof(ActivitySlipEntity));
    }
}
