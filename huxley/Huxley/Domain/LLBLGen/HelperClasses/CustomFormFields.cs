/*
 * Provides per-read EntityField2 references to the FormName, FormData and FormCategory fields of
 * CustomFormEntity, each built from its field-name string and the entity type.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CustomFormFields
    {
        public static EntityField2 FormName => new EntityField2("FormName", typeof(CustomFormEntity));
        public static EntityField2 FormData => new EntityField2("FormData", typeof(CustomFormEntity));
        public static EntityField2 FormCategory => new EntityField2("FormCategory", typeof(CustomFormEntity));
    }
}
