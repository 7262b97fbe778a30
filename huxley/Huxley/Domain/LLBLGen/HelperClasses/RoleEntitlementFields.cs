/*
 * Static query-building handles for four fields of RoleEntitlementEntity. Each getter builds a new
 * EntityField2 from the field name and entity type on every read, so no instance is shared between
 * callers.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class RoleEntitlementFields
    {
        /// <summary>
        /// Each read of this property gives a distinct object that names the same field.
        /// </summary>
        public static EntityField2 RoleId => new EntityField2("RoleId", typeof(RoleEntitlementEntity));
        public static EntityField2 EntitlementId => new EntityField2("EntitlementId", typeof(RoleEntitlementEntity));
        public static EntityField2 DeltaToggle => new EntityField2("DeltaToggle", typeof(RoleEntitlementEntity));
        public static EntityField2 IsReadOnly => new EntityField2("IsReadOnly", typeof(RoleEntitlementEntity));
    }
}
