/*
 * Carries only a Description string beyond CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SaleOrderEntity : CommonEntityBase
    {
        public string Description { get; set; }
    }
}
