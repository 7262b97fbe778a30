/*
 * Address entity with only the inherited RecordId key; CardAddressEntity refers to it.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AddressEntity : CommonEntityBase
    {
    }
}
