/*
 * Names two card kinds with explicit values 1 and 2.
 */
namespace VALNEVIK.Huxley.API.Entities
{
    public enum CardType
    {
        CATEGORY_EMPLOYEE = 1,
        TagCard = 2
    }
}
