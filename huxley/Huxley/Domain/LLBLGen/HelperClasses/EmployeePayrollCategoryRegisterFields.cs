/*
 * Builds fresh EntityField2 references for EmployeePayrollCategoryRegisterEntity's link, Activity
 * and Adjustment fields. The link field's name keeps the plural Registers, so it must be spelled
 * exactly as quoted.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayrollCategoryRegisterFields
    {
        public static EntityField2 EmployeePayrollCategoryRegistersId => new EntityField2("EmployeePayrollCategoryRegistersId", typeof(EmployeePayrollCategoryRegisterEntity));
        public static EntityField2 Activity => new EntityField2("Activity", typeof(EmployeePayrollCategoryRegisterEntity));
        public static EntityField2 Adjustment => new EntityField2("Adjustment", typeof(EmployeePayrollCategoryRegisterEntity));
    }
}
