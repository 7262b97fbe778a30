/*
 * Builds a new EntityField2 for the Description field of PurchaseQuoteEntity on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class PurchaseQuoteFields
    {
        public static EntityField2 Description => new EntityField2("Description", typeof(PurchaseQuoteEntity));
    }
}
