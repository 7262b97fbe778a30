/*
 * Checks whether any activity row names the given account as its income account, using an
 * existence query so no rows are loaded.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ActivityQueryRepository
    {
        public bool IsAccountReferenced(IExecutionContext executionContext, int accountId)
        {
            var query = new QueryFactory().Activity.Any(ActivityFields.IncomeAccountId == accountId);

            return query.Exists(executionContext);
        }
    }
}
