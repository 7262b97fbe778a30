/*
 * Holds one activity and adjustment pair under a parent register set, which it points back to
 * through EmployeePayrollCategoryRegistersId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayrollCategoryRegisterEntity : CommonEntityBase
    {
        public int EmployeePayrollCategoryRegistersId { get; set; }
        public decimal Activity { get; set; }
        public decimal Adjustment { get; set; }
    }
}
