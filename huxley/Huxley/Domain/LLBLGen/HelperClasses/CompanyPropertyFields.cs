/*
 * Builds a new EntityField2 for the Name field of CompanyPropertyEntity on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CompanyPropertyFields
    {
        public static EntityField2 Name => new EntityField2("Name", typeof(CompanyPropertyEntity));
    }
}
