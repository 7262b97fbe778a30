/*
 * Entity pairing a card id with a currency id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardBalanceForeignEntity : CommonEntityBase
    {
        public int CardId { get; set; }
        public int CurrencyId { get; set; }
    }
}
