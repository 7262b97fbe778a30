/*
 * Keys a foreign card balance by its card id and currency id.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICardBalanceForeignKey
    {
        int CardId { get; set; }
        int CurrencyId { get; set; }
    }
}
