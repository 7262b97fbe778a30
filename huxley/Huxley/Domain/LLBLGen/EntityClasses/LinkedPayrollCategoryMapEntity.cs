/*
 * Maps a parent payroll category to its linked hourly wages payroll category by id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class LinkedPayrollCategoryMapEntity : CommonEntityBase
    {
        public int ParentPayrollCategoryId { get; set; }
        public int LinkedHourlyWagesPayrollCategoryId { get; set; }
    }
}
