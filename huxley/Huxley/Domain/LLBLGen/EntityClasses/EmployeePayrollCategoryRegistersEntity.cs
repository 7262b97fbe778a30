/*
 * Groups the register rows for one payroll details record, payroll category and year, and
 * describes how to load those rows with it. The prefetch path joins this entity's RecordId to each
 * child's EmployeePayrollCategoryRegistersId. It fills the collection property named by its
 * string.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayrollCategoryRegistersEntity : CommonEntityBase
    {
        public int EmployeePayrollDetailsId { get; set; }
        public int PayrollCategoryId { get; set; }
        public int Year { get; set; }

        public EntityCollection<EmployeePayrollCategoryRegisterEntity> EmployeePayrollCategoryRegisters { get; } = new EntityCollection<EmployeePayrollCategoryRegisterEntity>();

        public static IPrefetchPathElement2 PrefetchPathEmployeePayrollCategoryRegisters => new PrefetchPathElement2(new EntityRelation(EmployeePayrollCategoryRegistersFields.RecordId, EmployeePayrollCategoryRegisterFields.EmployeePayrollCategoryRegistersId), "EmployeePayrollCategoryRegisters");
    }
}
