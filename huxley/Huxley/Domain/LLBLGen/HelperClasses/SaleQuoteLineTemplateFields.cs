/*
 * Query-building handles for the RecordId, Type and AccountId fields of
 * SaleQuoteLineTemplateEntity. Each property constructs a fresh EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class SaleQuoteLineTemplateFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(SaleQuoteLineTemplateEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(SaleQuoteLineTemplateEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(SaleQuoteLineTemplateEntity));
    }
}
