/*
 * Entity recording a card id against a year and a month.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CardRegisterEntity : CommonEntityBase
    {
        public int CardId { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
    }
}
