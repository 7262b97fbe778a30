/*
 * Entity holding a budget amount for one account id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountBudgetEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
        public decimal Amount { get; set; }
    }
}
