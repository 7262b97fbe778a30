/*
 * Looks up foreign-currency card balances for a batch of card and currency key pairs and returns
 * them as projections in an int-keyed dictionary. A null key array throws and an empty one returns
 * an empty dictionary without querying. Otherwise a single query filters on CardId and CurrencyId
 * together against the keys, and each fetched entity is copied into a projection through Map.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CardBalanceForeignQueryRepository : QueryRepositoryBase<CardBalanceForeignEntity, ICardBalanceForeignProjection>, ICardBalanceForeignQueryRepository
    {
        public IDictionary<int, ICardBalanceForeignProjection> GetCardBalanceForeign(IExecutionContext executionContext, ICardBalanceForeignKey[] registerKey)
        {
            if (registerKey == null)
            {
                throw new ArgumentNullException("registerKey");
            }

            if (registerKey.Length == 0)
            {
                return new Dictionary<int, ICardBalanceForeignProjection>();
            }

            // Both fields are passed in one array so each key is matched as a CardId and
            // CurrencyId pair, not as two separate value lists.
            var query = new QueryFactory()
                            .CardBalanceForeign
                            .Where(InPredicateProducers.In(
                                new[] { CardBalanceForeignFields.CardId, CardBalanceForeignFields.CurrencyId },
                                registerKey));

            // Map is passed as the per-entity converter, so every returned value is a projection
            // copy rather than the entity itself.
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// Public and static, so it can be passed as a delegate and reused; it copies the entity
        /// into a new ICardBalanceForeignProjection through CloneFactory.
        /// </summary>
        public static ICardBalanceForeignProjection Map(CardBalanceForeignEntity source)
        {
            return VALNEVIK.ARLive.Dynamic.CloneFactory.Copy<CardBalanceForeignEntity, ICardBalanceForeignProjection, ICardBalanceForeignProjection>(source);
        }
    }
}
