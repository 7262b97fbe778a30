/*
 * Assigns one role to one user by their integer ids.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class UserRoleEntity : CommonEntityBase
    {
        public int UserId { get; set; }
        public int RoleId { get; set; }
    }
}
