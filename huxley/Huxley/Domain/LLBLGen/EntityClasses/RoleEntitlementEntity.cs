/*
 * Grants one entitlement to one role, with an IsReadOnly flag and a DeltaToggle flag.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class RoleEntitlementEntity : CommonEntityBase
    {
        public int RoleId { get; set; }
        public int EntitlementId { get; set; }
        public bool DeltaToggle { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
