/*
 * Query-building handles for the TaxCodeRecordId and AccountRecordId fields of
 * TaxCodeCollectedAccountEntity. Each is rebuilt on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class TaxCodeCollectedAccountFields
    {
        public static EntityField2 TaxCodeRecordId => new EntityField2("TaxCodeRecordId", typeof(TaxCodeCollectedAccountEntity));
        public static EntityField2 AccountRecordId => new EntityField2("AccountRecordId", typeof(TaxCodeCollectedAccountEntity));
    }
}
