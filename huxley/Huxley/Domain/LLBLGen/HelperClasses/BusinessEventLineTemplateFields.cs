/*
 * Provides per-read EntityField2 references to two fields of the business event line template
 * entity, each created fresh from its field-name string and entity type.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class BusinessEventLineTemplateFields
    {
        public static EntityField2 BusinessEventTemplateId => new EntityField2("BusinessEventTemplateId", typeof(BusinessEventLineTemplateEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(BusinessEventLineTemplateEntity));
    }
}
