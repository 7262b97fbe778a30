/*
 * Links a payroll details record to a payroll category, with Type kept as a plain integer.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayrollDetailsLineEntity : CommonEntityBase
    {
        public int EmployeePayrollDetailsId { get; set; }
        public int PayrollCategoryId { get; set; }
        public int Type { get; set; }
    }
}
