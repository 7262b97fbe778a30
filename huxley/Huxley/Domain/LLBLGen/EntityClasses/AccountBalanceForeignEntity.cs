/*
 * Entity linking an account id to a currency id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountBalanceForeignEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
        public int CurrencyId { get; set; }
    }
}
