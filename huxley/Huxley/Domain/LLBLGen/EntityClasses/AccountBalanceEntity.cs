/*
 * Entity holding an account's current balance as both a plain amount and a foreign amount.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountBalanceEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
        public decimal CurrentBalance { get; set; }
        public decimal CurrentBalanceForeign { get; set; }
    }
}
