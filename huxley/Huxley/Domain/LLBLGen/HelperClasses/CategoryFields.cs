/*
 * Gives fresh EntityField2 references to the RecordId and CategoryNumber fields of CategoryEntity
 * each time either property is read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CategoryFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(CategoryEntity));
        public static EntityField2 CategoryNumber => new EntityField2("CategoryNumber", typeof(CategoryEntity));
    }
}
