/*
 * Projection pairing a role id with an entitlement id, plus DeltaToggle and IsReadOnly flags.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IRoleEntitlementProjection : IProjection
    {
        int RoleId { get; set; }
        bool DeltaToggle { get; set; }
        int EntitlementId { get; set; }
        bool IsReadOnly { get; set; }
    }
}
