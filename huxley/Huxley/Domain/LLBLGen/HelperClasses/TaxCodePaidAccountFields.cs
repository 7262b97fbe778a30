/*
 * Query-building handles for the TaxCodeRecordId and AccountRecordId fields of
 * TaxCodePaidAccountEntity, rebuilt per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class TaxCodePaidAccountFields
    {
        public static EntityField2 TaxCodeRecordId => new EntityField2("TaxCodeRecordId", typeof(TaxCodePaidAccountEntity));
        public static EntityField2 AccountRecordId => new EntityField2("AccountRecordId", typeof(TaxCodePaidAccountEntity));
    }
}
