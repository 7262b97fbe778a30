/*
 * Currency entity with only the inherited RecordId key.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CurrencyEntity : CommonEntityBase
    {
    }
}
