/*
 * Customer selling detail entity holding an income account id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CustomerSellingDetailEntity : CommonEntityBase
    {
        public int IncomeAccountId { get; set; }
    }
}
