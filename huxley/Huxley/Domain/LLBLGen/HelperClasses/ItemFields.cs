/*
 * Provides per-read EntityField2 references for ItemEntity: its RecordId and four separate
 * account-id fields for expense, cost of sales, income and asset. A query on an item's accounts
 * must name the specific field it needs.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class ItemFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(ItemEntity));
        public static EntityField2 ExpenseAccountId => new EntityField2("ExpenseAccountId", typeof(ItemEntity));
        public static EntityField2 CostOfSalesAccountId => new EntityField2("CostOfSalesAccountId", typeof(ItemEntity));
        public static EntityField2 IncomeAccountId => new EntityField2("IncomeAccountId", typeof(ItemEntity));
        public static EntityField2 AssetAccountId => new EntityField2("AssetAccountId", typeof(ItemEntity));
    }
}
