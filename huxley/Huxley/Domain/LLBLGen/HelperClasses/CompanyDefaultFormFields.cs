/*
 * Creates a new EntityField2 for the RecordId or FormType field of CompanyDefaultFormEntity on
 * each property read, for use in LLBLGen filters and sorts.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CompanyDefaultFormFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CompanyDefaultFormEntity));
        public static EntityField2 FormType => new EntityField2("FormType", typeof(CompanyDefaultFormEntity));
    }
}
