/*
 * Adds nothing to CommonEntityBase; it only names the entity type.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PaymentMethodEntity : CommonEntityBase
    {
    }
}
