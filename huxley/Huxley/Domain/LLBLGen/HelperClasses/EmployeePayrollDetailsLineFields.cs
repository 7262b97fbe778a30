/*
 * Returns new EntityField2 references to the EmployeePayrollDetailsId and PayrollCategoryId fields
 * of EmployeePayrollDetailsLineEntity, for relating detail lines to payroll categories.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayrollDetailsLineFields
    {
        public static EntityField2 EmployeePayrollDetailsId => new EntityField2("EmployeePayrollDetailsId", typeof(EmployeePayrollDetailsLineEntity));
        public static EntityField2 PayrollCategoryId => new EntityField2("PayrollCategoryId", typeof(EmployeePayrollDetailsLineEntity));
    }
}
