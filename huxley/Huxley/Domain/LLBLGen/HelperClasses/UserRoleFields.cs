/*
 * Query-building handles for the UserId and RoleId fields of UserRoleEntity. Each is a new
 * EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class UserRoleFields
    {
        public static EntityField2 UserId => new EntityField2("UserId", typeof(UserRoleEntity));
        public static EntityField2 RoleId => new EntityField2("RoleId", typeof(UserRoleEntity));
    }
}
