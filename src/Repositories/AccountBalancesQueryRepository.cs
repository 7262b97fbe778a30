/*
 * Reads account balance rows through LLBLGen QuerySpec queries, each built on a new QueryFactory
 * and run against the caller's execution context. Scalar reads fetch one account's current
 * balance, or the sum of its balance plus its foreign balance. Entity reads go through the base
 * class's ExecuteQuery and turn each fetched entity into a projection with Map.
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
    public class AccountBalancesQueryRepository : QueryRepositoryBase<AccountBalanceEntity, IAccountBalanceProjection>
    {
        /// <summary>
        /// Gets the current account balance for any account type.
        /// </summary>
        /// <returns>The account balance (may be negative)</returns>
        public decimal? GetAccountBalance(IExecutionContext executionContext, int accountId)
        {
            var query = new QueryFactory()
                                      .AccountBalance.Where(AccountBalanceFields.AccountId == accountId)
                                      .Select(AccountBalanceFields.CurrentBalance);

            // The nullable type leaves room for a missing value, and a stored balance may be
            // negative.
            return query.FetchScalar<decimal?>(executionContext);
        }

        public decimal GetSumOfBalanceAndBalanceForeign(IExecutionContext executionContext, int accountId)
        {
            var query = new QueryFactory()
                .AccountBalance.Where(AccountBalanceFields.AccountId == accountId)
                .Select((AccountBalanceFields.CurrentBalance + AccountBalanceFields.CurrentBalanceForeign).Sum());

            var sumOfBalanceAndBalanceForeign = query.FetchScalar<object>(executionContext);

            // SUM over no matching rows yields NULL, so an account without rows reads as zero and
            // the unbox below is not reached.
            if (sumOfBalanceAndBalanceForeign == null)
                return decimal.Zero;

            return (decimal)sumOfBalanceAndBalanceForeign;
        }

        public IDictionary<int, IAccountBalanceProjection> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory()
                .AccountBalance;

            // Every balance row is fetched with no filter and mapped, then gathered into a
            // dictionary keyed by int.
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public IAccountBalanceProjection GetAccountBalanceByAccountId(IExecutionContext executionContext, int id)
        {
            var query = new QueryFactory().AccountBalance.Where(AccountBalanceFields.AccountId == id);
            // SingleOrDefault returns null when no row matches and throws if more than one row
            // carries this account id.
            return ExecuteQuery(executionContext, query, Map).SingleOrDefault();           
        }

        public static IAccountBalanceProjection Map(AccountBalanceEntity source)
        {
            return source.Copy<AccountBalanceEntity, IAccountBalanceProjection, IAccountBalanceProjection>();
        }
    }
}
