/*
 * Gives the ExpenseAccountId field of SupplierBuyingDetailEntity as a new EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class SupplierBuyingDetailFields
    {
        public static EntityField2 ExpenseAccountId => new EntityField2("ExpenseAccountId", typeof(SupplierBuyingDetailEntity));
    }
}
