/*
 * Provides field references for the business event template entity. Each getter constructs a new
 * EntityField2 from the field-name string and BusinessEventTemplateEntity on every access.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BusinessEventTemplateFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(BusinessEventTemplateEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(BusinessEventTemplateEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BusinessEventTemplateEntity));
    }
}
