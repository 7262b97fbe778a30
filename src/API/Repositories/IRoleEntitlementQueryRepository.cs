using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IRoleEntitlementQueryRepository
    {
        IDictionary<int, IRoleEntitlementProjection> GetAll(IExecutionContext executionContext);

        /// <summary>
        /// This is for retrieving the current login entitlement on demand
        /// before it is scoped.
        /// </summary>
        IList<IRoleEntitlementProjection> GetCurrentLoginRoleEntitlement(IExecutionContext executionContext);
    }
}
