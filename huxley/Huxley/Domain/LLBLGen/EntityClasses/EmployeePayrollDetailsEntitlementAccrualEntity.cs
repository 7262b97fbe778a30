/*
 * Holds the carry-over amount for one entitlement payroll category, keyed by payroll details
 * record and payroll year.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayrollDetailsEntitlementAccrualEntity : CommonEntityBase
    {
        public int EmployeePayrollDetailsId { get; set; }
        public int EntitlementPayrollCategoryId { get; set; }
        public int PayrollYear { get; set; }
        public decimal CarryOver { get; set; }
    }
}
