/*
 * Builds a new EntityField2 for the ParentPayrollCategoryId field of
 * LinkedPayrollCategoryMapEntity each time the property is read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class LinkedPayrollCategoryMapFields
    {
        public static EntityField2 ParentPayrollCategoryId => new EntityField2("ParentPayrollCategoryId", typeof(LinkedPayrollCategoryMapEntity));
    }
}
