/*
 * Entity tying a bank feed account record to an account id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BankFeedAccountEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
    }
}
