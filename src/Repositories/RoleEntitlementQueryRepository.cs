/*
 * Reads role entitlements. GetAll loads every RoleEntitlement row and maps each through Map into
 * an int-keyed dictionary. GetCurrentLoginRoleEntitlement starts from the current user's UserRole
 * rows, left-joins the entitlements of each role, builds each projection by hand from the selected
 * columns, and keeps only rows whose entitlement id is a defined SystemEntitlementId value.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class RoleEntitlementQueryRepository : QueryRepositoryBase<RoleEntitlementEntity, IRoleEntitlementProjection>, IRoleEntitlementQueryRepository
    {
        public IDictionary<int, IRoleEntitlementProjection> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory().RoleEntitlement;
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public IList<IRoleEntitlementProjection> GetCurrentLoginRoleEntitlement(IExecutionContext executionContext)
        {
            // The left join keeps roles that have no entitlement rows; their entitlement columns
            // come back null.
            var query = new QueryFactory().UserRole
                                          .From(QueryTarget.LeftJoin(new QueryFactory().RoleEntitlement)
                                                      .On(UserRoleFields.RoleId == RoleEntitlementFields.RoleId))
                                          .Where(UserRoleFields.UserId == executionContext.CurrentUserId)
                                          .Select(
                                               UserRoleFields.RoleId.As("RoleId"),
                                               RoleEntitlementFields.DeltaToggle.As("DeltaToggle"),
                                               RoleEntitlementFields.EntitlementId.As("EntitlementId"),
                                               RoleEntitlementFields.IsReadOnly.As("IsReadOnly")).WithProjector(
                                               x =>
                                               {
                                                   var projection = ARLiveDynamicType<IRoleEntitlementProjection>.NewInstance();
                                                   projection.RoleId = (int)x["RoleId"];
                                                   // GetValueOrDefault turns the nulls from unmatched
                                                   // roles into false and 0; for example role 3 with no
                                                   // entitlements gives RoleId 3, EntitlementId 0 and
                                                   // both flags false.
                                                   projection.DeltaToggle = ((bool?)x["DeltaToggle"]).GetValueOrDefault();
                                                   projection.EntitlementId = ((int?)x["EntitlementId"]).GetValueOrDefault();
                                                   projection.IsReadOnly = ((bool?)x["IsReadOnly"]).GetValueOrDefault();
                                                   return projection;
                                               });

            // Filtering happens in memory after the fetch; whether the EntitlementId 0 given to
            // roles without entitlements survives depends on whether SystemEntitlementId defines
            // 0.
            return FetchQuery(executionContext, query).Where(a => EntitlementIsDefined(a.EntitlementId)).ToList();
        }

        /// <summary>
        /// Private instance method used only as the converter in GetAll; it copies the entity into
        /// a new projection.
        /// </summary>
        private IRoleEntitlementProjection Map(RoleEntitlementEntity source)
        {
            return CloneFactory.Copy<RoleEntitlementEntity, IRoleEntitlementProjection, IRoleEntitlementProjection>(source);
        }

        /// <summary>
        /// Enum.IsDefined matches only named members, so an id that is not one exact member value
        /// is rejected.
        /// </summary>
        private static bool EntitlementIsDefined(int entitlementId)
        {
            return Enum.IsDefined(typeof(SystemEntitlementId), entitlementId);

        }
    }
}
