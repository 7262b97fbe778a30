/*
 * Gives TaxTableEntity's RecordId field as a new EntityField2 on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class TaxTableFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(TaxTableEntity));
    }
}
