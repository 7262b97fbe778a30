/*
 * Six value kinds numbered from 1, so a zero value matches no member.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public enum PropertyType
    {
        Integer = 1,
        Long = 2,
        String = 3,
        Boolean = 4,
        Decimal = 5,
        DateTime = 6
    }
}
