/*
 * Reads user preferences, either for the current user or for all users. GetCurrentUserPreferences
 * looks up at most one row by the context's CurrentUserId. When no row exists, it builds a new
 * projection in memory for that user and gives it defaults through SetDefaults. GetAll loads every
 * row, mapped by a plain copy.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class UserPreferencesQueryRepository : QueryRepositoryBase<UserPreferenceEntity, IUserPreferencesProjection>
    {
        public IUserPreferencesProjection GetCurrentUserPreferences(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory
                .UserPreference
                .Where(UserPreferenceFields.UserRecordId == executionContext.CurrentUserId)
                .Limit(1);

            var result = ExecuteQuery(executionContext, query, Map).FirstOrDefault();

            // When the user has no stored preference, a fresh instance is built instead of being
            // written to the database, so the caller still gets an object with UserRecordId set.
            if (result == null)
            {
                result = ARLiveDynamicType<IUserPreferencesProjection>.NewInstance();
                result.UserRecordId = executionContext.CurrentUserId;
                SetDefaults(result);
            }
            return result;
        }

        public IDictionary<int, IUserPreferencesProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory
                .UserPreference;
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static IUserPreferencesProjection Map(UserPreferenceEntity source)
        {
            return CloneFactory.Copy<UserPreferenceEntity, IUserPreferencesProjection, IUserPreferencesProjection>(source);
        }

        /// <summary>
        /// Only these two preferences are given explicit defaults, and every other property keeps
        /// whatever NewInstance produced.
        /// </summary>
        protected static void SetDefaults(IUserPreferencesProjection userPreferences)
        {
            userPreferences.WarnBeforeRecordingPostDatedTransactions = true;
            userPreferences.DefaultChequeAlreadyPrinted = false;
        }

    }
}
