/*
 * Carries only an expense account id beyond CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SupplierBuyingDetailEntity : CommonEntityBase
    {
        public int ExpenseAccountId { get; set; }
    }
}
