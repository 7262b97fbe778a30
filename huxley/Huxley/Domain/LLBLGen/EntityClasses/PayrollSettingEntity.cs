/*
 * Holds only the current payroll year as an integer.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PayrollSettingEntity : CommonEntityBase
    {
        public int CurrentYear { get; set; }
    }
}
