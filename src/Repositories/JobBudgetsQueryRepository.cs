/*
 * Checks whether any job budget row references the given account, by reducing a filtered select of
 * the account id to an existence query run on the execution context.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class JobBudgetsQueryRepository
    {
        public bool HasAccountLinkedJobBudget(IExecutionContext executionContext, int accountId)
        {
            
                var query = new QueryFactory().JobBudget.Where(JobBudgetFields.AccountId == accountId)
                    .Select(JobBudgetFields.AccountId).Any();

            return query.Exists(executionContext);
        }
    }
}
