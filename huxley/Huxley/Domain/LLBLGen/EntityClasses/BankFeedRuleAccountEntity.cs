/*
 * Entity holding an account id for a bank feed rule.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BankFeedRuleAccountEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
    }
}
