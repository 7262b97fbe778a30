/*
 * Bank feed rule allocation entity carrying an account id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BankFeedRuleAllocationEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
    }
}
