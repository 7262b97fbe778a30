/*
 * Holds the four account ids an item refers to, for expense, cost of sales, income and asset, plus
 * an inactive flag.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ItemEntity : CommonEntityBase
    {
        public int ExpenseAccountId { get; set; }
        public int CostOfSalesAccountId { get; set; }
        public int IncomeAccountId { get; set; }
        public int AssetAccountId { get; set; }
        public bool IsInactive { get; set; }
    }
}
