/*
 * Gives the TaxTransactionId field of TaxTransactionComponentEntity as a new EntityField2 on every
 * read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class TaxTransactionComponentFields
    {
        public static EntityField2 TaxTransactionId => new EntityField2("TaxTransactionId", typeof(TaxTransactionComponentEntity));
    }
}
