/*
 * Maps a source payroll category to an exempt payroll category by their integer ids.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ExemptPayrollCategoryMapEntity : CommonEntityBase
    {
        public int SourcePayrollCategoryId { get; set; }
        public int ExemptPayrollCategoryId { get; set; }
    }
}
