/*
 * Builds a new EntityField2 for the IsPrimary field of LocationEntity on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class LocationFields
    {
        public static EntityField2 IsPrimary => new EntityField2("IsPrimary", typeof(LocationEntity));
    }
}
