/*
 * Loads card register rows that match a set of composite keys made of card id, year and month, and
 * returns them in a dictionary keyed by integer. GetCardRegisters checks the key array, filters
 * with an IN predicate over the three fields, and maps each entity through Map, which is a plain
 * copy into the projection.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CardRegisterQueryRepository : QueryRepositoryBase<CardRegisterEntity, ICardRegisterProjection>, ICardRegisterQueryRepository
    {
        public IDictionary<int, ICardRegisterProjection> GetCardRegisters(IExecutionContext executionContext, ICardRegisterKey[] registerKey)
        {
            // A null key array is rejected with an exception, while an empty one is handled
            // separately below.
            if (registerKey == null)
            {
                throw new ArgumentNullException("registerKey");
            }

            // An empty key array returns an empty dictionary without touching the database,
            // because an IN over zero keys has nothing to match.
            if (registerKey.Length == 0)
            {
                return new Dictionary<int, ICardRegisterProjection>();
            }

            var query = new QueryFactory()
                            .CardRegister
                            .Where(InPredicateProducers.In(
                                new[] { CardRegisterFields.CardId, CardRegisterFields.Year, CardRegisterFields.Month },
                                registerKey));

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static ICardRegisterProjection Map(CardRegisterEntity source)
        {
            return CloneFactory.Copy<CardRegisterEntity, ICardRegisterProjection, ICardRegisterProjection>(source);
        }
    }
}
