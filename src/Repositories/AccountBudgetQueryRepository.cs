/*
 * Tells whether an account has any budget row with a non-zero amount, by turning a filtered select
 * into an existence check.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public  class AccountBudgetQueryRepository
    {
        public bool IsAccountHasAnyAmount(IExecutionContext executionContext, int accountId)
        {
            // Rows whose amount is exactly zero do not count. Under SQL comparison rules, rows
            // with a NULL amount do not count either.
            var query = new QueryFactory().AccountBudget.Where(AccountBudgetFields.AccountId == accountId)
                .AndWhere(AccountBudgetFields.Amount != decimal.Zero)
                .Select(AccountBudgetFields.AccountId)
                .Any();

            return query.Exists(executionContext);
        }
    }
}
