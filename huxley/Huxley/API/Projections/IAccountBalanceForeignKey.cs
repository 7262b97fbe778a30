/*
 * Keys an account balance by its account id and currency id.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IAccountBalanceForeignKey
    {
        int AccountId { get; set; }
        int CurrencyId { get; set; }
    }
}
