/*
 * Entity holding an account's activity and adjustment amounts for one year and month, each paired
 * with a separate 13Period column.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountRegisterEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public decimal Activity { get; set; }
        public decimal Activity13Period { get; set; }
        public decimal Adjustment { get; set; }
        public decimal Adjustment13Period { get; set; }
    }
}
