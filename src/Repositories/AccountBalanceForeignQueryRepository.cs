/*
 * Fetches foreign-currency account balance rows for a set of keys and returns them as projections
 * in a dictionary. GetAccountForeignBalances checks its input, builds a filter over the AccountId
 * and CurrencyId fields together with the given keys, and runs it through the base ExecuteQuery
 * with Map as the converter for each entity.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public partial class AccountBalanceForeignQueryRepository : QueryRepositoryBase<AccountBalanceForeignEntity, IAccountBalanceForeignProjection>, IAccountBalanceForeignQueryRepository
    {
        public IDictionary<int, IAccountBalanceForeignProjection> GetAccountForeignBalances(IExecutionContext executionContext, IAccountBalanceForeignKey[] accountBalanceForeignKey)
        {
            // A null key array is treated as a caller error and throws, rather than being read as
            // "no keys".
            if (accountBalanceForeignKey == null)
            {
                throw new ArgumentNullException("accountBalanceForeignKey");
            }

            // An empty key array returns an empty dictionary at once, so no query with an empty In
            // list is ever built or run.
            if (accountBalanceForeignKey.Length == 0)
            {
                return new Dictionary<int, IAccountBalanceForeignProjection>();
            }

            var query = new QueryFactory()
                            .AccountBalanceForeign
                            .Where(InPredicateProducers.In(
                                new[] { AccountBalanceForeignFields.AccountId, AccountBalanceForeignFields.CurrencyId },
                                accountBalanceForeignKey));

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// Public and static so it can be passed as the mapper delegate; the conversion itself is
        /// left to CloneFactory.Copy.
        /// </summary>
        public static IAccountBalanceForeignProjection Map(AccountBalanceForeignEntity source)
        {
           return CloneFactory.Copy<AccountBalanceForeignEntity, IAccountBalanceForeignProjection, IAccountBalanceForeignProjection>(source);
        }
    }
}
