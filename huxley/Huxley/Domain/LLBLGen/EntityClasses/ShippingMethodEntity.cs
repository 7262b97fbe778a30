/*
 * Declares no members of its own beyond CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ShippingMethodEntity : CommonEntityBase
    {
    }
}
