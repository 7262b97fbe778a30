/*
 * Provides per-read EntityField2 references to RecordId, EmployeePayrollDetailsId and Year on
 * EmployeePayrollCategoryRegistersEntity. These let a query narrow registers by payroll details
 * and by year.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayrollCategoryRegistersFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(EmployeePayrollCategoryRegistersEntity));
        public static EntityField2 EmployeePayrollDetailsId => new EntityField2("EmployeePayrollDetailsId", typeof(EmployeePayrollCategoryRegistersEntity));
        public static EntityField2 Year => new EntityField2("Year", typeof(EmployeePayrollCategoryRegistersEntity));
    }
}
