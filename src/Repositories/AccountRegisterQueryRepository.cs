/*
 * Reads account register rows with LLBLGen QuerySpec queries. Each query is built from a new
 * QueryFactory and run through the base class's ExecuteQuery together with the static Map. Map
 * copies each entity into a projection with CloneFactory. Lookups go by (account, year, month)
 * keys, by accounts within a month range, or by a single account. Two further methods make the
 * database sum money columns for one account and return a single decimal, with zero when nothing
 * matches. No state is kept between calls.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using SD.LLBLGen.Pro.QuerySpec;

    public class AccountRegisterQueryRepository : QueryRepositoryBase<AccountRegisterEntity, IAccountRegisterProjection>, IAccountRegisterQueryRepository
    {
        #region ### IAccountRegisterQueryRepository Implementation ###
        /// <summary>
        /// Matches rows whose AccountId, Year and Month together equal one of the given keys, using
        /// a multi-column IN predicate. The mapped projections are collected by the argument-less
        /// ToDictionary.
        /// </summary>
        public IDictionary<int, IAccountRegisterProjection> GetAccountRegisters(IExecutionContext executionContext, IAccountRegisterKey[] registerKey)
        {            
            if (registerKey == null)
            {
                throw new ArgumentNullException("registerKey");
            }

            // An empty key array returns an empty dictionary without touching the database.
            if (registerKey.Length == 0)
            {
                return new Dictionary<int, IAccountRegisterProjection>();
            }

            var query = new QueryFactory()
                             .AccountRegister.Where(
                                 InPredicateProducers.In(
                                     new[] { AccountRegisterFields.AccountId, AccountRegisterFields.Year, AccountRegisterFields.Month },
                                     registerKey)
            );           

            return ExecuteQuery(executionContext, query, Map)
                .ToDictionary();
        }

        public IList<IAccountRegisterProjection> GetByIds(
            IExecutionContext executionContext,
            int[] accountIds, DateTime fromDate, DateTime toDate)
        {
            if (accountIds == null)
            {
                throw new ArgumentNullException("accountIds");
            }
            // Equal dates pass this check, so a single month can be requested.
            if(fromDate > toDate)
            {
                throw new ArgumentException("ToDate must be higher than FromDate value.");
            }

            if (accountIds.Length == 0)
            {
                return new List<IAccountRegisterProjection>();
            }

            // Only the year and month of each date are used; days are ignored. Example: from
            // November of year Y to February of Y+1, the first AndWhere keeps Year > Y or (Year =
            // Y and Month >= 11), and the second keeps Year < Y+1 or (Year = Y+1 and Month <= 2),
            // so rows Y/11, Y/12, Y+1/1 and Y+1/2 remain.
            var query = new QueryFactory()
                             .AccountRegister
                             .Where(AccountRegisterFields.AccountId.In(accountIds)) 
                             .AndWhere(
                                (AccountRegisterFields.Year > fromDate.Year).Or(
                                 AccountRegisterFields.Year == fromDate.Year &
                                 AccountRegisterFields.Month >= fromDate.Month))
                             .AndWhere(
                                (AccountRegisterFields.Year < toDate.Year).Or(
                                 AccountRegisterFields.Year == toDate.Year &
                                 AccountRegisterFields.Month <= toDate.Month));

            return ExecuteQuery(executionContext, query, Map).ToList();
        }

        /// <summary>
        /// Has no argument checks; an unknown account yields an empty list rather than an error.
        /// </summary>
        public IEnumerable<IAccountRegisterProjection> GetAccountRegistersByAccountId(IExecutionContext executionContext, int accountId)
        {
            var query = new QueryFactory()
                             .AccountRegister
                             .Where(AccountRegisterFields.AccountId == accountId);

            return ExecuteQuery(executionContext, query, Map).ToList();

        }
        #endregion

        /// <summary>
        /// Passed as the row mapper to ExecuteQuery by every lookup above, so each returned
        /// projection is a CloneFactory copy of a fetched entity.
        /// </summary>
        public static IAccountRegisterProjection Map(AccountRegisterEntity source)
        {            
            return CloneFactory.Copy<AccountRegisterEntity, IAccountRegisterProjection, IAccountRegisterProjection>(source);
        }

        /// <summary>
        /// The four columns are added per row inside SQL and then summed over all of the account's
        /// rows, so only one scalar comes back from the database.
        /// </summary>
        public decimal GetRegisterTotalByAccountId(IExecutionContext executionContext, int accountId)
        {            
            var factory = new QueryFactory();

            var query = factory.AccountRegister.Where(AccountRegisterFields.AccountId == accountId)
              .Select((AccountRegisterFields.Activity
                                + AccountRegisterFields.Activity13Period
                                + AccountRegisterFields.Adjustment
                                + AccountRegisterFields.Adjustment13Period)
                                .Sum()); 

            var value = query.FetchScalar<object>(executionContext);

            // SQL SUM over no rows gives NULL, which arrives here as null and is reported as zero.
            if (value == null)
            {
                return 0m;
            }

            // An unboxing cast: it succeeds only when the provider returns the sum boxed as a
            // decimal.
            return (decimal)value;
        }

        /// <summary>
        /// Same pattern as GetRegisterTotalByAccountId, but the two 13Period columns are left out
        /// of the per-row sum.
        /// </summary>
        public decimal GetActivityAndAdjustmentTotalValueByAccountId(IExecutionContext executionContext, int accountId)
        {
            var factory = new QueryFactory();

            var query = factory.AccountRegister.Where(AccountRegisterFields.AccountId == accountId)
              .Select((AccountRegisterFields.Activity
                  + AccountRegisterFields.Adjustment)
                  .Sum()); 

            var value = query.FetchScalar<object>(executionContext);

            if (value == null)
            {
                return 0m;
            }

            return (decimal)value;
        }
    }
}
