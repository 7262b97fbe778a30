/*
 * Provides fresh EntityField2 references to the three fields of
 * EmployeePayrollDetailsEntitlementAccrualEntity: the payroll details link, the entitlement
 * payroll category and the payroll year. Queries can combine all three in a single predicate.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayrollDetailsEntitlementAccrualFields
    {
        public static EntityField2 EmployeePayrollDetailsId => new EntityField2("EmployeePayrollDetailsId", typeof(EmployeePayrollDetailsEntitlementAccrualEntity));
        public static EntityField2 EntitlementPayrollCategoryId => new EntityField2("EntitlementPayrollCategoryId", typeof(EmployeePayrollDetailsEntitlementAccrualEntity));
        public static EntityField2 PayrollYear => new EntityField2("PayrollYear", typeof(EmployeePayrollDetailsEntitlementAccrualEntity));
    }
}
